// Stand-in for DShowNET's DirectShow declarations (GUIDs, media types, COM interfaces), for the DShowNET /
// DirectShow stand-in whose cameras show picture files. Only the members ARPLA calls are declared; the GUIDs
// are DirectShow's public values, the vtable order is this stand-in's own (both sides are managed here).
using System;
using System.Runtime.InteropServices;

namespace DShowNET
{
	public static class FilterCategory
	{
		public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
		public static readonly Guid VideoCompressorCategory = new Guid("33D9A760-90C8-11d0-BD43-00A0C911CE86");
	}

	public static class Clsid
	{
		public static readonly Guid FilterGraph = new Guid("e436ebb3-524f-11ce-9f53-0020af0ba770");
		public static readonly Guid CaptureGraphBuilder2 = new Guid("BF87B6E1-8C27-11d0-B3F0-00AA003761C5");
		public static readonly Guid SampleGrabber = new Guid("C1F400A0-3F08-11d3-9F0B-006008039E37");

		// Its fields are read just before Type.GetTypeFromCLSID: load the native COM stand-in now.
		static Clsid()
		{
			NativeStubs.Register();
		}
	}

	public static class PinCategory
	{
		public static readonly Guid Capture = new Guid("fb6c4281-0353-11d1-905f-0000c0cc16ba");
		public static readonly Guid Preview = new Guid("fb6c4282-0353-11d1-905f-0000c0cc16ba");
	}

	public static class MediaType
	{
		public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
	}

	public static class MediaSubType
	{
		public static readonly Guid RGB24 = new Guid("e436eb7d-524f-11ce-9f53-0020af0ba770");
		public static readonly Guid Avi = new Guid("e436eb88-524f-11ce-9f53-0020af0ba770");
	}

	public static class FormatType
	{
		public static readonly Guid VideoInfo = new Guid("05589f80-c356-11ce-bf01-00aa0055595a");
	}

	[StructLayout(LayoutKind.Sequential)]
	public class AMMediaType
	{
		public Guid majorType;
		public Guid subType;
		[MarshalAs(UnmanagedType.Bool)] public bool fixedSizeSamples;
		[MarshalAs(UnmanagedType.Bool)] public bool temporalCompression;
		public int sampleSize;
		public Guid formatType;
		public IntPtr unkPtr;
		public int formatSize;
		public IntPtr formatPtr;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DsRect
	{
		public int Left, Top, Right, Bottom;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct BitmapInfoHeader
	{
		public int Size;
		public int Width;
		public int Height;
		public short Planes;
		public short BitCount;
		public int Compression;
		public int ImageSize;
		public int XPelsPerMeter;
		public int YPelsPerMeter;
		public int ClrUsed;
		public int ClrImportant;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct VideoInfoHeader
	{
		public DsRect SrcRect;
		public DsRect TagRect;
		public int BitRate;
		public int BitErrorRate;
		public long AvgTimePerFrame;
		public BitmapInfoHeader BmiHeader;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct DsCAUUID
	{
		public int cElems;
		public IntPtr pElems;
	}

	/// <summary>
	/// Empty here; DirectShow's IBaseFilter declares Stop, Pause, Run, EnumPins, FindPin and more.
	/// </summary>
	[ComImport, Guid("56a86895-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IBaseFilter
	{
	}

	[ComImport, Guid("a2104830-7c70-11cf-8bce-00aa00a3f1a6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IFileSinkFilter
	{
	}

	[ComImport, Guid("56a868c0-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMediaEventEx
	{
	}

	[ComImport, Guid("B196B28B-BAB4-101A-B69C-00AA00341D07"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISpecifyPropertyPages
	{
		[PreserveSig] int GetPages(out DsCAUUID pPages);
	}

	/// <summary>
	/// Only AddFilter and RemoveFilter; DirectShow's IGraphBuilder also has EnumFilters, Connect,
	/// Render and others.
	/// </summary>
	[ComImport, Guid("56a868a9-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IGraphBuilder
	{
		[PreserveSig] int AddFilter(IBaseFilter pFilter, [MarshalAs(UnmanagedType.LPWStr)] string pName);
		[PreserveSig] int RemoveFilter(IBaseFilter pFilter);
	}

	/// <summary>
	/// Lacks GetFiltergraph, FindInterface, ControlStream and DirectShow's other methods.
	/// </summary>
	[ComImport, Guid("93E5A4E0-2D50-11d2-ABFA-00A0C9C6E38D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICaptureGraphBuilder2
	{
		[PreserveSig] int SetFiltergraph(IGraphBuilder pfg);
		[PreserveSig] int SetOutputFileName(ref Guid pType, [MarshalAs(UnmanagedType.LPWStr)] string lpstrFile,
			out IBaseFilter ppbf, out IFileSinkFilter ppSink);
		[PreserveSig] int RenderStream(ref Guid pCategory, ref Guid pType, [MarshalAs(UnmanagedType.IUnknown)] object pSource,
			IBaseFilter pfCompressor, IBaseFilter pfRenderer);
	}

	/// <summary>
	/// IUnknown-based with four members here; DirectShow's IVideoWindow is an IDispatch-based dual
	/// interface with many more.
	/// </summary>
	[ComImport, Guid("56a868b4-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IVideoWindow
	{
		[PreserveSig] int put_Owner(IntPtr owner);
		[PreserveSig] int put_WindowStyle(int windowStyle);
		[PreserveSig] int SetWindowPosition(int left, int top, int width, int height);
		[PreserveSig] int put_Visible(int visible);
	}

	/// <summary>
	/// Run and Stop only, on IUnknown; DirectShow's IMediaControl derives from IDispatch and also
	/// has Pause, GetState and RenderFile.
	/// </summary>
	[ComImport, Guid("56a868b1-0ad4-11ce-b03a-0020af0ba770"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMediaControl
	{
		[PreserveSig] int Run();
		[PreserveSig] int Stop();
	}

	/// <summary>
	/// GetCurrentSample, which DirectShow places between GetCurrentBuffer and SetCallback, is not
	/// declared.
	/// </summary>
	[ComImport, Guid("6B652FFF-11FE-4fce-92AD-0266B5D7C78F"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISampleGrabber
	{
		[PreserveSig] int SetOneShot([MarshalAs(UnmanagedType.Bool)] bool oneShot);
		// No [In]/[Out]: only so does Mono copy the filled class back to the caller.
		[PreserveSig] int SetMediaType(AMMediaType pmt);
		[PreserveSig] int GetConnectedMediaType(AMMediaType pmt);
		[PreserveSig] int SetBufferSamples([MarshalAs(UnmanagedType.Bool)] bool bufferThem);
		[PreserveSig] int GetCurrentBuffer(ref int pBufferSize, IntPtr pBuffer);
		[PreserveSig] int SetCallback([MarshalAs(UnmanagedType.IUnknown)] object pCallback, int whichMethodToCallback);
	}
}
