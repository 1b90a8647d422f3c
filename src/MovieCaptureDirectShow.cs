/*
 * Enumerates DirectShow video capture devices and video compressors, and keeps one chosen
 * CaptureDevice as the active camera. Preview, still capture, movie recording and property dialogs
 * are forwarded to that camera. Initialize must run first: it stores the host, creates the name
 * lists and fills the device and compressor lists. Activate then picks the camera by index. When
 * the host enables compression, Activate also binds the host-selected compressor and hands its
 * filter to the camera before activating it. Most other members read or call the camera field, so
 * they depend on Activate having run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DShowNET;
using System.Drawing;
using DShowNET.Device;
using System.Runtime.InteropServices;

namespace com.bridenia.ARPLA
{
    public class MovieCaptureDirectShow
    {
        #region DLL Import

        /// <summary>
        /// OLE Automation call that shows a modal property frame for the given objects and property
        /// page CLSIDs. DisplayPropertyPage passes one object and the page array obtained from
        /// ISpecifyPropertyPages.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int OleCreatePropertyFrame(IntPtr hwndOwner, int x, int y, [MarshalAs(UnmanagedType.LPWStr)] string lpszCaption, int cObjects, [MarshalAs(UnmanagedType.Interface, ArraySubType = UnmanagedType.IUnknown)] ref object ppUnk, int cPages, IntPtr lpPageClsID, int lcid, int dwReserved, IntPtr lpvReserved);

        #endregion

        #region Variable

        private const string PLUGIN_VERSION_STRING = "1.2.0";
        private const string PLUGIN_NAME = "CaptureDevice class for DirectShow with Movie";

        /// <summary>
        /// Host form, read for the logging flag, the compressor enable flag and the selected
        /// compressor index.
        /// </summary>
        private FormARPLA pluginHost;
        private int activeDeviceNumber;
        private int deviceCount;
        /// <summary>
        /// deviceList and deviceNameList are parallel: index i of deviceNameList holds the Name of
        /// deviceList[i], and FindCaptureDevice keeps them in step.
        /// </summary>
        private List<CaptureDevice> deviceList;
        private List<string> deviceNameList;

        private int compressorCount;
        /// <summary>
        /// compressorList and compressorNameList are parallel in the same way, maintained by
        /// FindCompressorFilter.
        /// </summary>
        private List<CompressFilter> compressorList;
        private List<string> compressorNameList;

        /// <summary>
        /// Active device chosen by Activate; it stays null until Activate has run.
        /// </summary>
        private CaptureDevice camera;

        // logging
        private bool isLoggingEnable;

        #endregion

        #region Event

        public event EventHandler OnNewImage;
        
        #endregion

        #region Property

        /// <summary>
        /// Fixed capability values reported to callers; none of them depend on device state.
        /// </summary>
        public bool IsSync { get { return false; } }
        public bool CanDirectPreview { get { return true; } }
        public int InterfaceVersion { get { return 3; } }

        #endregion

        #region  Method

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="_host">pluginを提供する側のクラス</param>
        public void Initialize(FormARPLA _host)
        {
            pluginHost = _host;
            // Both name lists must exist before the Find methods run, since those methods clear
            // and refill the lists rather than create them.
            deviceNameList = new List<string>();
            compressorNameList = new List<string>();
            isLoggingEnable = _host.IsLoggingEnable;
            if (isLoggingEnable)
                FormARPLA.logger.Info(PLUGIN_NAME + " " + PLUGIN_VERSION_STRING + " is initialized.");
            
            // Each scan can be repeated later through the public Find methods, which replace the
            // object list and rebuild the matching name list.
            FindCaptureDevice();
            FindCompressorFilter();
        }

        public void Activate(int deviceNumber, Panel previewPanel, int width, int height, IntPtr inHandle)
        {
            activeDeviceNumber = deviceNumber;
            // deviceNumber indexes deviceList as filled by the last FindCaptureDevice. An index
            // outside 0..DeviceCount-1 makes the List indexer throw ArgumentOutOfRangeException.
            camera = deviceList[activeDeviceNumber];
            if (pluginHost.IsEnableCompressor)
            {
                // The compressor's filter is bound here, just before use, and must be created
                // before BaseFilter is read on the next line. Otherwise the camera would receive
                // null.
                compressorList[pluginHost.SelectedCompressorFilterNum].createBaseFilter();
                camera.CompressFilter = compressorList[pluginHost.SelectedCompressorFilterNum].BaseFilter;
            }
            else
            {
                // CaptureDevice objects live on in deviceList, so clearing the filter keeps a
                // compressor from an earlier activation from being reused now that compression is
                // off.
                camera.CompressFilter = null;
            }
            // The compressor filter is assigned to the camera before this call.
            camera.Activate(previewPanel, width, height, inHandle);
            if (isLoggingEnable)
                FormARPLA.logger.Info(PLUGIN_NAME + "(" + camera.Name + ") is Activated.");
        }

        public void Inactivate()
        {
            camera.Inactivate();
        }

        /// <summary>
        /// 現在使用しているDeviceの番号
        /// </summary>
        public int ActiveDeviceNumber { get { return activeDeviceNumber; } }
        public string ActiveDeviceName { get { return camera.Name; } }
        /// <summary>
        /// 画像をキャプチャ
        /// </summary>
        /// <param name="_isCorrectTurn">写真を正しく回転するか</param>
        /// <returns>画像データ</returns>
        public Bitmap Capture(bool _isCorrectTurn)
        {
            return camera.Capture();
        }

        /// <summary>
        /// デバイスの個数
        /// </summary>
        public int DeviceCount { get { return deviceCount; } }

        public List<string> DeviceNameList { get { return deviceNameList; } }
        public List<string> CompressorFilterNameList { get { return compressorNameList; } }

        /// <summary>
        /// 使用可能なカメラを見つける。
        /// </summary>
        public void FindCaptureDevice()
        {
            // FindDevices returns null on failure or when it finds no devices. It is replaced by
            // an empty list so DeviceCount becomes 0 and callers never see a null list.
            deviceList = FindDevices();
            if (deviceList == null)
            {
                deviceList = new List<CaptureDevice>();
                deviceList.Clear();
            }
            deviceCount = deviceList.Count;
            deviceNameList.Clear();
            // Names are added in device order so name index i matches deviceList[i], the index
            // Activate expects.
            for (int i = 0; i < deviceCount; i++)
            {
                deviceNameList.Add(deviceList[i].Name);
            }
        }

        /// <summary>
        /// プロパティウィンドウを表示する。
        /// </summary>
        /// <param name="_handle">ウィンドウのハンドル</param>
        public void ShowProperty(IntPtr _handle)
        {
            // The page shown belongs to the active camera, so Activate must have run first.
            DisplayPropertyPage(_handle);
        }

        public void ShowStreamProperty(IntPtr _handle, bool canChange)
        {
            camera.showStreamProperty(_handle, canChange);
        }

        public void Start()
        {
            camera.Start();
        }
        public void Stop()
        {
            camera.Stop();
        }

        public void StartMovieCapture(string filename)
        {
            camera.StartMovieCapture(filename);
        }

        public void StopMovieCapture()
        {
            camera.StopMovieCapture();
        }

        public void PowerSuspending()
        {
            // do nothing
        }
        public void PowerResuming()
        {
            // do nothing
        }

        /// <summary>
        /// These values are read live from the active camera.
        /// </summary>
        public int ImageWidth { get { return camera.widthDevice; } }
        public int ImageHeight { get { return camera.heightDevice; } }

        public long AvgTimePerFrame { get { return camera.avgTimePerFrame; } }
        public int BitRate { get { return camera.bitRate; } }
        public int ErrorBitRate { get { return camera.errorBitRate; } }

        public bool IsUseTrim { get { return camera.IsUseTrim; } set { camera.IsUseTrim = value; } }
        public System.Drawing.Drawing2D.InterpolationMode SrcImageInterpolationMode { get { return camera.SrcImageInterpolationMode; } set { camera.SrcImageInterpolationMode = value; } }

        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void FindCompressorFilter()
        {
            // As with devices, a null result becomes an empty list, giving a compressor count of
            // 0.
            compressorList = FindCompressors();
            if (compressorList == null)
            {
                compressorList = new List<CompressFilter>();
                compressorList.Clear();
            }
            compressorCount = compressorList.Count;
            compressorNameList.Clear();
            // Name index i matches compressorList[i], so the host's SelectedCompressorFilterNum
            // used in Activate indexes both lists.
            for (int i = 0; i < compressorCount; i++)
            {
                compressorNameList.Add(compressorList[i].Name);
            }
        }

        public void DisplayStreamProperty(IntPtr inHandle)
        {
            camera.displayProperty(inHandle);
        }

        /// <summary>
        /// カメラを見つける。
        /// </summary>
        private List<CaptureDevice> FindDevices()
        {
            // Every failure path here returns null instead of throwing, and FindCaptureDevice
            // turns that null into an empty list.
            if (!DsUtils.IsCorrectDirectXVersion())
            {
                if (isLoggingEnable)
                    FormARPLA.logger.Error("[DirectShow] This program requres DirectX 8.1 or higher.");
                return null;
            }
            System.Collections.ArrayList sysDevices;
            // The user sees an error box only when enumeration itself fails; a successful scan
            // with no usable entries just returns null.
            if (!DsDev.GetDevicesOfCat(FilterCategory.VideoInputDevice, out sysDevices))
            {
                if (isLoggingEnable)
                    FormARPLA.logger.Warn("[DirectShow] Cannot detect any capture device.");
                MessageBox.Show("Cannot detect any capture device.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            List<CaptureDevice> deviceList = new List<CaptureDevice>();
            foreach (DsDevice dev in sysDevices)
            {
                // Null entries are skipped, so a device's list index can differ from its position
                // in the enumeration.
                if (dev != null)
                {
                    deviceList.Add(new CaptureDevice(dev));
                }
            }
            // An empty result is reported as null, the same as the failure paths.
            if (deviceList.Count == 0)
            {
                return null;
            }

            return deviceList;
        }

        /// <summary>
        /// コンプレッサーを見つける。
        /// </summary>
        private List<CompressFilter> FindCompressors()
        {
            System.Collections.ArrayList sysDevices;
            // Unlike FindDevices, this method makes no version check and shows no message box; a
            // failed scan is only logged.
            if (!DsDev.GetDevicesOfCat(FilterCategory.VideoCompressorCategory, out sysDevices))
            {
                if (isLoggingEnable)
                    FormARPLA.logger.Warn("[DirectShow] Cannot detect any Compressors.");
                return null;
            }

            List<CompressFilter> compList = new List<CompressFilter>();
            foreach (DsDevice dev in sysDevices)
            {
                if (dev != null)
                {
                    compList.Add(new CompressFilter(dev));
                }
            }
            if (compList.Count == 0)
            {
                return null;
            }

            return compList;
        }

        /// <summary>
        /// プロパティウィンドウを表示する。
        /// </summary>
        /// <param name="_handle">ウィンドウのハンドル</param>
        private void DisplayPropertyPage(IntPtr _handle)
        {
            // Get the ISpecifyPropertyPages for the filter
            DsCAUUID caGUID;
            // GetPages fills a counted array of property page CLSIDs in COM task memory. A failing
            // HRESULT is turned into an exception before anything is shown.
            int hr = this.camera.SpecifyPropertyPages.GetPages(out caGUID);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);

            // Create and display the OlePropertyFrame
            object oDevice = this.camera.SpecifyPropertyPages;
            // The camera's ISpecifyPropertyPages object is passed as the only object (count 1),
            // with the frame placed at offset 30,30, no caption and locale 0.
            hr = OleCreatePropertyFrame(_handle, 30, 30, null, 1, ref oDevice, caGUID.cElems, caGUID.pElems, 0, 0, IntPtr.Zero);
            // The caller owns the CLSID array returned by GetPages, so it is freed after the frame
            // call returns.
            Marshal.FreeCoTaskMem(caGUID.pElems);
        }

        #endregion
    }
}
