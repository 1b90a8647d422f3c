/*
 * Wraps one DirectShow video capture device. It binds the device moniker to a capture filter and
 * builds a graph that feeds the capture pin into a sample grabber set to RGB24. The preview pin is
 * rendered into a video window embedded in a WinForms panel. Activate must run before Start,
 * Capture, Stop or the movie methods, because they use the COM interfaces and the VideoInfoHeader
 * that InitVideo fills. Capture copies the grabber's latest buffered frame into a Bitmap and fits
 * it to 640x480 by the mode Start picks. StartMovieCapture swaps the grabber for an AVI mux and
 * file writer, and StopMovieCapture swaps it back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DShowNET;
using DShowNET.Device;

namespace com.bridenia.ARPLA
{
	internal class CaptureDevice {
		// ビデオ画像サイズ
		private const int IMAGE_SIZE_VGA = 0;
		/// <summary>
		/// Start picks this mode when both sides are at least 640x480 but the size is not exactly
		/// 640x480, and picks SMALL when either side is smaller; Capture has no case for SMALL, so
		/// those frames take the scaling path.
		/// </summary>
		private const int IMAGE_SIZE_LARGE = 1; // QVGA
		private const int IMAGE_SIZE_SMALL = 2; // QQVGA
		private string name_;
		private DsDevice device_;
		/// <summary>
		/// Optional compressor that reconnectMovie places between the capture filter and the AVI
		/// mux; when it is null, RenderStream gets no intermediate filter.
		/// </summary>
		private IBaseFilter compFilter;
		/// <summary>
		/// The device's negotiated frame size; width_ and height_ are the size of the black
		/// fallback bitmaps that Capture returns on failure.
		/// </summary>
		private int widthDevice_;
		private int heightDevice_;
		private int width_;
		private int height_;
		/// <summary>
		/// Set only by the parameterless Activate; the public avgTimePerFrame property reads the
		/// header directly instead.
		/// </summary>
		private long avgTimePerFrame_;
		/// <summary>
		/// While true, Capture returns a blank 640x480 bitmap, because the grabber is not in the
		/// graph during movie capture.
		/// </summary>
		private bool isMovieCapture = false;
		private bool isLogging = false;
		/// <summary>
		/// RGB24 frame size in bytes, e.g. 640*480*3 = 921600; Capture converts only buffers of
		/// exactly this length.
		/// </summary>
		private int expectedBufferLength;
		private int fittingMode = 0;
		/// <summary>
		/// When true and the frame is larger than VGA, Capture crops the centre 640x480 instead of
		/// scaling.
		/// </summary>
		private bool isUseTrim = false;
		/// <summary>
		/// Assigned by SetupVideoWindow and reused by ResizePreviewWindow and both movie methods.
		/// </summary>
		private Panel videoPanel_;

		/**
		 * タブのウィンドウスタイル(埋め込み先ウィンドウのウィンドウスタイルを指定)
		 */
		private const int WS_CHILD = 0x40000000; // 子ウィンドウ
		/// <summary>
		/// OR-ed with WS_CHILD in SetupVideoWindow so the video window becomes a clipped child of
		/// the panel.
		/// </summary>
		private const int WS_CLIPCHILDREN = 0x02000000; // クリップ

		// ビデオウィンドウの表示
		private const int OATRUE = -1;

		// Private control variables
		private ISpecifyPropertyPages specifyPropertyPages_ = null;
		private IBaseFilter captureFilter_ = null;
		/// <summary>
		/// The filter graph; mediaControl_, videoWindow_ and mediaEvent_ are all casts of this same
		/// COM object.
		/// </summary>
		private IGraphBuilder graphBuilder_ = null;
		private ICaptureGraphBuilder2 captureGraphBuilder_ = null;
		private IVideoWindow videoWindow_ = null;
		private IMediaControl mediaControl_ = null;
		private IMediaEventEx mediaEvent_ = null;
		private ISampleGrabber sampleGrabber_ = null;
		/// <summary>
		/// The same COM object as sampleGrabber_, viewed as a filter so it can be added to and
		/// removed from the graph.
		/// </summary>
		private IBaseFilter grabFilter_;
		/// <summary>
		/// Copied from the grabber's connected media type in SetupGraph and reconnectStill; Capture
		/// reads frame width and height from it.
		/// </summary>
		private VideoInfoHeader videoInfoHeader_;

		/// <summary>
		/// Created by SetOutputFileName in reconnectMovie, and removed from the graph by
		/// StopMovieCapture.
		/// </summary>
		private IBaseFilter muxFilter;
		private IFileSinkFilter sinkFilter;

		//０：補間しない
		//１：ＮｅａｒｅｓｔＮｅｉｇｈｂｏｒ法）
		//２：双線形補間法 （Bilinear法）
		//３：双３次補間法 （Bicubic法）
		private InterpolationMode srcImageInterpolationMode = InterpolationMode.NearestNeighbor;

        public string Name {
            get {
                return name_;
            }
        }

        public ISpecifyPropertyPages SpecifyPropertyPages {
            get {
                return specifyPropertyPages_;
            }
        }

        public int widthDevice {
            get {
                return widthDevice_;
            }
        }

        public int heightDevice {
            get {
                return heightDevice_;
            }
        }

        public long avgTimePerFrame {
            get {
                // Reads the header live, so after reconnectStill it reflects the newly negotiated
                // format.
                return videoInfoHeader_.AvgTimePerFrame;
            }
        }

        public int bitRate {
            get {
                return videoInfoHeader_.BitRate;
            }
        }

        public int errorBitRate {
            get {
                return videoInfoHeader_.BitErrorRate;
            }
        }

		public bool IsUseTrim{
			get{
				return isUseTrim;
			}
			set{
				isUseTrim = value;
			}
		}

		//０：補間しない
		//１：ＮｅａｒｅｓｔＮｅｉｇｈｂｏｒ法）
		//２：双線形補間法 （Bilinear法）
		//３：双３次補間法 （Bicubic法）
		public InterpolationMode SrcImageInterpolationMode {
			get {
				return srcImageInterpolationMode;
			}
			set {
				srcImageInterpolationMode = value;
			}
		}

		/// <summary>
		/// Must be set before StartMovieCapture; reconnectMovie reads it when it builds the
		/// recording chain.
		/// </summary>
		public IBaseFilter CompressFilter {
			get {
				return compFilter;
			}
			set {
				compFilter = value;
			}
		}
		// 初期化
        public CaptureDevice(DsDevice device) {
			// Only stores the device; no COM object is created until Activate.
			device_ = device;
			name_ = device.Name;
			if (name_ == null) {
				name_ = "CaptureDevice";
			}
		}

		// ビデオデバイスを停止（プロパティページを開く前に）
		public void Inactivate() {
			// Stops the graph, then removes the grabber and capture filters; within this class,
			// only reconnectMovie and reconnectStill add them back.
			mediaControl_.Stop();
			System.Threading.Thread.Sleep(250);
			this.disconnect();
		}

        // ビデオデバイスのプロパティページを開く
        public void displayProperty(IntPtr inHandle) {
			DsUtils.ShowCapPinDialog(captureGraphBuilder_, captureFilter_,inHandle );
		}

		// ビデオデバイスの接続を開始
		public void Activate(Panel previewPanel,IntPtr inHandle) {
			// InitVideo reports failure as false, which becomes an exception here; its own
			// exceptions propagate unchanged.
			if (!InitVideo(device_.Mon,previewPanel,inHandle)) {
				throw new InvalidOperationException("Cannot activate " + name_ + ".");
			}

			// The output size equals the device size here, so the black fallback frames match the
			// camera frames.
			width_ = widthDevice_ = videoInfoHeader_.BmiHeader.Width;
			height_ = heightDevice_  =  videoInfoHeader_.BmiHeader.Height;
			// Three bytes per pixel because SetupGraph asks the grabber for RGB24, e.g. 320x240
			// gives 230400.
			expectedBufferLength = widthDevice_ * heightDevice_ * 3;
			avgTimePerFrame_ = videoInfoHeader_.AvgTimePerFrame;
		}

		// ビデオデバイスの接続を開始(解像度指定有）
		public void Activate(Panel previewPanel, int width, int height,IntPtr inHandle){
			if (!InitVideo(device_.Mon,previewPanel,inHandle)) {
				throw new InvalidOperationException("Cannot activate " + name_ + ".");
			}

			widthDevice_ = videoInfoHeader_.BmiHeader.Width;
			heightDevice_  =  videoInfoHeader_.BmiHeader.Height;
			expectedBufferLength = widthDevice_ * heightDevice_ * 3;
			// The requested size affects only the black fallback bitmaps; good frames are still
			// fitted to 640x480.
			width_ = width;
			height_ = height;
		}

		// カメラから画像をキャプチャ
		public Bitmap Capture() {
			if (isMovieCapture) {
				return new Bitmap(640, 480);
			}

			// Null before Activate has run GetInterfaces.
			if (sampleGrabber_ == null) {
				return null;
			}

			Bitmap bitmap;
			// The check below rejects widths that are not multiples of 4 and either side outside
			// 32..4096, e.g. 642 & 3 = 2 is rejected. A multiple-of-4 width makes each RGB24 row,
			// w*3 bytes, already 4-byte aligned, so linelen equals the buffer's row pitch.
			int w = videoInfoHeader_.BmiHeader.Width;
			int h = videoInfoHeader_.BmiHeader.Height;

			// 不正なサイズの場合
			if ((w & 3) != 0 || w < 32 || w > 4096 || h < 32 || h > 4096)
			{
				return null;
			}

			// 画像取得
			IntPtr buf = IntPtr.Zero;
			int bufLen = 0;
			// With a null pointer the grabber only reports the needed size in bufLen; if the call
			// leaves it at 0, the length check below fails.
			sampleGrabber_.GetCurrentBuffer(ref bufLen, buf);

			// An exact match guards the copy, which assumes w*h*3 bytes; any other length yields a
			// black frame.
			if(bufLen == expectedBufferLength){
				// バイトデータ作成
				byte[] byteData = new byte[bufLen];

				// バイトデータにキャプチャ画像を取得
				GCHandle pinnedObject = GCHandle.Alloc(byteData, GCHandleType.Pinned);
                // The array is pinned so the grabber can write into it through a raw pointer while
                // the GC cannot move it.
                IntPtr addrData = pinnedObject.AddrOfPinnedObject();
                sampleGrabber_.GetCurrentBuffer(ref bufLen, addrData);

				// Bitmap作成
				int linelen = w * 3;
				addrData = new IntPtr(addrData.ToInt64() + linelen * (h - 1));
				// libgdiplus (Mono) draws no 24bpp Bitmap made over this buffer: copy its rows (bottom-up) into a Bitmap of its own.
				bitmap = new Bitmap(w, h, PixelFormat.Format24bppRgb);
				// DIB rows come bottom-up, so bitmap row y takes source row h-1-y; e.g. with
				// h=480, row 0 copies from offset linelen*479. The destination uses Stride, since
				// Bitmap rows may be padded.
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
				for (int y = 0; y < h; y++) {
					Marshal.Copy(byteData, linelen * (h - 1 - y), new IntPtr(bitmapData.Scan0.ToInt64() + (long)bitmapData.Stride * y), linelen);
				}
				bitmap.UnlockBits(bitmapData);

				// The pin is released only after every row has been copied out of the array.
				pinnedObject.Free();
				System.Threading.Thread.Sleep(5);


				// 解像度によって取得画像を変換
		        try {
					switch (fittingMode) {
						case IMAGE_SIZE_VGA:
							// Native 640x480 frames are returned as copied, without any scaling.
							return bitmap;
						case IMAGE_SIZE_LARGE:
							if(isUseTrim){
								// 中央切りだし
								int x = (w - 640) >> 1;
								int y = (h - 480) >> 1;
								// Centre crop, e.g. 800x600 gives x=(800-640)>>1=80 and y=60, so
								// rows 60..539 and columns 80..719 are kept.
								Rectangle rect = new Rectangle(x, y, 640, 480);
								Bitmap bitmapN = bitmap.Clone(rect, bitmap.PixelFormat);
								bitmap.Dispose();
								return bitmapN;
							}
							// LARGE without trimming falls through to scaling, as SMALL does,
							// since it has no case.
							break;
					}

					// Every other frame is stretched to 640x480 regardless of aspect ratio, e.g.
					// 320x240 is doubled and 1280x720 is squeezed vertically.
					Bitmap draw_bitmap = new Bitmap(640, 480);

					Graphics grf = Graphics.FromImage(draw_bitmap);
					//0：補間しない
					//１：ＮｅａｒｅｓｔＮｅｉｇｈｂｏｒ法）
					//２：双線形補間法 （Bilinear法）
					//３：双３次補間法 （Bicubic法）
                    grf.InterpolationMode = srcImageInterpolationMode;
                    grf.DrawImage(bitmap, 0, 0, 640, 480);
                	grf.Dispose();  // メモリの解放
                	bitmap.Dispose();
					bitmap = draw_bitmap;
		        } catch (System.Exception e) {
					// Any failure during cropping or scaling replaces the frame with a black
					// width_ x height_ bitmap, which can differ from 640x480.
					if (isLogging) {
						FormARPLA.logger.Error(e.Message);
						FormARPLA.logger.Error(e.StackTrace);
					}
					bitmap = new Bitmap(width_, height_);
					Graphics g = Graphics.FromImage(bitmap);
					try {
						g.FillRectangle(new SolidBrush(Color.Black), 0, 0, width_, height_);
					} finally {
						if (g != null) g.Dispose();
					}
				}
			}else{
				// A length mismatch also gives a black frame of the output size rather than null,
				// so callers can keep drawing.
				if(isLogging){
					FormARPLA.logger.Error("[DirectShow]Illegal Buffer Length. "+bufLen.ToString()+"/"+expectedBufferLength.ToString());
				}
				bitmap = new Bitmap(width_, height_);
				Graphics g = Graphics.FromImage(bitmap);
				try {
					g.FillRectangle(Brushes.Black, 0, 0, width_, height_);
				} finally {
					if (g != null) g.Dispose();
				}
			}

			return bitmap;
		}
		
		// プレビューウィンドウのリサイズ
		public void ResizePreviewWindow() {
			// Null before Activate; SetupVideoWindow sets videoPanel_ before it calls this.
			if (videoWindow_ != null) {
				Rectangle rect = videoPanel_.ClientRectangle;
				// ClientRectangle starts at 0,0, so Right and Bottom are the panel's client width
				// and height.
				videoWindow_.SetWindowPosition(0, 0, rect.Right, rect.Bottom);
			}
		}

		public void showStreamProperty(IntPtr h, bool canChange)
		{
			// Opens the same capture pin dialog as displayProperty.
			DsUtils.ShowCapPinDialog(this.captureGraphBuilder_, this.captureFilter_, h);
		}

		public IBaseFilter CaptureFilter {
			get {
				return captureFilter_;
			}
		}

		public ICaptureGraphBuilder2 CaptureGraphBuilder {
			get {
				return captureGraphBuilder_;
			}
		}

		// カメラ映像からのキャプチャを停止
		public bool Stop() {
			// A failing HRESULT becomes an exception, shows a box and is rethrown, so this never
			// returns false.
			try {
                int hr = mediaControl_.Stop();
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot stop video stream correctly．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				throw;
			}
		}

		// カメラ映像からのキャプチャを開始
		public bool Start() {
			// The fitting mode is chosen here, so a Capture call before Start uses the default 0
			// and returns frames unscaled. Examples: 800x600 gives LARGE, 640x360 gives SMALL
			// because 360 < 480, and 1280x480 gives LARGE.
			int w = videoInfoHeader_.BmiHeader.Width;
			int h = videoInfoHeader_.BmiHeader.Height;
			if (w == 640 && h == 480) {
				fittingMode = IMAGE_SIZE_VGA;
			} else if (w >= 640 && h >= 480) {
				fittingMode = IMAGE_SIZE_LARGE;
			} else {
				fittingMode = IMAGE_SIZE_SMALL;
			}

			try {
				int hr = mediaControl_.Run();
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
                return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot stop video stream correctly．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				throw;
			}
		}

		// ムービーキャプチャ開始
		public bool StartMovieCapture(string filename) {
			// Set before the graph is rebuilt, so Capture stops reading the grabber at once; it
			// stays true if reconnecting fails.
			isMovieCapture = true;
			try {
                // Removes the grabber and capture filter; reconnectMovie adds the capture filter
                // back with a file-writing chain.
                this.disconnect();
				if (!this.reconnectMovie(filename)) {
                    System.Windows.Forms.MessageBox.Show(
                        "Cannot reconnect",
                        "ERROR",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
                // setup videowindow
				if(!SetupVideoWindow(videoPanel_)){
					return false;
				}
				// start device
				int hr = mediaControl_.Run();
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }

				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot stop video stream correctly．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				throw;
			}
		}

		// ムービーキャプチャ終了
		public bool StopMovieCapture() {
			try {
                int hr = mediaControl_.Stop();
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
                // The mux and file writer leave the graph before the capture filter is re-added
                // for still capture.
                graphBuilder_.RemoveFilter(muxFilter);
                graphBuilder_.RemoveFilter((IBaseFilter)sinkFilter);
				this.disconnectMovie();
				// A failed reconnect only shows a box; execution continues to the video window
				// setup.
				if (!this.reconnectStill()) 
                    System.Windows.Forms.MessageBox.Show(
                        "Cannot reconnect Still",
                        "ERROR",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);

				if(!SetupVideoWindow(videoPanel_)){
					return false;
				}

				// Cleared only on full success, so Capture keeps returning blank frames after any
				// failure.
				isMovieCapture = false;
				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot capture video stream correctly．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				throw;
			}
		}

		// キャプチャ用のフィルタを切断
		private void disconnect() {
			// Leaves the preview renderer in the graph; only these two filters are taken out.
			graphBuilder_.RemoveFilter(grabFilter_);

			graphBuilder_.RemoveFilter(captureFilter_);
		}
		
		// ムービーキャプチャ用のフィルタを切断
		private void disconnectMovie() {
			// The compressor is in the graph only if one was set when recording started.
			if(compFilter != null){
				graphBuilder_.RemoveFilter(compFilter);
			}
			graphBuilder_.RemoveFilter(captureFilter_);
		}
		
		// ムービーキャプチャ用にフィルタを接続
		private bool  reconnectMovie(string filename) {
			try {
				// Add Capture filter to our graph.
				int hr = graphBuilder_.AddFilter(captureFilter_, "Video Capture Device");
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
                // Cleared so the out parameters receive fresh filters for this recording.
                muxFilter = null;
				sinkFilter = null;
				Guid mediaSubType = MediaSubType.Avi;
                // ICaptureGraphBuilder2 adds an AVI mux and a file writer for filename to the
                // graph and returns both.
                hr = captureGraphBuilder_.SetOutputFileName(ref mediaSubType, filename, out muxFilter, out sinkFilter);
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
                Guid cat = PinCategory.Capture;
				Guid type = MediaType.Video;
                // Add Compressorfilter to our graph
				if(compFilter != null){
					graphBuilder_.AddFilter(compFilter, "CompressFilter");
				}
                // Connects the capture pin through the compressor, if any, into the mux; a null
                // compFilter connects it straight to the mux.
                hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, compFilter, muxFilter);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}

				// デバイスの切断を回避するために、プレビューを設定
				cat = PinCategory.Preview;
				type = MediaType.Video;
				// Null sink and intermediate let the builder pick the default video renderer for
				// the preview pin.
				hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, null, null);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}

				return true;
			} catch {
				return false;
			}
		}
		
		// キャプチャ用にフィルタを再度接続
		private bool  reconnectStill() {
			// Repeats SetupGraph's connection steps on the existing graph without the property
			// dialog, then reads the negotiated header again.
			try {
				// Add Capture filter to our graph.
				int hr = graphBuilder_.AddFilter(captureFilter_, "Video Capture Device");
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				AMMediaType mediaType = new AMMediaType();
				// RGB24 keeps the grabber buffer at 3 bytes per pixel, which is what Capture's
				// length check expects.
				mediaType.subType = MediaSubType.RGB24;
				mediaType.majorType = MediaType.Video;
				mediaType.formatType = FormatType.VideoInfo;
				hr = sampleGrabber_.SetMediaType(mediaType);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				hr = graphBuilder_.AddFilter(grabFilter_, "Frame Grab Filter");
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				Guid cat = PinCategory.Capture;
				Guid type = MediaType.Video;
				hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, null, grabFilter_);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				cat = PinCategory.Preview;
				type = MediaType.Video;
				hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, null, null);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				// Queries the SampleGrabber for the current connection media type and fills a AMMediaType structure.
				// Use this information to get the video height/width and stride
				mediaType = new AMMediaType();
				hr = sampleGrabber_.GetConnectedMediaType(mediaType);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				if (!mediaType.formatType.Equals(FormatType.VideoInfo) || mediaType.formatPtr == IntPtr.Zero) {
					throw new NotSupportedException("Unsupport MediaFormat (Grab).");
				}
				// The header is copied into managed memory before the COM-allocated format block
				// is freed, and the pointer is zeroed afterwards.
				videoInfoHeader_ = (VideoInfoHeader)(Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader)));
				Marshal.FreeCoTaskMem(mediaType.formatPtr);
				mediaType.formatPtr = IntPtr.Zero;

				// 1回限りのキャプチャを止める
				hr = sampleGrabber_.SetBufferSamples(true);
				// Each call runs only if the previous returned exactly 0; a failure code is thrown
				// after the chain.
				if (hr == 0) {
					hr = sampleGrabber_.SetOneShot(false);
				}
				if (hr == 0) {
					hr = sampleGrabber_.SetCallback(null, 0);
				}
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				return true;
			} catch(Exception e) {
				// Shows the exception and then its stack trace in two separate boxes before
				// returning false.
				System.Windows.Forms.MessageBox.Show(
					e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				System.Windows.Forms.MessageBox.Show(
					e.StackTrace,
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
			}
			return false;
		}

		// ビデオデバイスを初期化
		private bool InitVideo(System.Runtime.InteropServices.ComTypes.IMoniker moniker,Panel panel ,System.IntPtr inHandle) {
			// The order matters: the capture filter must exist before the graph objects are wired,
			// and the graph must be built before its window can be shown.
			try {
				// カメラをバインドしてフィルタを作成
				if (!CreateCaptureDevice(moniker)) {
					return false;
				}
				// フィルタを初期化
				if (!GetInterfaces()) {
					return false;
				}

				// フィルタグラフ、キャプチャグラフ、フィルタを初期化
				if (!SetupGraph(inHandle)) {
					return false;
				}

				// ビデオプレビューを初期化
				if (!SetupVideoWindow(panel)) {
					return false;
				}
				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot capture video stream correctly．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				throw;
			}
		}

		// ビデオデバイスをバインドしてフィルタを作成
		private bool CreateCaptureDevice(System.Runtime.InteropServices.ComTypes.IMoniker moniker) {

			object captureDevice = null;

			try {
				Guid iBaseFilterGuid = typeof(IBaseFilter).GUID;
				// Binds the device moniker to its filter object, asking for IBaseFilter.
				moniker.BindToObject(null, null, ref iBaseFilterGuid, out captureDevice);
                captureFilter_ = (IBaseFilter)captureDevice;
				// Cast from the same object; if the interface is missing, the catch reports
				// failure.
				specifyPropertyPages_ = (ISpecifyPropertyPages)captureDevice;
				// Nulled on success so the finally block does not release the filter now held in
				// the fields.
				captureDevice = null;
				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Cannot create Capture Device.\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			} finally {
				// フィルタ作成失敗の場合、リソースのリリース
				if (captureDevice != null) {
					// Released only when the bind succeeded but a cast failed.
					Marshal.ReleaseComObject(captureDevice);
					captureDevice = null;
				}
			}
		}

		// デバイスのインターフェースを取得
		private bool GetInterfaces() {
			Type type = null;
			object obj = null;
			try {
		    type = Type.GetTypeFromCLSID(Clsid.FilterGraph);
				if (type == null) {
					throw new NotImplementedException("Cannot create FiterGraph object(DirectShow).");
				}
		    obj = Activator.CreateInstance(type);
                // obj is nulled after each successful cast, so the finally block releases only an
                // object whose cast threw.
                graphBuilder_ = (IGraphBuilder)obj;
				obj = null;
		    type = Type.GetTypeFromCLSID(Clsid.CaptureGraphBuilder2);
		    obj = Activator.CreateInstance(type);
                captureGraphBuilder_ = (ICaptureGraphBuilder2)obj;
                obj = null;
		    type = Type.GetTypeFromCLSID(Clsid.SampleGrabber);
				if (type == null) {
					throw new NotImplementedException("Cannot create SampleGrabber object(DirectX).");
				}
		    obj = Activator.CreateInstance(type);
                sampleGrabber_ = (ISampleGrabber)obj;
				obj = null;
                grabFilter_ = (IBaseFilter)sampleGrabber_;
				// These three are casts of the graph object itself, not separate objects.
				mediaControl_ = (IMediaControl)graphBuilder_;
				videoWindow_ = (IVideoWindow)graphBuilder_;
                mediaEvent_ = (IMediaEventEx)graphBuilder_;
				return true;
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Failed to get interface.\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			} finally {
				if (obj != null) {
					Marshal.ReleaseComObject(obj);
					obj = null;
				}
			}
		}

        // フィルタグラフ、キャプチャグラフ、フィルタの初期化
		private bool SetupGraph(System.IntPtr inHandle) {
			try {
				// captureGraphBuilder_にgraphBuilder_を設定
				int hr = captureGraphBuilder_.SetFiltergraph(graphBuilder_);
		    if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				// captureFilter_をgraphBuilder_に設定
				hr = graphBuilder_.AddFilter(captureFilter_, "Video Capture Device");
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
				// CaptureFilterのプロパティページを開く
                if (inHandle != IntPtr.Zero) {
                    DsUtils.ShowCapPinDialog(captureGraphBuilder_, captureFilter_, inHandle);
                }
				AMMediaType mediaType = new AMMediaType();
				mediaType.subType = MediaSubType.RGB24;
				mediaType.majorType = MediaType.Video;
				mediaType.formatType = FormatType.VideoInfo;
				// The grabber accepts only RGB24 video, so RenderStream must find a path that
				// delivers that format.
				hr = sampleGrabber_.SetMediaType(mediaType);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				// フレームをキャプチャするフィルタをgraphBuilder_に設定
				hr = graphBuilder_.AddFilter(grabFilter_, "Frame Grab Filter");
                if (hr < 0) {
                    Marshal.ThrowExceptionForHR(hr);
                }
				Guid cat = PinCategory.Capture;
				Guid type = MediaType.Video;
				// キャプチャグラフにキャプチャフィルタを設定
				hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, null, grabFilter_);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				cat = PinCategory.Preview;
				type = MediaType.Video;
				// Routes the preview pin to the default renderer, which is the window controlled
				// through videoWindow_.
				hr = captureGraphBuilder_.RenderStream(ref cat, ref type, captureFilter_, null, null);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				// サンプルグラバから現在の接続されたメディアタイプを取得し、AMMediaTypeを返す
				// ビデオの高さ/幅/ストライドを取得
				mediaType = new AMMediaType();
				hr = sampleGrabber_.GetConnectedMediaType(mediaType);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				if (!mediaType.formatType.Equals(FormatType.VideoInfo) || mediaType.formatPtr == IntPtr.Zero) {
					throw new NotSupportedException("Unsupport MediaFormat (Grab).");
				}
				// Only a VideoInfo format is accepted above; this copy supplies the frame size
				// that Capture checks.
				videoInfoHeader_ = (VideoInfoHeader)Marshal.PtrToStructure(mediaType.formatPtr, typeof(VideoInfoHeader));
				Marshal.FreeCoTaskMem(mediaType.formatPtr);
				mediaType.formatPtr = IntPtr.Zero;
				// 1回限りのキャプチャを止める
				hr = sampleGrabber_.SetBufferSamples(true);
				if (hr == 0) {
					hr = sampleGrabber_.SetOneShot(false);
				}
				if (hr == 0) {
					hr = sampleGrabber_.SetCallback(null, 0);
				}
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
			} catch(Exception e) {
				System.Windows.Forms.MessageBox.Show(
					"Failed setting FilterGrab." + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}

		// プレビューパネルに対して、グラフビルダーのビデオウィンドウを初期化
		private bool SetupVideoWindow(Panel panel) {
			// プレビューウィンドウを埋め込むPanel
			videoPanel_ = panel;

			// Reading Handle gives the panel's native window, which becomes the owner of the video
			// window.
			try{
            	// ビデオウィンドウを作る
				int hr = videoWindow_.put_Owner(videoPanel_.Handle);
				if (hr < 0) {
					Marshal.ThrowExceptionForHR(hr);
				}
				hr = videoWindow_.put_WindowStyle(WS_CHILD | WS_CLIPCHILDREN);
				if(hr < 0){
					Marshal.ThrowExceptionForHR(hr);
				}

				// Panelにビデオウィンドウをリサイズ
				ResizePreviewWindow();

				// Made visible only after it has been parented and sized to the panel.
				hr = videoWindow_.put_Visible(OATRUE);
				if(hr < 0){
					Marshal.ThrowExceptionForHR(hr);
				}

				return true;
			}catch(Exception e){
				System.Windows.Forms.MessageBox.Show(
					"Failed to initialze Video Window．\r\n" + e.ToString(),
					"ERROR",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
		}
	}
}
