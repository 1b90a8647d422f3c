/*
 * Runs the main camera window. A capture device is chosen in a selection dialog and then
 * activated. A WinForms timer drives Imaging, and so does the device's frame event when it has
 * one. Imaging averages the last 2^n frames of one color channel, can apply auto contrast, a color
 * map or an edge filter, draws a brightness or contrast histogram and can overlay a grid image.
 * captureStatus moves between idle, preview and recording; StartRecording and StopRecording switch
 * the device between preview and AVI capture and repeat takes for a set count. LoadConfig and
 * SaveConfig copy every setting to and from the Settings store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security.Policy;
using System.Diagnostics;
using com.bridenia.iAG.IO.CaptureDeviceXScreen;
using com.bridenia.iAG.PluginHost;
using com.bridenia.IO.Camera;
using com.bridenia.ARPLA.Properties;
using log4net;
using log4net.Appender;
using log4net.Core;

namespace com.bridenia.ARPLA
{
    public partial class FormARPLA : Form, IiAGPluginHost
    {
        public const string VERSION_STRING = "0.5.5";
        /// <summary>
        /// Every processed frame and buffer is sized for this fixed 640x480 frame. The device is
        /// activated with this size, and Imaging's loops index byteArray with these constants
        /// rather than with the bitmap's own size.
        /// </summary>
        public const int IMAGE_WIDTH = 640;
        public const int IMAGE_HEIGHT = 480;
        /// <summary>
        /// Upper bound of averaged frames. rgbMovingAverageArray has one slot per frame plus one
        /// for the running average, so the exponent maxFrameCounter must stay at 4 or less.
        /// </summary>
        public const int MAX_MOVING_AVERAGE_FRAMES = 16;
        public const int STATUS_NOT_GUIDE = 0;
        public const int STATUS_GET_DARK_FRAME = 8;
        /// <summary>
        /// Values of captureStatus: idle before the camera starts, live preview with processing
        /// (the "still" value), and AVI recording, during which Imaging skips all processing.
        /// </summary>
        public const int CAPTURE_STATUS_IDLE = 0;
        public const int CAPTURE_STATUS_STILL_CAPTURING = 1;
        public const int CAPTURE_STATUS_MOVIE_CAPTURING = 2;
        private const int STATUS_DARK_CAPTURE_PREVIOUS = 0;
        private const int STATUS_DARK_CAPTURE_PREVIOUS2 = 1;
        private const int STATUS_DARK_CAPTURE_GET = 2;
        private const int STATUS_DARK_CAPTURE_AFTER = 3;
        private const int STATUS_DARK_CAPTURE_DONE = 4;

        /// <summary>
        /// Folder of the running executable; sound files and the default grid image are looked up
        /// relative to it.
        /// </summary>
        public static readonly string ARPLAPathName = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// Folder of the per-user configuration file, set once in the constructor and ending with a
        /// backslash.
        /// </summary>
        public static string ARPLAUserConfigPathName;

        public static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Measures the time between timer ticks while not recording; the tick handler shows it and
        /// then restarts it.
        /// </summary>
        private Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Measures the current take; the tick handler compares it with timerLimitmsec to end or
        /// repeat the take.
        /// </summary>
        private Stopwatch recordingStopwatch = new Stopwatch();

        private bool isCameraEnable = false;
        private bool isEnableCompressorFilter = false;
        /// <summary>
        /// Static so that the static playMySound can check it.
        /// </summary>
        private static bool isLoggingEnable = false;
        private int selectedCameraNum;
        private int selectedCompressorFilterNum = 0;

        /// <summary>
        /// Position 1..maxFrameCounterValue within the current averaging cycle; it also picks which
        /// history slot of rgbMovingAverageArray the new frame replaces.
        /// </summary>
        private int frameCounter;
        private int captureStatus = CAPTURE_STATUS_IDLE;

        /// <summary>
        /// Exponent of the averaging length: the number of averaged frames is 2 raised to this,
        /// e.g. 2 gives 4 frames, and right-shifting by it divides by that count.
        /// </summary>
        private int maxFrameCounter = 2;
        /// <summary>
        /// 2^maxFrameCounter, recomputed in the constructor and after the settings dialog.
        /// </summary>
        private int maxFrameCounterValue;

        private int[] rgbArray = new int[IMAGE_WIDTH * IMAGE_HEIGHT * 4];
        /// <summary>
        /// Slot 0 (the first 640*480 ints) holds each pixel's running average in 8.8 fixed point.
        /// Slots 1..16 hold recent frames' values shifted left by 8, so 17 slots in all.
        /// </summary>
        private int[] rgbMovingAverageArray = new int[IMAGE_WIDTH * IMAGE_HEIGHT * (MAX_MOVING_AVERAGE_FRAMES + 1)];

        private MovieCaptureDirectShow activeCaptureDevice = null;
        private int numberOfActiveCaptureDevice = 0;
        /// <summary>
        /// True when the device raises OnNewImage; frames are then also processed from that event,
        /// not only from the timer.
        /// </summary>
        private bool isCaptureDeviceSync = true;
        private bool canDirectPreview = false;

        private bool isUseDiffImage = false;
        /// <summary>
        /// Timer interval in milliseconds while not recording.
        /// </summary>
        private int cycleTime = 100;
        /// <summary>
        /// Recording length in seconds, kept equal to numericUpDownSeconds by its ValueChanged
        /// handler.
        /// </summary>
        private int recordingTime = 30;

        /// <summary>
        /// Percentage of holdMaxContrast at which the edge filter starts marking a pixel.
        /// </summary>
        private int peakRatio = 100;

        public static int OSVersion = 5;
        public static string appdataDir = "";
        public static string defaultMovieDir = "";

        /// <summary>
        /// Right shift applied to histogram counts before drawing. A bar reaches full height at 100
        /// &lt;&lt; this value, e.g. 3200 for 5.
        /// </summary>
        private int verticalScaleParameter = 5;
        private int differentialFilterMagParameter = 2;
        /// <summary>
        /// Byte offset, inside each 4-byte pixel, of the channel that is analysed: 0 blue, 1 green,
        /// 2 red.
        /// </summary>
        private int colorShiftValue = COLOR_SHIFT_GREEN;
        /// <summary>
        /// Pixel count of one frame, 307200, set in the constructor; the clearing loops and the
        /// history slot offsets use it.
        /// </summary>
        private long imageMatrixSize = 0L;
        private int logLevel = 0;
        private bool isAutoContrast = false;
        private bool isColorMap = false;
        private bool isUseTrim = false;
        private bool isShowCameraStreamProperty = false;

        /// <summary>
        /// Histogram pens indexed by the PEN_COLOR constants. Indices 0 to 2 match the COLOR_SHIFT
        /// values, so a channel's own color can be picked directly.
        /// </summary>
        private readonly Pen[] penArray = { new Pen(Color.Blue), new Pen(Color.Lime), new Pen(Color.Red), new Pen(Color.Orange), new Pen(Color.Yellow), new Pen(Color.Violet) };
        private bool isUseDifferentialFilter = false;
        private bool isDisplayGrid = false;
        private bool isHistogramBrightness = true;
        private bool isCountDownTimer = false;

        private bool isSaturated = false;

        /// <summary>
        /// Color map lookup tables with sixteen entries, one table per output channel, indexed by
        /// averaged brightness &gt;&gt; 4.
        /// </summary>
        private readonly byte[] colorMappingBlueArray =
        {
                0x20, 0x40, 0x60, 0x80, 0xC0, 0xFF, 0x80, 0x00, 0x10, 0x2F, 0x10, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        private readonly byte[] colorMappingGreenArray =
        {
                0x10, 0x20, 0x20, 0x20, 0x20, 0x20, 0x80, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xDF, 0xA5, 0x60, 0x00
        };

        private readonly byte[] colorMappingRedArray =
        {
                0x20, 0x40, 0x30, 0x20, 0x20, 0x20, 0x10, 0x00, 0x60, 0xAD, 0xDF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF
        };

        private bool isFromScreen = false;
        private string languageString = "en-US";
        private string captureDeviceName = "";
        private string compressorFilterName = "";
        private string compressorString = "";
        private string aviFilePath = "./";
        private string aviFileNamePrefix = "ARPLA";
        /// <summary>
        /// Selects which moment the AVI file name's timestamp marks: the start, the finish or the
        /// middle of the take.
        /// </summary>
        private int aviFileNameSuffix = FILENAME_SUFFIX_START_TIME;
        public const int FILENAME_SUFFIX_START_TIME = 0;

        public const int FILENAME_SUFFIX_FINISH_TIME = 1;

        public const int FILENAME_SUFFIX_INTERMEDIATE_TIME = 2;
        private string filePathName;
        /// <summary>
        /// Timestamp used in the current recording's file name.
        /// </summary>
        private DateTime dt = new DateTime();

        /// <summary>
        /// Length of one take in milliseconds; StartRecording sets it from numericUpDownSeconds at
        /// each take.
        /// </summary>
        private int timerLimitmsec = 1000;
        /// <summary>
        /// Timer interval in milliseconds during recording, used for the elapsed or countdown
        /// display and the end-of-take check.
        /// </summary>
        private const int INTERVAL_TIME_WHILE_RECORDING = 250;

        /// <summary>
        /// Brightest averaged pixel and strongest neighbour contrast of the current averaging
        /// cycle; both are shown and set to 0 when the cycle ends.
        /// </summary>
        private int maxBrightness = 1;
        private int maxContrast = 1;
        private int holdMaxBrightness = 1;

        /// <summary>
        /// Highest edge filter response since the camera started, the settings dialog closed or the
        /// reset button was pressed. The filter's thresholds are percentages of it, and 1 is its
        /// reset value.
        /// </summary>
        private int holdMaxContrast = 1;

        /// <summary>
        /// Centre of the zoom window in source pixels; CheckBorder keeps the window inside the
        /// frame.
        /// </summary>
        private int zoomXPosition = 320;
        private int zoomYPosition = 240;
        /// <summary>
        /// Size of the source region shown when zoomed: 640x480 shifted right by zoomMode.
        /// </summary>
        private int zoomWidth = IMAGE_WIDTH;
        private int zoomHeight = IMAGE_HEIGHT;
        /// <summary>
        /// Zoom step 0, 1 or 2 for x1, x2 and x4; the step also serves as the shift amount.
        /// </summary>
        private int zoomMode = ZOOMx1;
        public const int ZOOMx1 = 0;
        public const int ZOOMx2 = 1;
        public const int ZOOMx4 = 2;

        private InterpolationMode zoomInterpolationMode = InterpolationMode.NearestNeighbor;
        private InterpolationMode srcImageInterpolationMode = InterpolationMode.NearestNeighbor;

        /// <summary>
        /// Selects which DifferentialFilterClass subclass dfc is rebuilt as when the camera starts
        /// or the settings dialog closes.
        /// </summary>
        private int differentialFilterMode = DIFFERENTIAL_FILTER_SOBEL;
        public const int DIFFERENTIAL_FILTER_SOBEL = 0;
        public const int DIFFERENTIAL_FILTER_PREWITT = 1;
        public const int DIFFERENTIAL_FILTER_LAPLACIAN = 2;
        public const int DIFFERENTIAL_FILTER_NEIGHBORDIFF = 3;
        private DifferentialFilterClass dfc = new DifferentialFilterSobel();

        /// <summary>
        /// Drawing attributes for the grid image; their color matrix scales only alpha, by
        /// transparencyValue.
        /// </summary>
        private ImageAttributes imgAttribute = new ImageAttributes();
        private ColorMatrix colorMatrix = new ColorMatrix();
        /// <summary>
        /// Screen capture source that replaces the grid image each frame when isFromScreen is set.
        /// </summary>
        private CaptureDeviceXScreen screenImage = new CaptureDeviceXScreen();

        /// <summary>
        /// Grid overlay opacity from 0 to 1; the TransparencyValue property exposes it as a
        /// percentage.
        /// </summary>
        private float transparencyValue = 0.5f;
        public const int COLOR_SHIFT_RED = 2;
        public const int COLOR_SHIFT_GREEN = 1;
        public const int COLOR_SHIFT_BLUE = 0;
        public const int MAX_BRIGHTNESS = 255;
        /// <summary>
        /// 128 bins, one per two brightness steps, because values are halved before they are
        /// counted.
        /// </summary>
        public const int HISTOGRAM_WIDTH = 128;

        public const int HISTOGRAM_HEIGHT = 100;
        public const string WAVE_FILE_EXPOSURE_FINISHED = "30.wav";

        private string gridImagePath = "";

        private const string DEFAULT_GRID_FILE_NAME = "gridimage.png";

        /// <summary>
        /// Number of takes in a series; currentCounter counts down the takes still to make.
        /// </summary>
        private int initialMaxCounter = 1;
        private int currentCounter = 1;
        private const int PEN_COLOR_BLUE = 0;
        private const int PEN_COLOR_GREEN = 1;

        private const int PEN_COLOR_RED = 2;
        private const int PEN_COLOR_BRIGHTNESS_DIFF = 3;
        private const int PEN_COLOR_AUTOCONTRAST = 4;
        private const int PEN_COLOR_DIFF_RED_BLUE = 5;

        private const int COLOR_MAP_NUMBER = 16;
        private const byte ALPHA_CHANNEL_NON_TRANSPARENT = 255;
        /// <summary>
        /// Grid overlay bitmap with black made transparent; LoadGridImage replaces it, and so does
        /// a per-frame screen capture.
        /// </summary>
        private Bitmap targetBmp;
        /// <summary>
        /// Dashed histogram divider pen whose color is the inverse of the control background color.
        /// </summary>
        private static Pen penHistogramFrame;
        private IContainer components = null;
        private PictureBox pictureBoxMain;
        private Panel previewPanel;
        private Button buttonCameraStart;
        private Button buttonMovieCapture;

        private Timer timerMain;
        private Button buttonCameraConfig;

        private Label labelStatus;

        private StatusStrip statusStripBar;
        private ToolStripStatusLabel toolStripStatusLabelCaptureDevice;

        private Button buttonConfig;
        private NumericUpDown numericUpDownSeconds;
        private GroupBox groupBoxRecord;

        private Label labelUnitSecond;

        private Label labelTime;
        private ToolStripStatusLabel toolStripStatusLabelCurrentTime;
        private ToolStripStatusLabel toolStripStatusLabelStreamProperty;
        private Label labelSlash;
        private Label labelIntervalTime;
        private Label labelCompositeFrames;
        private GroupBox groupBoxCamera;
        private Label labelMaxBrightnessValue;

        private Label labelMaxContrastValue;
        private Label labelMaxBrightness;
        private Label labelMaxContrast;
        private PictureBox pictureBoxHistgramR;
        private GroupBox groupBoxColorChannel;
        private RadioButton radioButtonChannelRed;
        private RadioButton radioButtonCahnnelGreen;
        private RadioButton radioButtonChannelBlue;
        private Label labelHistgram0;
        private Label labelHistgram255;
        private Label labelVirticalScale;
        private Button buttonChangeScale;
        private Button buttonStreamProperty;
        private GroupBox groupBoxCycleTime;
        private Label labelBrightnessOfPixel;
        private Label labelCurrentBrightness;
        private PictureBox pictureBoxZoomPosition;
        private Button buttonZoom;
        private Label labelMagnifuction;
        private Label labelMagnifaction;
        private RadioButton radioButtonColorChannelDiffRB;
        private ToolStripStatusLabel toolStripStatusLabelCompressor;
        private GroupBox groupBoxVisualMode;
        private RadioButton radioButtonBrightnessColormap;

        private RadioButton radioButtonRawImage;
        private RadioButton radioButtonAutoContrast;
        private RadioButton radioButtonLaplacianFilter;
        private RadioButton radioButtonNormal;
        private Button buttonDisplayGrid;
        private PictureBox pictureBoxGridButtom;
        private PictureBox pictureBoxGridTop;
        private PictureBox pictureBoxGridLeft;
        private PictureBox pictureBoxGridRight;
        private Label labelX;
        private NumericUpDown numericUpDownCoount;
        private Button buttonReset;
        /// <summary>
        /// Static because the static playMySound reads it.
        /// </summary>
        public static bool isPlaySound = false;
        /// <summary>
        /// Subfolder of the sounds folder that holds the wave files.
        /// </summary>
        public static string soundPath = "SimpleSound";

        public bool IsLoggingEnable
        {
            set { isLoggingEnable = value; }
            get { return isLoggingEnable; }
        }

        /// <summary>
        /// Write-only; the constructor reads the stored value after the camera selection dialog
        /// returns.
        /// </summary>
        public int SelectedCameraNum
        {
            set { selectedCameraNum = value; }
        }

        public int SelectedCompressorFilterNum
        {
            get { return selectedCompressorFilterNum; }
            set { selectedCompressorFilterNum = value; }
        }

        public bool IsShowCameraStreamProperty
        {
            get { return isShowCameraStreamProperty; }
            set { isShowCameraStreamProperty = value; }
        }

        public string CaptureDeviceName
        {
            get { return captureDeviceName; }
            set { captureDeviceName = value; }
        }

        public string CompressorFilterName
        {
            get { return compressorFilterName; }
            set { compressorFilterName = value; }
        }

        public bool IsEnableCompressor
        {
            get { return isEnableCompressorFilter; }
            set { isEnableCompressorFilter = value; }
        }

        public string LanguageString
        {
            get { return languageString; }
            set { languageString = value; }
        }

        public int MaxFrameCounter
        {
            get { return maxFrameCounter; }
            set { maxFrameCounter = value; }
        }

        public int CycleTime
        {
            get { return cycleTime; }
            set { cycleTime = value; }
        }

        public string AviFileNamePrefix
        {
            set { aviFileNamePrefix = value; }
            get { return aviFileNamePrefix; }
        }

        public int AviFileNameSuffix
        {
            set { aviFileNameSuffix = value; }
            get { return aviFileNameSuffix; }
        }

        public string AviFilePath
        {
            get { return aviFilePath; }
            set { aviFilePath = value; }
        }

        public int LogLevel
        {
            get { return logLevel; }
            set { logLevel = value; }
        }

        public bool IsPlaySound
        {
            get { return isPlaySound; }
            set { isPlaySound = value; }
        }

        public InterpolationMode ZoomInterpolationMode
        {
            get { return zoomInterpolationMode; }
            set { zoomInterpolationMode = value; }
        }

        public InterpolationMode SrcImageInterpolationMode
        {
            get { return srcImageInterpolationMode; }
            set { srcImageInterpolationMode = value; }
        }

        public bool IsUseTrim
        {
            get { return isUseTrim; }
            set { isUseTrim = value; }
        }

        public int LaplacianFilterMagParameter
        {
            get { return differentialFilterMagParameter; }
            set { differentialFilterMagParameter = value; }
        }

        public int DifferentialFilterMode
        {
            get { return differentialFilterMode; }
            set { differentialFilterMode = value; }
        }

        public bool IsFromScreen
        {
            get { return isFromScreen; }
            set { isFromScreen = value; }
        }

        /// <summary>
        /// Converts between the stored fraction and a percentage, e.g. writing 50 stores 0.5f.
        /// Reading truncates, so 0.333f reads back as 33.
        /// </summary>
        public int TransparencyValue
        {
            get { return (int)(transparencyValue * 100); }
            set { transparencyValue = value / 100.0f; }
        }

        /// <summary>
        /// Reads and writes gridImagePath, the overlay file that LoadGridImage opens.
        /// </summary>
        public string TargetImagePath
        {
            get { return gridImagePath; }
            set { gridImagePath = value; }
        }

        public bool IsCountDownTimer
        {
            get { return isCountDownTimer; }
            set { isCountDownTimer = value; }
        }

        public int PeakRatio
        {
            get { return peakRatio; }
            set { peakRatio = value; }
        }

        /// <summary>
        /// Builds the form and prepares folders and settings. It lets the user choose a camera and
        /// compressor, activates that device, and sets up the labels and the grid overlay's color
        /// matrix. A failure during device setup shows the error and ends the process.
        /// </summary>
        public FormARPLA()
        {
            InitializeComponent();

            //User Config File's Path
            
            var path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;

            ARPLAUserConfigPathName = path.Substring(0, path.LastIndexOf("\\") + 1);

            OSVersion = Environment.OSVersion.Version.Major;

            // A major version above 5 uses the per-user Videos folder; 5 and below use the My
            // Documents layout. Both paths end with a backslash so that a file name can be
            // appended.
            if (OSVersion > 5)
            {
                appdataDir = Environment.GetEnvironmentVariable("APPDATA");
                defaultMovieDir = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Videos\";
            }
            else
            {
                appdataDir = Environment.GetEnvironmentVariable("APPDATA");
                defaultMovieDir = Environment.GetEnvironmentVariable("USERPROFILE") + @"\My Documents\My Videos\";
            }

            //Making data directory
            if (Directory.Exists(appdataDir + @"\swetake.com"))
            {
                // Creates the application data folder under APPDATA, and its parent first when
                // that is missing, so later default paths exist.
                if (!Directory.Exists(appdataDir + @"\swetake.com\ARPLA"))
                {
                    Directory.CreateDirectory(appdataDir + @"\swetake.com\ARPLA");
                }
            }
            else
            {
                Directory.CreateDirectory(appdataDir + @"\swetake.com");
                Directory.CreateDirectory(appdataDir + @"\swetake.com\ARPLA");
            }

            imageMatrixSize = IMAGE_WIDTH * IMAGE_HEIGHT;

            // XOR with 255 inverts each component of the control color, e.g. 240 becomes 15, so
            // the dashed dividers stand out on the histogram.
            penHistogramFrame = new System.Drawing.Pen(System.Drawing.Color.FromArgb(System.Drawing.SystemColors.Control.R ^ MAX_BRIGHTNESS, SystemColors.Control.G ^ MAX_BRIGHTNESS, SystemColors.Control.B ^ MAX_BRIGHTNESS));
            penHistogramFrame.DashStyle = DashStyle.Dash;

            // Starts with a blank image so that Imaging always finds an old image to dispose.
            pictureBoxMain.Image = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT);
            
            //Reset Buffer Memory
            RefreshRgbMovingAverageArray();
            
            //If this is the first time...
            if (!Settings.Default.IsDoneUpdated)
            {
                // On the first run after an install, settings are pulled from an earlier user
                // config, loaded, marked as upgraded and saved, so the upgrade happens only once.
                Settings.Default.Upgrade();
                LoadConfig();
                Settings.Default.IsDoneUpdated = true;
                //Save User Config File
                SaveConfig();
                logger.Info("User config data is imported from previous version if exists.");
            }
            else
            {
                //Load User Config
                LoadConfig();
            }
            
            // Must follow LoadConfig, because it fills in aviFilePath only when the loaded value
            // is empty.
            CheckMovieSaveDirectory();
            
            //Create Grid image
            LoadGridImage();
            
            //Get Screen Image device.
            screenImage.Initialize(this);
            // The screen source is activated on a throwaway panel with no owner window; only its
            // Capture result is used later.
            screenImage.Activate(0, new Panel(), IMAGE_WIDTH, IMAGE_HEIGHT, IntPtr.Zero); //Target images always size of IMAGE_WIDTH * IMAGE_HEIGHT.

            // Applies the loaded log level, which can also change isLoggingEnable before the start
            // message below.
            ChangeLogLevel(logLevel);

            if (isLoggingEnable)
            {
                logger.Info("Starting ARPLA " + VERSION_STRING);
            }

            List<string> deviceNameList = new List<string>();
            List<string> compressorNameList = new List<string>();

            MovieCaptureDirectShow captureDevice = new MovieCaptureDirectShow();
      
      // Get device lists. If there is no camera device, program will terminate.

            try
            {
              // Initialize errors are only reported here; the device list check below still
              // decides whether the program can go on.
              try
              {
                captureDevice.Initialize(this);
              }
              catch (Exception exc)
              {
                MessageBox.Show(exc.Message, ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
              }

              // If there is no camera device, this program will terminate
              if (captureDevice.DeviceNameList.Count == 0)
              {
                MessageBox.Show("Cannot find any USB Camera device. This program will be terminated.", ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exit code 1 ends the process at once, so the form never appears.
                Environment.Exit(1);
              } 

              deviceNameList.AddRange(captureDevice.DeviceNameList);
              compressorNameList = captureDevice.CompressorFilterNameList;
            }
            catch (Exception exc)
            {
                // Any other error while listing devices shows its message and stack trace, then
                // ends the process.
                MessageBox.Show(exc.Message, ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(exc.StackTrace, ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1); //Terminate Program
            }

            try
            {
                // Modal. The dialog gets this form as plugin host. After it closes, the code reads
                // selectedCameraNum, selectedCompressorFilterNum and isEnableCompressorFilter.
                FormCameraSelect frmCameraSelect = new FormCameraSelect(deviceNameList, compressorNameList, this);
                frmCameraSelect.ShowDialog();

                numberOfActiveCaptureDevice = selectedCameraNum;
                // Throws when the compressor list is empty or the index is out of range; the catch
                // below then ends the program.
                compressorFilterName = compressorNameList[selectedCompressorFilterNum];

                if (isEnableCompressorFilter)
                {
                    // The status text is framed by "| " and " |"; StartRecording strips two
                    // characters from each end before logging it.
                    compressorString = "| " + compressorFilterName + " |";
                }
                else
                {
                    compressorString = "| No Compressor |";
                }
                toolStripStatusLabelCompressor.Text = compressorString;

                //Create Capture Device
                activeCaptureDevice = captureDevice;
                // Builds the device for a 640x480 image, with previewPanel as the surface for the
                // raw preview and this window's handle passed along.
                activeCaptureDevice.Activate(numberOfActiveCaptureDevice, previewPanel, IMAGE_WIDTH, IMAGE_HEIGHT, this.Handle);
                isCaptureDeviceSync = activeCaptureDevice.IsSync; //If Device is synkable(ex.WDM) device, true.
                canDirectPreview = activeCaptureDevice.CanDirectPreview;
                // Devices that raise events get DetectImage as their frame handler in addition to
                // the timer.
                if (isCaptureDeviceSync)
                {
                    activeCaptureDevice.OnNewImage += DetectImage;
                }

                toolStripStatusLabelCaptureDevice.Text = activeCaptureDevice.ActiveDeviceName;

                // The name at the chosen index is what goes into the settings; ActiveDeviceName is
                // what the status bar shows.
                captureDeviceName = activeCaptureDevice.DeviceNameList[numberOfActiveCaptureDevice];
                // Saves the chosen device at once, before the rest of setup runs.
                SaveConfig(); // Save selected setting.

                // Passes the loaded trim and interpolation settings to the device;
                // buttonConfig_Click repeats this after settings change.
                activeCaptureDevice.IsUseTrim = isUseTrim;
                activeCaptureDevice.SrcImageInterpolationMode = srcImageInterpolationMode; //000.5.3
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(exc.StackTrace, ResourceARPLA.CaptionError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(1); //Terminate Program
            }      

            // E.g. maxFrameCounter 3 gives 8 frames and the label "x8".
            maxFrameCounterValue = (int)Math.Pow(2, maxFrameCounter);
            labelCompositeFrames.Text = "x" + maxFrameCounterValue.ToString();
            // Setting Value raises ValueChanged, which writes the value back to recordingTime. The
            // count's handler likewise copies initialMaxCounter into currentCounter. A value
            // outside the box's range (10..990 and 1..99) throws.
            numericUpDownSeconds.Value = recordingTime;
            numericUpDownCoount.Value = initialMaxCounter;

            //Show Video Resolutiton and Frame Rate;            
            toolStripStatusLabelStreamProperty.Text = activeCaptureDevice.ImageWidth + "x" + activeCaptureDevice.ImageHeight;
            
            //Vertical Scale
            labelVirticalScale.Text = (HISTOGRAM_HEIGHT << verticalScaleParameter).ToString();

#region ColorChanger
            // Syncs the channel radio buttons with colorShiftValue; checking a button raises its
            // handler, which sets isUseDiffImage to false.
            switch (colorShiftValue)
            {
                case COLOR_SHIFT_BLUE:
                    radioButtonChannelBlue.Checked = true;
                    break;
                case COLOR_SHIFT_GREEN:
                    radioButtonCahnnelGreen.Checked = true;
                    break;
                case COLOR_SHIFT_RED:
                    radioButtonChannelRed.Checked = true;
                    break;
            }
#endregion

            //attribute initialize
            colorMatrix.Matrix00 = 1f;
            colorMatrix.Matrix11 = 1f;
            colorMatrix.Matrix22 = 1f;
            colorMatrix.Matrix33 = transparencyValue;
            colorMatrix.Matrix44 = 1f;

            imgAttribute.SetColorMatrix(colorMatrix);

            // Starts the averaging cycle at its first slot. timerMain was already enabled by
            // InitializeComponent and only now gets the configured interval.
            frameCounter = 1;
            timerMain.Interval = cycleTime;
        }

        /// <summary>
        /// Copies every persisted setting into its field. SaveConfig writes the same set back, so a
        /// new setting has to be added to both.
        /// </summary>
        public void LoadConfig()
        {
            languageString = Settings.Default.LanguageString;
            aviFileNamePrefix = Settings.Default.AviFileNamePrefix;
            aviFileNameSuffix = Settings.Default.AviFileNameSuffix;
            maxFrameCounter = Settings.Default.CompositeFrames;
            cycleTime = Settings.Default.CycleTime;
            aviFilePath = Settings.Default.AviFilePath;
            recordingTime = Settings.Default.RecordingTime;
            //Logging
            logLevel = Settings.Default.LogLevel;
            isLoggingEnable = Settings.Default.IsLoggingEnable;
            isPlaySound = Settings.Default.IsPlaySound;
            soundPath = Settings.Default.SoundPath;
            //Misc
            zoomInterpolationMode = Settings.Default.ZoomInterpolationMode;
            srcImageInterpolationMode = Settings.Default.SrcImageInterpolationMode;
            isUseTrim = Settings.Default.IsUseTrim;
            //Device
            captureDeviceName = Settings.Default.CaptureDeviceName;
            compressorFilterName = Settings.Default.CompressorFilterName;
            isEnableCompressorFilter = Settings.Default.IsEnableCompressor;
            differentialFilterMagParameter = Settings.Default.LaplacianFilterMagParameter;
            differentialFilterMode = Settings.Default.DifferentialFilterMode;
            isCountDownTimer = Settings.Default.IsCountDownTimer;
            isDisplayGrid = Settings.Default.IsDisplayGrid;
            initialMaxCounter = Settings.Default.InitialMaxCount;
            peakRatio = Settings.Default.PeakRatio;
            isFromScreen = Settings.Default.IsFromScreen;
            gridImagePath = Settings.Default.GridImagePath;
            transparencyValue = Settings.Default.TransparancyValue;
        }

        /// <summary>
        /// Writes all the fields to Settings and then saves them to the user config file.
        /// </summary>
        public void SaveConfig()
        {
            Settings.Default.LanguageString = languageString;
            Settings.Default.AviFileNamePrefix = aviFileNamePrefix;
            Settings.Default.AviFileNameSuffix = aviFileNameSuffix;
            Settings.Default.CompositeFrames = maxFrameCounter;
            Settings.Default.CycleTime = cycleTime;
            Settings.Default.AviFilePath = aviFilePath;
            Settings.Default.RecordingTime = recordingTime;
            //Logging
            Settings.Default.IsLoggingEnable = isLoggingEnable;
            Settings.Default.LogLevel = logLevel;
            Settings.Default.IsPlaySound = isPlaySound;
            Settings.Default.SoundPath = soundPath;
            //Misc
            Settings.Default.ZoomInterpolationMode = zoomInterpolationMode;
            Settings.Default.SrcImageInterpolationMode = srcImageInterpolationMode;
            Settings.Default.IsUseTrim = isUseTrim;

            //Device
            Settings.Default.CaptureDeviceName = captureDeviceName;
            Settings.Default.CompressorFilterName = compressorFilterName;
            Settings.Default.IsEnableCompressor = isEnableCompressorFilter;
            Settings.Default.LaplacianFilterMagParameter = differentialFilterMagParameter;
            Settings.Default.DifferentialFilterMode = differentialFilterMode;
            Settings.Default.IsCountDownTimer = isCountDownTimer;
            Settings.Default.IsDisplayGrid = isDisplayGrid;
            Settings.Default.InitialMaxCount = initialMaxCounter;
            Settings.Default.PeakRatio = peakRatio;
            Settings.Default.IsFromScreen = isFromScreen;
            Settings.Default.GridImagePath = gridImagePath;
            Settings.Default.TransparancyValue = transparencyValue;

            Settings.Default.Save();
        }

        /// <summary>
        /// Forwards plugin log requests to the log4net logger by level; a level outside these five
        /// writes nothing.
        /// </summary>
        public void Logging(Loglevel _logLevel, string _message)
        {
            switch (_logLevel)
            {
                case Loglevel.Fatal:
                    logger.Fatal(_message);
                    break;
                case Loglevel.Error:
                    logger.Error(_message);
                    break;
                case Loglevel.Warn:
                    logger.Warn(_message);
                    break;
                case Loglevel.Info:
                    logger.Info(_message);
                    break;
                case Loglevel.Debug:
                    logger.Debug(_message);
                    break;
            }
        }

        /// <summary>
        /// Runs every cycleTime ms, or every 250 ms while recording. While recording it updates the
        /// time label and ends or restarts takes; otherwise it shows the measured tick interval. It
        /// then always calls Imaging.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (captureStatus == CAPTURE_STATUS_MOVIE_CAPTURING)
            {
                long recordingMsec = recordingStopwatch.ElapsedMilliseconds;
                if (isCountDownTimer)
                {
                    // Remaining time plus one second, in whole seconds, e.g. a 30000 ms limit with
                    // 12300 ms elapsed gives (1000+30000-12300)/1000 = 18.
                    labelTime.Text = ((1000 + timerLimitmsec - recordingMsec) / 1000).ToString();
                }
                else
                {
                    labelTime.Text = (recordingMsec / 1000).ToString(); //秒単位
                }

                //Continue multiple-exposure capture
                if (recordingStopwatch.ElapsedMilliseconds > timerLimitmsec)
                {
                    if (isLoggingEnable) logger.Info("Stopping Recording for set time comes.");
                    // Paints the last time value before the blocking stop and restart below.
                    labelTime.Refresh();
                    recordingStopwatch.Stop();
                    recordingStopwatch.Reset();
                    // currentCounter counts the takes still to make, this one included; with 3
                    // takes it goes 3, 2, 1, and the series ends when it reaches 0.
                    currentCounter--;
                    if (currentCounter > 0)
                    {
                        //Show Counter
                        numericUpDownCoount.Value = currentCounter;

                        // Each take closes its file and starts a new one; StartRecording gives the
                        // new file a fresh timestamped name.
                        StopRecording();
                        System.Threading.Thread.Sleep(200);
                        StartRecording();
                    }
                    else 
                    {
                        if(isPlaySound) playMySound(WAVE_FILE_EXPOSURE_FINISHED);
                        StopRecording();
                        // Restores the take count for the next series. StopRecording has already
                        // left the recording status, so the handler accepts this value.
                        currentCounter = initialMaxCounter;
                        numericUpDownCoount.Value = initialMaxCounter;
                    }
                }
            }
            else
            {
                // Milliseconds since the previous tick, which shows the real processing cycle.
                labelIntervalTime.Text = sw.ElapsedMilliseconds.ToString();
                sw.Reset();
                sw.Start();
            }

            //Display Current time
            toolStripStatusLabelCurrentTime.Text = DateTime.Now.ToString();

            // Imaging captures and processes frames only once isCameraEnable is set.
            Imaging(); //Here is main job to do.
        }

        /// <summary>
        /// Handler for the device's OnNewImage event. Invoke runs Imaging on the UI thread and
        /// waits for it, because Imaging uses controls and shared buffers.
        /// </summary>
        private void DetectImage(object sender, EventArgs e)
        {
            
            if (isLoggingEnable) logger.Debug("Start imaging");
            //This happens when display cycle and camera cycle are different.
            this.Invoke(new ImagingDelegate(Imaging));
        }

        //Here is main job to caluclate images.
        private void Imaging()
        {
            // Imaging captures one frame and, in preview, averages it and builds the histogram,
            // peak values and optional edge overlay, then shows the result. minBrightness is 0, so
            // only pixels whose average is 0 are forced to black, even in color map mode. The
            // cycle ends when frameCounter equals maxFrameCounterValue.
            int minBrightness = 0;
            //Bool before first Imaging(), Bool when frameCounter resets.
            bool IsUpdatingStreamEachFrames = (frameCounter == maxFrameCounterValue);

            // Without a running camera nothing is captured, but the frame counter below still
            // advances and wraps.
            if (isCameraEnable)
            {
                int frameBrightness = 0;
                int frameContrast = 0;

                //Original Image
                Bitmap tmpMovingBmp = activeCaptureDevice.Capture(IsUpdatingStreamEachFrames);
                

                //To cut off the peripherry of image
                Bitmap currentBmp;
                // When zoomed, the zoomWidth x zoomHeight region around the zoom centre is scaled
                // up into a new 640x480 bitmap, e.g. at x2 with centre (320,240) the source
                // rectangle is (160,120,320,240).
                if (zoomMode != ZOOMx1)
                {
                    currentBmp = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT);
                    Rectangle bmpRectangle = new Rectangle(0, 0, IMAGE_WIDTH, IMAGE_HEIGHT);
                    Graphics zoomGraphics = Graphics.FromImage(currentBmp);
                    zoomGraphics.InterpolationMode = zoomInterpolationMode;
                    zoomGraphics.DrawImage(tmpMovingBmp, bmpRectangle, zoomXPosition - (zoomWidth >> 1), zoomYPosition - (zoomHeight >> 1), zoomWidth, zoomHeight, GraphicsUnit.Pixel);
                    zoomGraphics.Dispose();
                }
                else
                {
                    currentBmp = tmpMovingBmp;
                }

                // Four bytes per pixel, row by row: blue at offset 0, green at 1, red at 2 and
                // alpha at 3, as the channel constants and the writes below use them.
                byte[] byteArray = VideoCapture.BitmapToByteArray(currentBmp);
                
                int imageWidth = currentBmp.Width;
                int imageHeight = currentBmp.Height;

                // Both bitmaps are released once their bytes and size have been taken.
                currentBmp.Dispose();
                tmpMovingBmp.Dispose();

                // Full processing runs only in preview; during recording the frame is shown as
                // captured.
                if (captureStatus == CAPTURE_STATUS_STILL_CAPTURING)
                {
                    int offsetBrightness = 0;
                    double ratioBrightness = 1.0;

                    // Histogram counts, built fresh for each frame.
                    int[] tmpHistRArray = new int[HISTOGRAM_WIDTH];

                    int pixelContrast_BxG = 0;
                    int pixelContrast_BxR = 0;
                    int pixelContrast_BxO = 0;
                    int pixelContrast_GxO = 0;

                    //Init for AutoContrast Parameter
                    if (isAutoContrast)
                    {
                        // Scans the chosen channel of the raw frame for its range, e.g. 40..200
                        // gives offset 40 and ratio 255/160 = 1.59375. A flat frame keeps ratio 1
                        // so that nothing is divided by zero.
                        int vMax = 0;
                        int vMin = MAX_BRIGHTNESS;

                        for (long i = byteArray.Length - 4; i >= 0; i -= 4)
                        {
                            if (byteArray[i + colorShiftValue] > vMax)
                            {
                                vMax = byteArray[i + colorShiftValue];
                            }
                            if (byteArray[i + colorShiftValue] < vMin)
                            {
                                vMin = byteArray[i + colorShiftValue];
                            }
                        }
                        offsetBrightness = vMin;
                        if (vMax > vMin)
                        {
                            ratioBrightness = (double)MAX_BRIGHTNESS / (vMax - vMin);
                        }
                        else
                        {
                            ratioBrightness = 1.0;
                        }
                    }

                    if (isUseDiffImage)
                    {
                        // Red-minus-blue mode writes into the red byte and analyses that channel:
                        // red/2 - blue/2 + 128, e.g. red 200 and blue 100 give 178. Halving keeps
                        // the result within 1..255. A pixel whose red is 0 keeps 0.
                        colorShiftValue = COLOR_SHIFT_RED;
                        for (long i = byteArray.Length - 4; i >= 0; i -= 4)
                        {
                            if (byteArray[(i + COLOR_SHIFT_RED)] != 0)
                            {
                                byteArray[(i + COLOR_SHIFT_RED)] = (byte)(byteArray[(i + COLOR_SHIFT_RED)] / 2 - byteArray[i] / 2 + 128);
                            }
                        }
                    }

                    // Offset of this frame's history slot, e.g. frameCounter 3 gives 3*307200.
                    long tmpFrameMatrix = imageMatrixSize * frameCounter;

                    // Set when any pixel has a channel at 255; it is checked on the raw bytes
                    // before they are overwritten.
                    isSaturated = false;
                    //Check to the end of image.
                    for (int i = 0; i < IMAGE_HEIGHT; i++)
                    {
                        long xMatrix = i * IMAGE_WIDTH;
                        for (int j = 0; j < IMAGE_WIDTH; j++)
                        {
                            // Byte index of the pixel's blue byte; xyMatrixGray is the plain pixel
                            // index.
                            long xyMatrix = (xMatrix + j) << 2;

                            long xyMatrixGray = xyMatrix >> 2;
                            //addition and subtraction
                            rgbMovingAverageArray[xyMatrixGray] += ((byteArray[(xyMatrix + colorShiftValue)] << 8) - rgbMovingAverageArray[xyMatrixGray + tmpFrameMatrix]) >> maxFrameCounter;
                            // Together with the line above, keeps a running mean over the last
                            // 2^maxFrameCounter frames. The average gains (new frame - frame in
                            // this slot) / N, then the slot stores the new frame. E.g. with N=4
                            // and a pixel that jumps from 0 to 100, each frame adds 25600>>2 =
                            // 6400, so after four frames the average is 25600, which is 100 after
                            // >> 8. The 8 fractional bits keep small steps from being lost in the
                            // shift.
                            rgbMovingAverageArray[xyMatrixGray + tmpFrameMatrix] = (byteArray[(xyMatrix + colorShiftValue)]) << 8;
                            //Check whether saturated
                            if (byteArray[xyMatrix] == MAX_BRIGHTNESS || byteArray[(xyMatrix + 1)] == MAX_BRIGHTNESS || byteArray[(xyMatrix + 2)] == MAX_BRIGHTNESS)
                            {
                                isSaturated = true;
                            }

                            // Integer brightness 0..255 of the averaged pixel.
                            long grayAverageBrightness = rgbMovingAverageArray[xyMatrixGray] >> 8;

                            //if statement for LaplacianThreshold
                            if (grayAverageBrightness - minBrightness > 0)
                             {
                                if (isAutoContrast)
                                {
                                    // Stretches the value, e.g. offset 40 and ratio 1.59375 turn
                                    // 120 into 127; the result is clamped to 0..255.
                                    grayAverageBrightness = (long)((grayAverageBrightness - offsetBrightness) * ratioBrightness);
                                    if (grayAverageBrightness < 0) grayAverageBrightness = 0;
                                    if (grayAverageBrightness > MAX_BRIGHTNESS) grayAverageBrightness = MAX_BRIGHTNESS;
                                }

                                if (isColorMap)
                                {
                                    // brightness >> 4 picks one of the 16 map entries, e.g. 200
                                    // picks entry 12.
                                    byteArray[xyMatrix] = colorMappingBlueArray[grayAverageBrightness >> 4];
                                    byteArray[(xyMatrix + 1)] = colorMappingGreenArray[grayAverageBrightness >> 4];
                                    byteArray[(xyMatrix + 2)] = colorMappingRedArray[grayAverageBrightness >> 4];
                                }
                                else
                                {
                                    // Writes the average back as gray, so all three channels hold
                                    // the processed value that later steps read from the blue
                                    // byte.
                                    byteArray[xyMatrix] = (byte)grayAverageBrightness;
                                    byteArray[(xyMatrix + 1)] = (byte)grayAverageBrightness;
                                    byteArray[(xyMatrix + 2)] = (byte)grayAverageBrightness;
                                }
                                // Tracks the frame's brightest processed pixel for maxBrightness.
                                if (frameBrightness < grayAverageBrightness)
                                {
                                    frameBrightness = (int)grayAverageBrightness;
                                }
                            }
                            else
                            {
                                byteArray[xyMatrix] = 0;
                                byteArray[(xyMatrix + 1)] = 0;
                                byteArray[(xyMatrix + 2)] = 0;
                            }

                            // Skips the first row and column, which have no left or upper
                            // neighbour. It compares the processed blue byte of this pixel with
                            // its left, upper and upper-left neighbours, and also compares left
                            // with upper.
                            if (!isColorMap && i != 0 && j != 0)
                            {

                                pixelContrast_BxG = Math.Abs(byteArray[xyMatrix] - byteArray[xyMatrix - (1 << 2)]);
                                pixelContrast_BxR = Math.Abs(byteArray[xyMatrix] - byteArray[xyMatrix - IMAGE_WIDTH * 4]);
                                pixelContrast_BxO = Math.Abs(byteArray[xyMatrix] - byteArray[xyMatrix - IMAGE_WIDTH * 4 - (1 << 2)]);
                                pixelContrast_GxO = Math.Abs(byteArray[xyMatrix - (1 << 2)] - byteArray[xyMatrix - IMAGE_WIDTH * 4]);

                                // frameContrast keeps the largest of these differences in the
                                // frame.
                                frameContrast = Math.Max(frameContrast, pixelContrast_BxG);
                                frameContrast = Math.Max(frameContrast, pixelContrast_BxR);
                                frameContrast = Math.Max(frameContrast, pixelContrast_BxO);
                                frameContrast = Math.Max(frameContrast, pixelContrast_GxO);
                            }
                            // Brightness mode counts each pixel once. Contrast mode counts the
                            // pixel's four differences, each halved into a bin from 0 to 127.
                            if (isHistogramBrightness)
                            {
                                tmpHistRArray[grayAverageBrightness >> 1]++;
                            }
                            else
                            {
                                tmpHistRArray[pixelContrast_BxG >> 1]++;
                                tmpHistRArray[pixelContrast_BxR >> 1]++;
                                tmpHistRArray[pixelContrast_BxO >> 1]++;
                                tmpHistRArray[pixelContrast_GxO >> 1]++;
                            }
                        }
                    }
                    //Choice Histgram Color
                    int rgb;
                    // Chooses the pen in this order: auto contrast, then difference mode, then the
                    // channel's own color for brightness, otherwise the contrast color.
                    if (isAutoContrast)
                    {
                        rgb = PEN_COLOR_AUTOCONTRAST;
                    }
                    else
                    {
                        if (isUseDiffImage)
                        {
                            rgb = PEN_COLOR_DIFF_RED_BLUE;
                        }
                        else
                        {
                            if (isHistogramBrightness)
                            {
                                rgb = colorShiftValue;
                            }
                            else
                            {
                                rgb = PEN_COLOR_BRIGHTNESS_DIFF;
                            }
                        }
                    }

                    // Replaces the histogram image and frees the old one, so a new bitmap per
                    // frame does not pile up.
                    Image oldHistogram = pictureBoxHistgramR.Image;
                    pictureBoxHistgramR.Image = new Bitmap(HISTOGRAM_WIDTH, HISTOGRAM_HEIGHT);
                    if (oldHistogram != null) oldHistogram.Dispose();
                    Graphics gHistogramR = Graphics.FromImage(pictureBoxHistgramR.Image);
                    for (int i = 0; i < HISTOGRAM_WIDTH; i++)
                    {
                        if (tmpHistRArray[i] != 0)
                        {
                            // Bars grow up from the bottom row, e.g. 3200 counts at scale 5 give
                            // 100 and reach the top; larger counts are clipped.
                            gHistogramR.DrawLine(penArray[rgb], i, 99, i, 98 - (tmpHistRArray[i] >> verticalScaleParameter));
                        }
                    }
                    
                    //Draw Histgram's side frame
                    gHistogramR.DrawLine(penHistogramFrame, 31, 0, 31, 98);
                    // Together with the line above, marks bins 31, 63 and 95, splitting the
                    // histogram into four bands of 64 brightness values.
                    gHistogramR.DrawLine(penHistogramFrame, 63, 0, 63, 98);
                    gHistogramR.DrawLine(penHistogramFrame, 95, 0, 95, 98);
                    gHistogramR.Dispose();

                    // Keeps the highest value over the averaging cycle; it is shown and cleared
                    // when the cycle ends.
                    if (frameBrightness > maxBrightness)
                    {
                        maxBrightness = frameBrightness;
                    }

                    if (frameContrast > maxContrast)
                    {
                        maxContrast = frameContrast;
                    }

                    //Use Differential Filter
                    if (isUseDifferentialFilter)
                    {
                        // Edge mode runs dfc over each 3x3 neighbourhood of blue bytes, skipping
                        // the one-pixel border. It builds a new frame in which pixels at or above
                        // peakRatio percent of holdMaxContrast are painted red or orange, and all
                        // other pixels are copied.
                        int differentialFilterMax = 0;
                        // Border pixels are never written, so they stay zero: transparent black.
                        byte[] tmpDifferentialByteArray = new byte[byteArray.Length];
                        for (int u = 1; u < IMAGE_HEIGHT - 1; u++)
                        {
                            long xMatrix = u * IMAGE_WIDTH;
                            for (int i = 1; i < IMAGE_WIDTH - 1; i++)
                            {
                                long xyMatrix = (xMatrix + i) << 2;
                                // The neighbours are passed row by row, with c5 as the centre
                                // pixel.
                                int tmpv = dfc.calcValue(byteArray[xyMatrix - (IMAGE_WIDTH << 2) - (1 << 2)], byteArray[xyMatrix - (IMAGE_WIDTH << 2)], byteArray[xyMatrix - (IMAGE_WIDTH << 2) + (1 << 2)], byteArray[xyMatrix - (1 << 2)], byteArray[xyMatrix], byteArray[xyMatrix + (1 << 2)], byteArray[xyMatrix + (IMAGE_WIDTH << 2) - (1 << 2)], byteArray[xyMatrix + (IMAGE_WIDTH << 2)], byteArray[xyMatrix + (IMAGE_WIDTH << 2) + (1 << 2)]);

                                if (tmpv > differentialFilterMax)
                                {
                                    differentialFilterMax = tmpv;
                                }

                                #region AutoPeak
                                // Both thresholds use integer math, e.g. holdMaxContrast 200 and
                                // peakRatio 80 give 160 for orange and 200*90/100 = 180 for red.
                                if (tmpv >= holdMaxContrast * peakRatio / 100)
                                {
                                    if (tmpv >= holdMaxContrast * ((100 + peakRatio) / 2) / 100)
                                    {
                                        tmpDifferentialByteArray[xyMatrix] = 0; //blue
                                        tmpDifferentialByteArray[(xyMatrix + 1)] = 0;
                                        tmpDifferentialByteArray[(xyMatrix + 2)] = MAX_BRIGHTNESS; //red
                                        tmpDifferentialByteArray[(xyMatrix + 3)] = ALPHA_CHANNEL_NON_TRANSPARENT;
                                    }
                                    else
                                    {
                                        tmpDifferentialByteArray[xyMatrix] = 0;
                                        // Red 255 with green 128 gives orange for the lower band.
                                        tmpDifferentialByteArray[(xyMatrix + 1)] = 128;//green
                                        tmpDifferentialByteArray[(xyMatrix + 2)] = MAX_BRIGHTNESS;
                                        tmpDifferentialByteArray[(xyMatrix + 3)] = ALPHA_CHANNEL_NON_TRANSPARENT;
                                    }
                                }
                                else //arpla original.raw image
                                {
                                    tmpDifferentialByteArray[xyMatrix] = byteArray[xyMatrix];
                                    tmpDifferentialByteArray[(xyMatrix + 1)] = byteArray[(xyMatrix + 1)];
                                    tmpDifferentialByteArray[(xyMatrix + 2)] = byteArray[(xyMatrix + 2)];
                                    tmpDifferentialByteArray[(xyMatrix + 3)] = byteArray[(xyMatrix + 3)];
                                }
                                #endregion
                            }
                        }
                        // The filtered frame replaces the processed one for display.
                        byteArray = tmpDifferentialByteArray;

                        //Maximum Value Holder 
                        if (differentialFilterMax > holdMaxContrast) //000.5.3
                        {
                            holdMaxContrast = differentialFilterMax;
                        }
                    }
                }
                #region Displaying Grid
                // Kept so that the image it replaces can be disposed after the new one is set.
                Image oldImage = pictureBoxMain.Image;
                //Display Grid
                if (isDisplayGrid)
                {
                    // Grid mode draws targetBmp over the frame, scaled to the picture box size,
                    // with its alpha multiplied through the color matrix.
                    Bitmap movingBmp = VideoCapture.ByteArrayToBitmap(byteArray, imageWidth, imageHeight);
                    Graphics g = Graphics.FromImage(movingBmp);

                    // In screen mode a new screen capture replaces the grid image each frame, with
                    // black made transparent; the previous capture is disposed first.
                    if (isFromScreen)
                    {
                        targetBmp.Dispose();
                        targetBmp = screenImage.Capture(false);
                        targetBmp.MakeTransparent(Color.Black);
                    }

                    g.DrawImage(targetBmp, new Rectangle(new Point(0, 0), pictureBoxMain.Size), 0, 0,
                                targetBmp.Width, targetBmp.Height,
                                GraphicsUnit.Pixel, imgAttribute);

                    pictureBoxMain.Image = movingBmp;
                    g.Dispose();
                }
                else
                {
                    pictureBoxMain.Image = VideoCapture.ByteArrayToBitmap(byteArray, imageWidth, imageHeight);
                }
                oldImage.Dispose();

                #endregion
            }

            //Reset framecounter
            if (IsUpdatingStreamEachFrames)
            {
                // At the end of a cycle the slot count restarts, the cycle's peak values are shown
                // and then cleared for the next cycle, and saturation turns the label red.
                frameCounter = 1;
                labelMaxBrightnessValue.Text = maxBrightness.ToString();
                if (isSaturated)
                {
                    labelMaxBrightnessValue.BackColor = Color.Red;
                    labelMaxBrightnessValue.ForeColor = Color.Black;
                }
                else
                {
                    labelMaxBrightnessValue.BackColor = SystemColors.Control;
                    labelMaxBrightnessValue.ForeColor = SystemColors.ControlText;
                }

                // Contrast is not shown in color map mode, where the label holds "-".
                if (!isColorMap) labelMaxContrastValue.Text = maxContrast.ToString();

                //Reset maxBrightness and maxContrast
                maxBrightness = 0;
                maxContrast = 0;
            }
            else
            {
                // E.g. with 4 frames the counter runs 1, 2, 3, 4, and the cycle ends on 4.
                frameCounter++;
            }
        }

        /// <summary>
        /// Clears the running averages and all history slots. This is needed when the frame count
        /// changes, because stale slot values would otherwise be subtracted from the average.
        /// </summary>
        private void RefreshRgbMovingAverageArray()
        {
            for (int i = 0; i < imageMatrixSize * (MAX_MOVING_AVERAGE_FRAMES + 1); i++)
            {
                rgbMovingAverageArray[i] = 0;
            }
        }

        /// <summary>
        /// Clears rgbArray, which holds four ints per pixel.
        /// </summary>
        private void RefreshRgbArray()
        {
            for (int i = 0; i < imageMatrixSize * 4; i++)
            {
                rgbArray[i] = 0;
            }
        }

        //Grid Parameters
        private void LoadGridImage()
        {
            // Falls back to gridimage.png in the executable folder when no path is set or the file
            // is missing; the fallback path is also stored in gridImagePath.
            if (gridImagePath == "" || !File.Exists(gridImagePath)) gridImagePath = Path.Combine(ARPLAPathName, DEFAULT_GRID_FILE_NAME);

            try
            {
                // Copies the image and disposes the file bitmap, so the file is released.
                Bitmap fileBmp = new Bitmap(gridImagePath);
                targetBmp = new Bitmap(fileBmp); //32bpp ARGB, so that MakeTransparent works on any picture format
                fileBmp.Dispose();
            }
            catch
            {
                // A missing or unreadable file gives an empty 640x480 overlay.
                targetBmp = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT);
            }
            targetBmp.MakeTransparent(Color.Black);
        }

        /// <summary>
        /// Maps a level from 0 to 5 to a threshold for the appender named LogFileAppender, e.g. 3
        /// logs Info and above. Level 0 keeps the Error threshold but turns isLoggingEnable off.
        /// Other values and other appenders are left unchanged.
        /// </summary>
        private void ChangeLogLevel(int logLevel)
        {
            Level[] arrayLogLevel =
                {
                Level.Error, // This ARPLA will no logging.
                Level.Error, // Normal level. Recording failure will be logged.
                Level.Warn, // Logging Warnning also.
                Level.Info, // Start, Stop Recording and Video Setting will be logged.
                Level.Debug, // Everything will be logged to debug technical problem. Master only.
				Level.All, //Everything will be logged to debug technical problem. Master only.
				};

            foreach (IAppender appender in logger.Logger.Repository.GetAppenders())
            {
                if (appender.Name == "LogFileAppender" && logLevel >= 0 && logLevel < 6)
                {
                    // The appender with this name has to be a RollingFileAppender, or the cast
                    // throws.
                    RollingFileAppender rollingFileAppender = (RollingFileAppender)appender; //Convert from IAppender to RollingFileAppender
                    rollingFileAppender.Threshold = arrayLogLevel[logLevel];
                    if (logLevel == 0)
                    {
                        isLoggingEnable = false;
                    }
                    else
                    {
                        isLoggingEnable = true;
                    }
                    if (isLoggingEnable)
                    {
                        logger.Info("Log Level threshold is set to " + arrayLogLevel[logLevel].ToString());
                    }
                }
            }
        }

        // Play Music
        private static void playMySound(string wavFileName)
        {
            // Plays sounds\soundPath\file under the executable folder without waiting for it to
            // finish; a missing file or a playback error is only logged.
            try
            {
                string tmp = ARPLAPathName + @"\sounds\" + soundPath + @"\" + wavFileName;
                if (File.Exists(tmp))
                {
                    System.Media.SoundPlayer soundPlayer = new System.Media.SoundPlayer(tmp);
                    soundPlayer.Play();
                }
                else if (isLoggingEnable)
                {
                    logger.Warn(wavFileName + " does not exist.");
                }
            }
            catch (Exception exc)
            {
                if (isLoggingEnable)
                {
                    logger.Error(exc.Message);
                    logger.Error(exc.StackTrace);
                }
            }
        }

        #region buttonEvent

        /// <summary>
        /// Toggles between idle and preview. Starting rebuilds the edge filter from
        /// differentialFilterMode, starts the device and stopwatch, and shows either the processed
        /// picture or the device's raw preview panel. Stopping pauses briefly, stops the device and
        /// blanks the images.
        /// </summary>
        private void buttonCameraStart_Click(object sender, EventArgs e)
        {
            if (captureStatus == CAPTURE_STATUS_IDLE)
            {
                // The button stays disabled until the switch is complete.
                buttonCameraStart.Enabled = false;
                pictureBoxMain.Visible = true;
                previewPanel.Visible = false;

                if (isLoggingEnable) logger.Info("Entering Preview mode.");

                #region differentialFilter
                switch (differentialFilterMode)
                {
                    case DIFFERENTIAL_FILTER_SOBEL:
                        dfc = new DifferentialFilterSobel();
                        break;
                    case DIFFERENTIAL_FILTER_PREWITT:
                        dfc = new DifferentialFilterPrewitt();
                        break;
                    case DIFFERENTIAL_FILTER_LAPLACIAN:
                        dfc = new DifferentialFilterLaplacian();
                        break;
                    case DIFFERENTIAL_FILTER_NEIGHBORDIFF:
                        dfc = new DifferentialFilterNeighborDiff();
                        break;
                }
                #endregion

                // The device is started before isCameraEnable lets Imaging capture from it.
                activeCaptureDevice.Start();
                sw.Start();

                isCameraEnable = true;
                buttonCameraStart.Text = ResourceARPLA.TextButtonStopCamera;
                buttonMovieCapture.Enabled = true;
                captureStatus = CAPTURE_STATUS_STILL_CAPTURING;
                labelStatus.Text = ResourceARPLA.TextStatusPreview;
                labelStatus.BackColor = Color.Aqua;
                buttonCameraStart.Enabled = true;

                //Display stream property
                double frames = 10000000.0 / activeCaptureDevice.AvgTimePerFrame;
                // Together with the line above: AvgTimePerFrame counts 100-nanosecond units, so
                // 10,000,000 divided by it is frames per second, e.g. 333333 gives "30.00" with
                // the F format's two decimals.
                string streamProperty = frames.ToString("F");
                toolStripStatusLabelStreamProperty.Text = (activeCaptureDevice.ImageWidth + "x" + activeCaptureDevice.ImageHeight + " " + streamProperty + "fps");

                if (radioButtonRawImage.Checked)
                {
                    pictureBoxMain.Visible = false;
                    previewPanel.Visible = true;
                }
                else
                {
                    pictureBoxMain.Visible = true;
                    previewPanel.Visible = false;
                }

                // Each preview session starts with a fresh edge maximum.
                holdMaxContrast = 1; //000.5.3
            }
            else //case Cameara is capturing
            {
                buttonCameraStart.Enabled = false;
                sw.Stop();
                sw.Reset();
                // Cleared first, so ticks stop capturing before the device is stopped.
                isCameraEnable = false;

                if (isLoggingEnable) logger.Info("Entering Idle mode.");
                      
                System.Threading.Thread.Sleep(200);
                activeCaptureDevice.Stop();

                buttonCameraStart.Text = ResourceARPLA.TextButtonStartCamera;
                buttonMovieCapture.Enabled = false;
                captureStatus = CAPTURE_STATUS_IDLE;
                labelStatus.Text = ResourceARPLA.TextStatusIdle;
                labelStatus.BackColor = Color.LightGray;

                // Blank images replace the last frame and histogram.
                pictureBoxMain.Image = new Bitmap(IMAGE_WIDTH, IMAGE_HEIGHT);
                pictureBoxHistgramR.Image = new Bitmap(HISTOGRAM_WIDTH, HISTOGRAM_HEIGHT);

                buttonCameraStart.Enabled = true;
            }
        }

        //Recording or Stop Recording
        private void buttonMovieCapture_Click(object sender, EventArgs e)
        {
            // In preview the button starts a series of takes; otherwise it stops the series and
            // resets the take count shown.
            if (captureStatus == CAPTURE_STATUS_STILL_CAPTURING)
            {
                StartRecording();
            }
            else
            {
                //Stop
                StopRecording();
                numericUpDownCoount.Value = initialMaxCounter;
            }
        }

        //Start Recording
        private void StartRecording()
        {
            // Switches from preview to AVI capture. It locks the controls that would change the
            // device or timing, sets the take length and the 250 ms display tick, stops the
            // preview and names the file, then starts capture and the stopwatch.
            buttonMovieCapture.Enabled = false;
            buttonStreamProperty.Enabled = false;
            timerMain.Interval = INTERVAL_TIME_WHILE_RECORDING;

            // E.g. 30 in the seconds box gives 30000 ms.
            timerLimitmsec = 1000 * (int)numericUpDownSeconds.Value;
            recordingStopwatch.Reset();
            sw.Stop();
            labelIntervalTime.Text = "0000";

            buttonCameraStart.Enabled = false;
            buttonConfig.Enabled = false;
            buttonCameraConfig.Enabled = false;
            numericUpDownSeconds.Enabled = false;
            numericUpDownCoount.Enabled = false;
            // Leaves raw-image mode, whose handler changes which surface is visible; previewPanel
            // is made visible again below for recording.
            radioButtonRawImage.Checked = false;
            
            pictureBoxHistgramR.Image = new Bitmap(HISTOGRAM_WIDTH, HISTOGRAM_HEIGHT);

            // The preview is stopped before movie capture starts on the same device.
            activeCaptureDevice.Stop();
            System.Threading.Thread.Sleep(200);

            int compensateTime = 0;

            // E.g. for 30 s, start mode stamps the current time, finish mode 30 s later and middle
            // mode 15 s later.
            switch (aviFileNameSuffix)
            {
                case FILENAME_SUFFIX_START_TIME:
                    compensateTime = 0;
                    break;
                case FILENAME_SUFFIX_FINISH_TIME:
                    compensateTime = (int)numericUpDownSeconds.Value;
                    break;
                case FILENAME_SUFFIX_INTERMEDIATE_TIME:
                    compensateTime = (int)numericUpDownSeconds.Value / 2;
                    break;
            }

            // The name is path + prefix + yyyyMMddHHmmss + ".avi", e.g. prefix P gives P followed
            // by 14 digits. aviFilePath is joined as it is, so it needs its trailing separator.
            dt = DateTime.Now.AddSeconds(compensateTime); //Adjust registering time. When "avi_file_name_suffix==0" not effected cause avi_file_time_additional is 0.
            //Auto Filename             
            filePathName = aviFilePath + aviFileNamePrefix + dt.ToString("yyyyMMddHHmmss") + ".avi";

            if (isLoggingEnable)
            {
                string tmpString = toolStripStatusLabelCompressor.Text;

                logger.Info("Starting Recording.");
                logger.Info("Camera: " + toolStripStatusLabelCaptureDevice.Text);
                logger.Info("Resolution and FrameRate: " + toolStripStatusLabelStreamProperty.Text);
                // Strips the "| " and " |" framing, e.g. "| No Compressor |" is logged as "No
                // Compressor".
                logger.Info("Compressor: " + tmpString.Substring(2, tmpString.Length - 4));
                logger.Info("FileName: " + filePathName);
            }

            // During recording the device's own preview panel is shown; Imaging does not process
            // frames in this status.
            pictureBoxMain.Visible = false;
            previewPanel.Visible = true;
            activeCaptureDevice.StartMovieCapture(filePathName);
            recordingStopwatch.Start();
            buttonMovieCapture.Text = ResourceARPLA.TextButtonStopRec;
            // Set only after capture has started; from here the tick handler runs its recording
            // checks.
            captureStatus = CAPTURE_STATUS_MOVIE_CAPTURING;
            labelStatus.Text = ResourceARPLA.TextStatusRecording;
            labelStatus.BackColor = Color.Red;
            buttonMovieCapture.Enabled = true;
        }

        /// <summary>
        /// Ends AVI capture and returns to preview: restores the normal timer interval, restarts
        /// the device, re-enables the controls and restarts the tick stopwatch. It serves both a
        /// manual stop and the gap between takes.
        /// </summary>
        private void StopRecording()
        {
            buttonMovieCapture.Enabled = false;
            recordingStopwatch.Stop();
            activeCaptureDevice.StopMovieCapture();
            timerMain.Interval = cycleTime;

            // With preview status back, Imaging processes frames again and the take count box
            // accepts changes.
            captureStatus = CAPTURE_STATUS_STILL_CAPTURING;
            labelStatus.Text = ResourceARPLA.TextStatusPreview;
            labelStatus.BackColor = Color.Aqua;

            pictureBoxMain.Visible = true;
            previewPanel.Visible = false;

            System.Threading.Thread.Sleep(200);
            if (isLoggingEnable) logger.Info("Stopping Recording.");
            activeCaptureDevice.Start();
            
            isCameraEnable = true;

            buttonMovieCapture.Text = ResourceARPLA.TextButtonStartRec;

            buttonCameraStart.Enabled = true;
            buttonConfig.Enabled = true;
            buttonCameraConfig.Enabled = true;
            numericUpDownSeconds.Enabled = true;
            numericUpDownCoount.Enabled = true;

            sw.Reset();
            sw.Start();

            buttonMovieCapture.Enabled = true;
            buttonStreamProperty.Enabled = true;
        }

        /// <summary>
        /// Opens the device's own property dialog, owned by this window.
        /// </summary>
        private void buttonCameraConfig_Click(object sender, EventArgs e)
        {
            activeCaptureDevice.ShowProperty(this.Handle);
        }

        //Configure windows
        private void buttonConfig_Click(object sender, EventArgs e)
        {
            // Stops the timer while the modal settings dialog is open. Afterwards it applies
            // everything the dialog may have changed: device trim and interpolation, edge filter,
            // log level, averaging length, interval, grid image and transparency. Then it saves
            // them.
            timerMain.Stop();

            holdMaxContrast = 1; //000.5.3

            System.Threading.Thread.Sleep(100);

            FormConfig frmConfig = new FormConfig(this);
            frmConfig.ShowDialog();

            activeCaptureDevice.IsUseTrim = isUseTrim; //000.5.3
            activeCaptureDevice.SrcImageInterpolationMode = srcImageInterpolationMode;

            #region differentialFilter
            switch (differentialFilterMode)
            {
                case DIFFERENTIAL_FILTER_SOBEL:
                    dfc = new DifferentialFilterSobel();
                    break;
                case DIFFERENTIAL_FILTER_PREWITT:
                    dfc = new DifferentialFilterPrewitt();
                    break;
                case DIFFERENTIAL_FILTER_LAPLACIAN:
                    dfc = new DifferentialFilterLaplacian();
                    break;
                case DIFFERENTIAL_FILTER_NEIGHBORDIFF:
                    dfc = new DifferentialFilterNeighborDiff();
                    break;
            }
            #endregion

            timerMain.Start();
            
            ChangeLogLevel(logLevel);
            // The frame count may have changed, so the history slots are cleared and the cycle
            // restarts at slot 1 below.
            maxFrameCounterValue = (int)Math.Pow(2, maxFrameCounter);
            timerMain.Interval = cycleTime;
            labelCompositeFrames.Text = "x" + maxFrameCounterValue.ToString();
            RefreshRgbMovingAverageArray();
            frameCounter = 1;

            LoadGridImage(); //Reset target image //000.5.3

            #region transparency
            //Change transparency
            colorMatrix.Matrix33 = transparencyValue;
            imgAttribute.SetColorMatrix(colorMatrix);
            #endregion

            SaveConfig();
        }

        #endregion

        private void numericUpDownSeconds_ValueChanged(object sender, EventArgs e)
        {
            // Keeps recordingTime equal to the box, so SaveConfig stores the last value.
            recordingTime = (int)numericUpDownSeconds.Value;
        }

        private void FormARPLA_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks for confirmation. Yes saves the settings and lets the form close; No cancels
            // the close.
            if (MessageBox.Show(ResourceARPLA.MsgExitARPLA, ResourceARPLA.CaptionConfirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveConfig();
                if (isLoggingEnable) logger.Info("Terminating ARPLA.");
            }
            else
            {
                e.Cancel = true;
            }
        }

        #region colorswitch
        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being set, so
        /// each handler changes colorShiftValue only when its own button is checked.
        /// </summary>
        private void radioButtonChannelRed_CheckedChanged(object sender, EventArgs e)
        {
            isUseDiffImage = false;
            if (radioButtonChannelRed.Checked)
            {
                colorShiftValue = COLOR_SHIFT_RED;
            }
        }

        private void radioButtonCahnnelGreen_CheckedChanged(object sender, EventArgs e)
        {
            isUseDiffImage = false;
            if (radioButtonCahnnelGreen.Checked)
            {
                colorShiftValue = COLOR_SHIFT_GREEN;
            }
        }

        private void radioButtonChannelBlue_CheckedChanged(object sender, EventArgs e)
        {
            isUseDiffImage = false;
            if (radioButtonChannelBlue.Checked)
            {
                colorShiftValue = COLOR_SHIFT_BLUE;
            }
        }

        /// <summary>
        /// Difference mode always analyses the red byte, where Imaging writes red/2 - blue/2 + 128.
        /// </summary>
        private void radioButtonColorChannelDiffRB_CheckedChanged(object sender, EventArgs e)
        {
            isUseDiffImage = true;
            colorShiftValue = COLOR_SHIFT_RED;
        }
        #endregion

        /// <summary>
        /// Cycles the histogram scale 5, 4, 3, 2, 1, 8, 7 and so on. A lower shift makes the bars
        /// taller. The label shows the count of a full-height bar, e.g. 100 &lt;&lt; 8 = 25600.
        /// </summary>
        private void buttonChangeScale_Click(object sender, EventArgs e)
        {
            verticalScaleParameter--;
            if (verticalScaleParameter < 1)
            {
                verticalScaleParameter = 8;
            }
            labelVirticalScale.Text = (HISTOGRAM_HEIGHT << verticalScaleParameter).ToString();
        }

        private void radioButtonHistgramBrightness_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void radioButtonDiffBrightness_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds the device graph so that new stream settings take effect. It stops the camera
        /// through the start/stop button if it is running, inactivates and reactivates the device,
        /// and refreshes the status labels. The camera is left stopped.
        /// </summary>
        private void buttonStreamProperty_Click(object sender, EventArgs e)
        {
            //Rebuild Device Graph after finish setting devicestream
            if (isCameraEnable)
            {
                buttonCameraStart.PerformClick();
                System.Threading.Thread.Sleep(100);
            }
            activeCaptureDevice.Inactivate();
            System.Threading.Thread.Sleep(100);
            activeCaptureDevice.Activate(numberOfActiveCaptureDevice, previewPanel, IMAGE_WIDTH, IMAGE_HEIGHT, this.Handle);

            toolStripStatusLabelStreamProperty.Text = activeCaptureDevice.ImageWidth + "x" + activeCaptureDevice.ImageHeight;

            if (isEnableCompressorFilter)
            {
                compressorString = "| " + compressorFilterName + " |";
            }
            else
            {
                compressorString = "| No Compressor |";
            }
            toolStripStatusLabelCompressor.Text = compressorString;
        }

        private void pictureBoxMain_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click reads the blue component of the displayed pixel, which equals the
            // processed gray value outside color map mode. Coordinates outside the image raise an
            // exception, which is shown in a message box.
            if (e.Button == MouseButtons.Right)
            {
                if (!isColorMap)
                {
                    byte brightness = 0;
                    try
                    {
                        brightness = ((Bitmap)pictureBoxMain.Image).GetPixel(e.X, e.Y).B;
                        labelBrightnessOfPixel.Text = brightness.ToString();
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message); //Don't wanna translate
                    }
                }
            }
            else
            {
                // A left click moves the zoom centre, then steps the zoom. At x1 the click becomes
                // the new centre. At x2 the shown image covers 320x240 source pixels, so the
                // halved click is an offset from the centre, e.g. centre 320 and click x 600 give
                // 320 + 300 - 160 = 460. At x4 the centre is kept and ZoomUp returns to x1.
                switch (zoomMode)
                {
                    case ZOOMx1:
                        zoomXPosition = e.X;
                        zoomYPosition = e.Y;
                        break;
                    case ZOOMx2:
                        zoomXPosition += e.X / 2 - 160;
                        zoomYPosition += e.Y / 2 - 120;
                        break;
                }

                ZoomUp();
            }
        }

        private void buttonZoom_Click(object sender, EventArgs e)
        {
            ZoomUp();
        }

        private void buttonLeft_Click(object sender, EventArgs e)
        {
            zoomXPosition--;
            DrawPictureboxZoomPosition();
        }

        #region Zoomes
        /// <summary>
        /// Steps from x1 to x2 to x4 and back to x1; each step halves both sides of the source
        /// region, e.g. x4 shows 160x120. CheckBorder then moves the centre so that the region
        /// stays inside the frame.
        /// </summary>
        private void ZoomUp()
        {
            zoomMode++;
            if (zoomMode > ZOOMx4)
            {
                zoomMode = ZOOMx1;
            }
            zoomWidth = IMAGE_WIDTH >> zoomMode;
            zoomHeight = IMAGE_HEIGHT >> zoomMode;

            // Math.Pow gives 1, 2 or 4, shown as "x1", "x2" or "x4".
            labelMagnifuction.Text = "x" + (Math.Pow(2, zoomMode));

            CheckBorder();

            DrawPictureboxZoomPosition();
        }

        /// <summary>
        /// Clamps the zoom centre so the region fits, e.g. at x4 (160 wide) x stays within 80..559.
        /// At x1 nothing is clamped.
        /// </summary>
        private void CheckBorder()
        {
            if (zoomMode != ZOOMx1)
            {
                if (zoomXPosition < zoomWidth / 2)
                {
                    zoomXPosition = zoomWidth / 2;
                }
                else if (zoomXPosition >= IMAGE_WIDTH - zoomWidth / 2)
                {
                    zoomXPosition = IMAGE_WIDTH - 1 - zoomWidth / 2;
                }
                if (zoomYPosition < zoomHeight / 2)
                {
                    zoomYPosition = zoomHeight / 2;
                }
                else if (zoomYPosition >= IMAGE_HEIGHT - zoomHeight / 2)
                {
                    zoomYPosition = IMAGE_HEIGHT - 1 - zoomHeight / 2;
                }
            }
        }

        /// <summary>
        /// Draws the frame at 1/8 scale on the 80x60 locator: a full red frame at x1, otherwise the
        /// zoom region, e.g. x4 centred at (320,240) gives a 20x15 rectangle at (30,23).
        /// </summary>
        private void DrawPictureboxZoomPosition()
        {
            Graphics graphics = pictureBoxZoomPosition.CreateGraphics();
            graphics.FillRectangle(Brushes.Black, 0, 0, 80 + 1, 60 + 1);
            graphics.DrawRectangle(Pens.DarkRed, 0, 0, 80, 60);

            if (zoomMode == ZOOMx1)
            {
                graphics.DrawRectangle(Pens.Red, 0, 0, 80, 60);
            }
            else
            {
                graphics.DrawRectangle(Pens.Red, (zoomXPosition >> 3) - (zoomWidth >> 4), (zoomYPosition >> 3) - (zoomHeight >> 4), (zoomWidth >> 3), (zoomHeight >> 3));
            }
            graphics.Dispose();
        }

        private void pictureBoxZoomPosition_MouseDown(object sender, MouseEventArgs e)
        {
            if (zoomMode != ZOOMx1)
            {
                // Locator clicks are scaled by 8 back to source pixels, e.g. (40,30) gives
                // (320,240), and then clamped; clicks at x1 are ignored.
                zoomXPosition = e.X << 3;
                zoomYPosition = e.Y << 3;
                CheckBorder();
                DrawPictureboxZoomPosition();
            }
        }
        #endregion

        private void FormARPLA_Shown(object sender, EventArgs e)
        {
            // Draws the zoom locator once the window is shown.
            DrawPictureboxZoomPosition();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Opens the device's stream property dialog, owned by this window.
            activeCaptureDevice.DisplayStreamProperty(this.Handle);
        }

        private void radioButtonBrightnessColormap_CheckedChanged(object sender, EventArgs e)
        {
            // Each visual mode button calls ChangeVisualMode, which rereads all of the buttons.
            ChangeVisualMode();
        }

        private void radioButtonRawImage_CheckedChanged(object sender, EventArgs e)
        {
            ChangeVisualMode();
        }

        private void radioButtonAutoContrast_CheckedChanged(object sender, EventArgs e)
        {
            ChangeVisualMode();
        }

        private void radioButtonLaplacianFilter_CheckedChanged(object sender, EventArgs e)
        {
            ChangeVisualMode();
        }

        /// <summary>
        /// Derives the display flags from the radio buttons. Raw mode shows the device preview
        /// panel instead of the processed picture, color map mode disables the pixel and contrast
        /// readouts, and edge mode enables the peak reset button.
        /// </summary>
        private void ChangeVisualMode()
        {
            if (radioButtonRawImage.Checked)
            {
                pictureBoxMain.Visible = false;
                previewPanel.Visible = true;
            }
            else
            {
                pictureBoxMain.Visible = true;
                previewPanel.Visible = false;
            }

            isColorMap = radioButtonBrightnessColormap.Checked;
            if (isColorMap)
            {
                labelCurrentBrightness.Enabled = false;
                labelBrightnessOfPixel.Text = "-";
                labelBrightnessOfPixel.Enabled = false;
                labelMaxContrast.Enabled = false;
                labelMaxContrastValue.Text = "-";
                labelMaxContrastValue.Enabled = false;
            }
            else
            {
                labelCurrentBrightness.Enabled = true;
                labelBrightnessOfPixel.Enabled = true;
                labelMaxContrast.Enabled = true;
                labelMaxContrastValue.Enabled = true;
            }
            isAutoContrast = radioButtonAutoContrast.Checked;
            isUseDifferentialFilter = radioButtonLaplacianFilter.Checked;
            if (radioButtonLaplacianFilter.Checked)
                buttonReset.Enabled = true;
            else
                buttonReset.Enabled = false;
        }

        /// <summary>
        /// Chooses a save folder only when none is configured: the user's video folder if it
        /// exists, otherwise the application data folder.
        /// </summary>
        private void CheckMovieSaveDirectory()
        {
            if (aviFilePath == "")
            {
                if (Directory.Exists(defaultMovieDir))
                {
                    aviFilePath = defaultMovieDir;
                }
                else
                {
                    aviFilePath = appdataDir + @"\swetake.com\ARPLA\";
                }
            }
        }

        public void ShowConfigFormScreen()
        {
            // Opens the screen capture source's settings with no owner window.
            screenImage.ShowProperty(IntPtr.Zero);
        }

        private void buttonDisplayGrid_Click(object sender, EventArgs e)
        {
            // Toggles the grid overlay; Imaging reads the flag on each frame.
            isDisplayGrid = !isDisplayGrid;
        }

        private void numericUpDownCoount_ValueChanged(object sender, EventArgs e)
        {
            // Ignored while recording, because the tick handler shows the remaining takes in this
            // box. Otherwise the value becomes the series length and the countdown restarts.
            if (captureStatus != CAPTURE_STATUS_MOVIE_CAPTURING)
            {
                initialMaxCounter = (int)numericUpDownCoount.Value;
                currentCounter = initialMaxCounter;
            }
        }

        /// <summary>
        /// Resets the edge maximum so the thresholds follow the next frames; holdMaxContrast then
        /// rises to the first frame's strongest response.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            holdMaxBrightness = 1;
            holdMaxContrast = 1;
        }

        #region DifferentialFilters
        /// <summary>
        /// Edge strength of a 3x3 neighbourhood given row by row, with c5 as the centre; Imaging
        /// compares the result with holdMaxContrast.
        /// </summary>
        private abstract class DifferentialFilterClass
        {
            public abstract int calcValue(byte c1, byte c2, byte c3, byte c4, byte c5, byte c6, byte c7, byte c8, byte c9);
        }

        private class DifferentialFilterSobel : DifferentialFilterClass
        {
            /// <summary>
            /// Horizontal and vertical gradients with weights 1, 2, 1, combined as their Euclidean
            /// length and truncated, e.g. a left column of 0 and a right column of 100 give
            /// horizontal 400, vertical 0 and a result of 400.
            /// </summary>
            public override int calcValue(byte c1, byte c2, byte c3, byte c4, byte c5, byte c6, byte c7, byte c8, byte c9)
            {
                int horizontal = (c3 + 2 * c6 + c9) - (c1 + 2 * c4 + c7);
                int vertical = (c7 + 2 * c8 + c9) - (c1 + 2 * c2 + c3);
                return (int)Math.Sqrt(horizontal * horizontal + vertical * vertical);
            }
        }

        private class DifferentialFilterPrewitt : DifferentialFilterClass
        {
            /// <summary>
            /// Like Sobel but with equal weights, e.g. a left column of 0 and a right column of 100
            /// give 300.
            /// </summary>
            public override int calcValue(byte c1, byte c2, byte c3, byte c4, byte c5, byte c6, byte c7, byte c8, byte c9)
            {
                int horizontal = (c3 + c6 + c9) - (c1 + c4 + c7);
                int vertical = (c7 + c8 + c9) - (c1 + c2 + c3);
                return (int)Math.Sqrt(horizontal * horizontal + vertical * vertical);
            }
        }

        private class DifferentialFilterLaplacian : DifferentialFilterClass
        {
            /// <summary>
            /// Eight times the centre minus the eight neighbours, as an absolute value. Flat areas
            /// give 0, and a lone 255 pixel on black gives 2040.
            /// </summary>
            public override int calcValue(byte c1, byte c2, byte c3, byte c4, byte c5, byte c6, byte c7, byte c8, byte c9)
            {
                int neighborSum = c1 + c2 + c3 + c4 + c6 + c7 + c8 + c9;
                return Math.Abs(8 * c5 - neighborSum);
            }
        }

        private class DifferentialFilterNeighborDiff : DifferentialFilterClass
        {
            /// <summary>
            /// Largest of the centre-left, centre-up and centre-upper-left differences and the
            /// left-versus-up difference, the same comparisons Imaging uses for frame contrast,
            /// e.g. c5 100, c4 90, c2 60 and c1 100 give 40.
            /// </summary>
            public override int calcValue(byte c1, byte c2, byte c3, byte c4, byte c5, byte c6, byte c7, byte c8, byte c9)
            {
                int leftAndTop = Math.Max(Math.Abs(c5 - c4), Math.Abs(c5 - c2));
                int diagonals = Math.Max(Math.Abs(c5 - c1), Math.Abs(c4 - c2));
                return Math.Max(leftAndTop, diagonals);
            }
        }
        #endregion

        /// <summary>
        /// Parameterless delegate used to marshal Imaging through Invoke.
        /// </summary>
        private delegate void ImagingDelegate();

    }
}
