// Stand-in for DShowNET's DsUtils and for the COM runtime under DirectShow (CoCreateInstance, property frames),
// for the DShowNET / DirectShow stand-in: libole32.so / liboleaut32.so (ole32stub.c) hand those calls to the
// callbacks registered here; a property page is a plain MessageBox naming the device and its capture format.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DShowNET
{
	public static class DsUtils
	{
		static DsUtils()
		{
			NativeStubs.Register();
		}

		public static bool IsCorrectDirectXVersion()
		{
			return true;
		}

		/// <summary>
		/// Ignores bld and returns true after a MessageBox; DShowNET finds the filter's capture pin
		/// and opens its pages with OleCreatePropertyFrame.
		/// </summary>
		public static bool ShowCapPinDialog(ICaptureGraphBuilder2 bld, IBaseFilter flt, IntPtr hwnd)
		{
			ShowProperties(flt, hwnd, "Video Capture Pin Properties (stand-in for the DirectShow pin property page)");
			return true;
		}

		internal static void ShowProperties(object filter, IntPtr hwnd, string caption)
		{
			CameraFilter camera = filter as CameraFilter;
			string text = camera != null ? camera.FormatText : "(no capture device)";
			IWin32Window owner = hwnd != IntPtr.Zero ? Control.FromHandle(hwnd) : null;
			MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	internal static class NativeStubs
	{
		private delegate int CreateCallback(ref Guid clsid, ref Guid iid, out IntPtr ppv);
		private delegate int FrameCallback(IntPtr hwnd, IntPtr caption, int cObjects, IntPtr ppUnk, int cPages, IntPtr pages);

		[DllImport("ole32.dll")]
		private static extern void DShowStub_SetCreateCallback(CreateCallback callback);

		[DllImport("oleaut32.dll")]
		private static extern void DShowStub_SetFrameCallback(FrameCallback callback);

		// Kept referenced: the native side holds only the function pointers.
		private static CreateCallback createCallback_;
		private static FrameCallback frameCallback_;
		private static readonly object lock_ = new object();

		private const int E_FAIL = unchecked((int)0x80004005);
		private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

		public static void Register()
		{
			lock (lock_)
			{
				if (createCallback_ != null)
				{
					return;
				}
				createCallback_ = Create;
				frameCallback_ = Frame;
				try
				{
					DShowStub_SetCreateCallback(createCallback_);
					DShowStub_SetFrameCallback(frameCallback_);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("DShowNET stand-in: native COM stand-in not loaded: " + e.Message);
				}
			}
		}

		private static int Create(ref Guid clsid, ref Guid iid, out IntPtr ppv)
		{
			ppv = IntPtr.Zero;
			try
			{
				object obj;
				if (clsid == Clsid.FilterGraph)
				{
					obj = new FilterGraph();
				}
				else if (clsid == Clsid.CaptureGraphBuilder2)
				{
					obj = new CaptureGraphBuilder();
				}
				else if (clsid == Clsid.SampleGrabber)
				{
					obj = new SampleGrabber();
				}
				else
				{
					return REGDB_E_CLASSNOTREG;
				}
				// Always the IUnknown pointer, whatever iid asked for; CoCreateInstance returns
				// the requested interface or E_NOINTERFACE.
				ppv = Marshal.GetIUnknownForObject(obj);
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("DShowNET stand-in: CoCreateInstance: " + e);
				return E_FAIL;
			}
		}

		/// <summary>
		/// Shows only the first object and ignores cPages and pages, where OleCreatePropertyFrame
		/// displays the listed property pages.
		/// </summary>
		private static int Frame(IntPtr hwnd, IntPtr caption, int cObjects, IntPtr ppUnk, int cPages, IntPtr pages)
		{
			try
			{
				object obj = null;
				if (cObjects > 0 && ppUnk != IntPtr.Zero && Marshal.ReadIntPtr(ppUnk) != IntPtr.Zero)
				{
					obj = Marshal.GetObjectForIUnknown(Marshal.ReadIntPtr(ppUnk));
				}
				string text = caption != IntPtr.Zero ? Marshal.PtrToStringUni(caption) : null;
				DsUtils.ShowProperties(obj, hwnd, string.IsNullOrEmpty(text) ? "Properties (stand-in for the DirectShow property frame)" : text);
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("DShowNET stand-in: OleCreatePropertyFrame: " + e);
				return E_FAIL;
			}
		}
	}
}
