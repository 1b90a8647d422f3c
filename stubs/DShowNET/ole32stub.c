/* Stand-in for Windows' ole32.dll and oleaut32.dll, for the DShowNET / DirectShow stand-in (camera).
 * Compiled twice: as libole32.so (Mono's COM activation calls CoCreateInstance in "ole32.dll") and as
 * liboleaut32.so (MovieCaptureDirectShow calls OleCreatePropertyFrame in "oleaut32.dll").
 * Both hand the call to a managed callback that DShowNET registers once through DShowStub_Set*Callback. */
#include <stdint.h>
#include <stddef.h>

typedef int32_t (*create_fn)(const void *clsid, const void *iid, void **ppv);
typedef int32_t (*frame_fn)(void *hwnd, const uint16_t *caption, uint32_t cObjects, void **ppUnk,
                            uint32_t cPages, const void *pages);

static create_fn create_cb;
static frame_fn frame_cb;

#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)
#define E_NOTIMPL ((int32_t)0x80004001)

void DShowStub_SetCreateCallback(create_fn fn)
{
    create_cb = fn;
}

void DShowStub_SetFrameCallback(frame_fn fn)
{
    frame_cb = fn;
}

int32_t CoCreateInstance(const void *rclsid, void *pUnkOuter, uint32_t dwClsContext, const void *riid, void **ppv)
{
    (void)pUnkOuter;
    (void)dwClsContext;
    if (ppv == NULL)
        return (int32_t)0x80004003; /* E_POINTER */
    *ppv = NULL;
    if (create_cb == NULL)
        return REGDB_E_CLASSNOTREG;
    return create_cb(rclsid, riid, ppv);
}

int32_t OleCreatePropertyFrame(void *hwndOwner, uint32_t x, uint32_t y, const uint16_t *lpszCaption,
                               uint32_t cObjects, void **ppUnk, uint32_t cPages, const void *pPageClsID,
                               uint32_t lcid, uint32_t dwReserved, void *pvReserved)
{
    (void)x; (void)y; (void)lcid; (void)dwReserved; (void)pvReserved;
    if (frame_cb == NULL)
        return E_NOTIMPL;
    return frame_cb(hwndOwner, lpszCaption, cObjects, ppUnk, cPages, pPageClsID);
}
