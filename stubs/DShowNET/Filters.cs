// Stand-in for DirectShow's filters and graph (camera capture filter, video compressors, sample grabber, AVI mux,
// filter graph with its video window, capture graph builder), for the DShowNET / DirectShow stand-in: a camera
// is a picture file whose frames are that picture, 24-bit RGB at its own size, 15 frames a second.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DShowNET
{
	internal static class HResult
	{
		public const int S_OK = 0, E_INVALIDARG = unchecked((int)0x80070057), E_UNEXPECTED = unchecked((int)0x8000FFFF),
			E_OUTOFMEMORY = unchecked((int)0x8007000E), VFW_E_NOT_CONNECTED = unchecked((int)0x80040209),
			VFW_E_NOT_FOUND = unchecked((int)0x80040216), VFW_E_WRONG_STATE = unchecked((int)0x80040227),
			VFW_E_NOT_STOPPED = unchecked((int)0x80040224), VFW_E_NOT_IN_GRAPH = unchecked((int)0x8004025F);
	}

	// The camera's capture filter: its frames are one picture file.
	internal class CameraFilter : IBaseFilter, ISpecifyPropertyPages
	{
		public const long FrameTicks = 666666; // 100 ns units: 15 fps

		public readonly string Name;
		public readonly int Width, Height;
		public readonly byte[] Frame; // bottom-up BGR24, Width * Height * 3 bytes
		private readonly Bitmap picture_;

		public CameraFilter(string path, string name)
		{
			Name = name;
			using (Bitmap src = new Bitmap(path))
			{
				Width = src.Width;
				Height = src.Height;
				picture_ = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
				using (Graphics g = Graphics.FromImage(picture_))
				{
					g.DrawImage(src, 0, 0, Width, Height);
				}
			}
			Frame = new byte[Width * 3 * Height];
			CopyRows(picture_, ImageLockMode.ReadOnly, Frame);
		}

		// Copies a bottom-up BGR24 buffer to or from a 24-bit bitmap (libgdiplus misreads bitmaps over caller memory).
		public static void CopyRows(Bitmap bmp, ImageLockMode mode, byte[] frame)
		{
			int w = bmp.Width, h = bmp.Height, line = w * 3;
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), mode, PixelFormat.Format24bppRgb);
			for (int y = 0; y < h; y++)
			{
				IntPtr row = new IntPtr(data.Scan0.ToInt64() + (long)data.Stride * y);
				if (mode == ImageLockMode.ReadOnly)
				{
					Marshal.Copy(row, frame, line * (h - 1 - y), line);
				}
				else
				{
					Marshal.Copy(frame, line * (h - 1 - y), row, line);
				}
			}
			bmp.UnlockBits(data);
		}

		public string FormatText
		{
			get { return string.Format(CultureInfo.InvariantCulture, "{0}\n{1}x{2} RGB24 {3:0.00} fps", Name, Width, Height, 1e7 / FrameTicks); }
		}

		public Bitmap CopyPicture() // for the video window
		{
			lock (picture_)
			{
				return new Bitmap(picture_);
			}
		}

		/// <summary>
		/// Allocates the one 16-byte element but writes no CLSID into it. A real filter fills the
		/// array with the CLSIDs of its property pages.
		/// </summary>
		public int GetPages(out DsCAUUID pPages)
		{
			pPages = new DsCAUUID();
			pPages.cElems = 1;
			pPages.pElems = Marshal.AllocCoTaskMem(16); // the caller frees it
			return HResult.S_OK;
		}
	}

	// A video compressor: JPEG (AVI fourcc MJPG) or none (uncompressed DIB, BI_RGB 24-bit).
	internal class CompressorFilter : IBaseFilter
	{
		public const string MjpegName = "Sample MJPEG Compressor", RawName = "Sample Uncompressed RGB24";
		public readonly bool Jpeg;
		private byte[] lastFrame_, lastOutput_;

		public CompressorFilter(bool jpeg)
		{
			Jpeg = jpeg;
		}

		public byte[] Process(byte[] frame, int width, int height)
		{
			if (Jpeg && frame != lastFrame_) // the same frame again is not encoded twice
			{
				using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
				using (MemoryStream ms = new MemoryStream())
				{
					CameraFilter.CopyRows(bmp, ImageLockMode.WriteOnly, frame);
					bmp.Save(ms, ImageFormat.Jpeg);
					lastOutput_ = ms.ToArray();
				}
				lastFrame_ = frame;
			}
			return Jpeg ? lastOutput_ : frame;
		}
	}

	// The sample grabber: keeps the current frame of the camera it is connected to.
	internal class SampleGrabber : ISampleGrabber, IBaseFilter
	{
		public CameraFilter Source;
		private byte[] buffer_;
		private bool bufferSamples_;

		public void OnRun()
		{
			if (bufferSamples_ && Source != null)
			{
				buffer_ = Source.Frame;
			}
		}

		/// <summary>
		/// The flag is ignored here and the graph keeps running. DirectShow's Sample Grabber halts
		/// the graph after one sample when one-shot is set.
		/// </summary>
		public int SetOneShot(bool oneShot)
		{
			return HResult.S_OK;
		}

		public int SetMediaType(AMMediaType pmt)
		{
			return pmt != null && pmt.majorType == MediaType.Video && pmt.subType == MediaSubType.RGB24 ? HResult.S_OK : HResult.E_INVALIDARG;
		}

		public int GetConnectedMediaType(AMMediaType pmt)
		{
			CameraFilter cam = Source;
			if (cam == null)
			{
				return HResult.VFW_E_NOT_CONNECTED;
			}
			VideoInfoHeader vih = new VideoInfoHeader();
			vih.SrcRect.Right = vih.TagRect.Right = vih.BmiHeader.Width = cam.Width;
			vih.SrcRect.Bottom = vih.TagRect.Bottom = vih.BmiHeader.Height = cam.Height;
			vih.AvgTimePerFrame = CameraFilter.FrameTicks;
			vih.BitRate = (int)Math.Min(int.MaxValue, cam.Frame.LongLength * 8 * 10000000 / CameraFilter.FrameTicks);
			vih.BmiHeader.Size = 40;
			vih.BmiHeader.Planes = 1;
			vih.BmiHeader.BitCount = 24;
			vih.BmiHeader.ImageSize = pmt.sampleSize = cam.Frame.Length;
			pmt.majorType = MediaType.Video;
			pmt.subType = MediaSubType.RGB24;
			pmt.formatType = FormatType.VideoInfo;
			pmt.fixedSizeSamples = true;
			pmt.temporalCompression = false;
			pmt.formatSize = Marshal.SizeOf(typeof(VideoInfoHeader));
			pmt.formatPtr = Marshal.AllocCoTaskMem(pmt.formatSize); // the caller frees it
			Marshal.StructureToPtr(vih, pmt.formatPtr, false);
			return HResult.S_OK;
		}

		public int SetBufferSamples(bool bufferThem)
		{
			bufferSamples_ = bufferThem;
			return HResult.S_OK;
		}

		public int GetCurrentBuffer(ref int pBufferSize, IntPtr pBuffer)
		{
			byte[] buffer = buffer_;
			if (buffer == null)
			{
				return HResult.VFW_E_WRONG_STATE;
			}
			if (pBuffer != IntPtr.Zero) // else only the size is asked
			{
				if (pBufferSize < buffer.Length)
				{
					return HResult.E_OUTOFMEMORY;
				}
				Marshal.Copy(buffer, 0, pBuffer, buffer.Length);
			}
			pBufferSize = buffer.Length;
			return HResult.S_OK;
		}

		/// <summary>
		/// The callback is ignored and never called. DirectShow's Sample Grabber calls its SampleCB
		/// or BufferCB for each sample.
		/// </summary>
		public int SetCallback(object pCallback, int whichMethodToCallback)
		{
			return HResult.S_OK;
		}
	}

	// The AVI mux with its file writer: while running, writes one frame per frame interval.
	internal class AviMux : IBaseFilter, IFileSinkFilter
	{
		private readonly string fileName_;
		private readonly ManualResetEvent stop_ = new ManualResetEvent(false);
		private Thread thread_;

		public AviMux(string fileName)
		{
			fileName_ = fileName;
		}

		public void Start(CameraFilter cam, CompressorFilter comp)
		{
			Stop();
			AviWriter writer = new AviWriter(fileName_, cam.Width, cam.Height, CameraFilter.FrameTicks, comp != null && comp.Jpeg);
			stop_.Reset();
			thread_ = new Thread(delegate () { Record(writer, cam, comp); });
			thread_.IsBackground = true;
			thread_.Start();
		}

		public void Stop()
		{
			if (thread_ != null)
			{
				stop_.Set();
				thread_.Join();
				thread_ = null;
			}
		}

		private void Record(AviWriter writer, CameraFilter cam, CompressorFilter comp)
		{
			try
			{
				double intervalMs = CameraFilter.FrameTicks / 10000.0, wait;
				Stopwatch clock = Stopwatch.StartNew();
				long written = 0;
				bool full = false;
				do
				{
					for (long due = (long)(clock.Elapsed.TotalMilliseconds / intervalMs) + 1; written < due && !full; written++)
					{
						full = !writer.WriteFrame(comp != null ? comp.Process(cam.Frame, cam.Width, cam.Height) : cam.Frame);
					}
					wait = full ? Timeout.Infinite : Math.Max(1, Math.Ceiling(written * intervalMs - clock.Elapsed.TotalMilliseconds));
				} while (!stop_.WaitOne((int)wait));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("DShowNET stand-in: AVI mux: " + e.Message);
				stop_.WaitOne();
			}
			try
			{
				writer.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("DShowNET stand-in: AVI mux: " + e.Message);
			}
		}
	}

	// The filter graph, its media control and its video window.
	internal class FilterGraph : IGraphBuilder, IMediaControl, IVideoWindow, IMediaEventEx
	{
		private class Stream
		{
			public Guid Category;
			public CameraFilter Source;
			public CompressorFilter Compressor;
			public object Renderer; // SampleGrabber, AviMux or null (the video window)
		}

		private readonly List<object> filters_ = new List<object>();
		private readonly List<Stream> streams_ = new List<Stream>();
		private bool running_, visible_;
		private Control owner_;
		private PictureBox window_;

		/// <summary>
		/// pName is ignored here. A real filter graph keeps it as the filter's name.
		/// </summary>
		public int AddFilter(IBaseFilter pFilter, string pName)
		{
			if (pFilter == null)
			{
				return HResult.E_INVALIDARG;
			}
			if (!filters_.Contains(pFilter))
			{
				filters_.Add(pFilter);
			}
			return HResult.S_OK;
		}

		public int RemoveFilter(IBaseFilter pFilter)
		{
			if (!filters_.Remove(pFilter))
			{
				return HResult.VFW_E_NOT_FOUND;
			}
			streams_.FindAll(s => s.Source == pFilter || s.Compressor == pFilter || s.Renderer == pFilter).ForEach(Drop);
			UpdateWindow();
			return HResult.S_OK;
		}

		private void Drop(Stream s)
		{
			streams_.Remove(s);
			if (s.Renderer is AviMux)
			{
				((AviMux)s.Renderer).Stop();
			}
			else if (s.Renderer is SampleGrabber)
			{
				((SampleGrabber)s.Renderer).Source = null;
			}
		}

		// The capture graph builder's RenderStream: Capture to the grabber or (through a compressor) to the mux,
		// Preview to the video window.
		public int Connect(Guid category, object source, IBaseFilter compressor, IBaseFilter renderer)
		{
			CameraFilter cam = source as CameraFilter;
			bool preview = category == PinCategory.Preview;
			// Only Capture and Preview are accepted. Preview must have no renderer and Capture
			// must have one. DirectShow's RenderStream instead uses a default renderer when none
			// is given, for any category, and also takes a given renderer for Preview.
			if (cam == null || (compressor != null && !(compressor is CompressorFilter)) || preview != (renderer == null)
				|| (!preview && category != PinCategory.Capture))
			{
				return HResult.E_INVALIDARG;
			}
			if (!filters_.Contains(cam) || (compressor != null && !filters_.Contains(compressor)) || (renderer != null && !filters_.Contains(renderer)))
			{
				return HResult.VFW_E_NOT_IN_GRAPH;
			}
			if (running_)
			{
				return HResult.VFW_E_NOT_STOPPED;
			}
			streams_.FindAll(s => s.Category == category && s.Renderer == renderer).ForEach(Drop);
			Stream stream = new Stream();
			stream.Category = category;
			stream.Source = cam;
			stream.Compressor = (CompressorFilter)compressor;
			stream.Renderer = renderer;
			streams_.Add(stream);
			if (renderer is SampleGrabber)
			{
				((SampleGrabber)renderer).Source = cam;
			}
			return HResult.S_OK;
		}

		public int Run()
		{
			if (!running_)
			{
				try
				{
					foreach (Stream s in streams_)
					{
						if (s.Renderer is SampleGrabber)
						{
							((SampleGrabber)s.Renderer).OnRun();
						}
						else if (s.Renderer is AviMux)
						{
							((AviMux)s.Renderer).Start(s.Source, s.Compressor); // makes the AVI file
						}
					}
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("DShowNET stand-in: Run: " + e.Message);
					Stop();
					return Marshal.GetHRForException(e);
				}
				running_ = true;
				UpdateWindow();
			}
			return HResult.S_OK;
		}

		public int Stop()
		{
			running_ = false;
			foreach (Stream s in streams_)
			{
				if (s.Renderer is AviMux)
				{
					((AviMux)s.Renderer).Stop(); // closes the AVI file
				}
			}
			UpdateWindow();
			return HResult.S_OK;
		}

		public int put_Owner(IntPtr owner)
		{
			// Control.FromHandle finds only Windows Forms controls of this process, so any other
			// owner leaves the video window hidden. DirectShow's video window takes any window
			// handle as its owner.
			owner_ = owner != IntPtr.Zero ? Control.FromHandle(owner) : null;
			UpdateWindow();
			return HResult.S_OK;
		}

		/// <summary>
		/// The style is ignored here, unlike DirectShow's video window, which applies it.
		/// </summary>
		public int put_WindowStyle(int windowStyle)
		{
			return HResult.S_OK;
		}

		/// <summary>
		/// Position and size are ignored here. DirectShow's video window is placed at this
		/// rectangle inside its owner.
		/// </summary>
		public int SetWindowPosition(int left, int top, int width, int height)
		{
			return HResult.S_OK; // the window fills its owner
		}

		public int put_Visible(int visible)
		{
			visible_ = visible != 0;
			UpdateWindow();
			return HResult.S_OK;
		}

		// The video window: a PictureBox filling its owner, showing the previewed camera while running.
		private void UpdateWindow()
		{
			Stream preview = streams_.Find(s => s.Category == PinCategory.Preview);
			CameraFilter cam = preview != null ? preview.Source : null;
			Control owner = owner_, ui = owner_ != null ? owner_ : window_;
			bool show = running_ && visible_ && cam != null && owner != null;
			if (window_ == null && !show)
			{
				return;
			}
			MethodInvoker update = delegate
			{
				if (window_ == null)
				{
					window_ = new PictureBox();
					window_.Dock = DockStyle.Fill;
					window_.SizeMode = PictureBoxSizeMode.StretchImage;
				}
				if (window_.Parent != owner)
				{
					if (window_.Parent != null)
					{
						window_.Parent.Controls.Remove(window_);
					}
					if (owner != null)
					{
						owner.Controls.Add(window_);
					}
				}
				if (show && window_.Tag != cam)
				{
					Image old = window_.Image;
					window_.Image = cam.CopyPicture();
					window_.Tag = cam;
					if (old != null)
					{
						old.Dispose();
					}
				}
				window_.Visible = show;
				if (show)
				{
					window_.BringToFront();
				}
			};
			if (ui != null && ui.IsHandleCreated && ui.InvokeRequired)
			{
				ui.BeginInvoke(update);
			}
			else
			{
				update();
			}
		}
	}

	// The capture graph builder: makes the AVI mux and hands streams to its filter graph.
	internal class CaptureGraphBuilder : ICaptureGraphBuilder2
	{
		private FilterGraph graph_;

		public int SetFiltergraph(IGraphBuilder pfg)
		{
			graph_ = pfg as FilterGraph; // arrives as the managed graph itself
			return graph_ != null ? HResult.S_OK : HResult.E_INVALIDARG;
		}

		public int SetOutputFileName(ref Guid pType, string lpstrFile, out IBaseFilter ppbf, out IFileSinkFilter ppSink)
		{
			ppbf = null;
			ppSink = null;
			if (graph_ == null)
			{
				return HResult.E_UNEXPECTED;
			}
			if (pType != MediaSubType.Avi || string.IsNullOrEmpty(lpstrFile))
			{
				return HResult.E_INVALIDARG;
			}
			AviMux mux = new AviMux(lpstrFile);
			graph_.AddFilter(mux, "AVI Mux");
			ppbf = mux;
			ppSink = mux;
			return HResult.S_OK;
		}

		public int RenderStream(ref Guid pCategory, ref Guid pType, object pSource, IBaseFilter pfCompressor, IBaseFilter pfRenderer)
		{
			if (graph_ == null)
			{
				return HResult.E_UNEXPECTED;
			}
			return pType == MediaType.Video ? graph_.Connect(pCategory, pSource, pfCompressor, pfRenderer) : HResult.E_INVALIDARG;
		}
	}
}
