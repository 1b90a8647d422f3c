using System.Windows.Forms;
using com.bridenia.ARPLA.Properties;
namespace com.bridenia.ARPLA
{
    partial class FormARPLA
    {
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナによって生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARPLA));
            this.pictureBoxMain = new System.Windows.Forms.PictureBox();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.buttonCameraStart = new System.Windows.Forms.Button();
            this.buttonMovieCapture = new System.Windows.Forms.Button();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.buttonCameraConfig = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.statusStripBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelCaptureDevice = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStreamProperty = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCompressor = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCurrentTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.buttonConfig = new System.Windows.Forms.Button();
            this.numericUpDownSeconds = new System.Windows.Forms.NumericUpDown();
            this.groupBoxRecord = new System.Windows.Forms.GroupBox();
            this.labelX = new System.Windows.Forms.Label();
            this.numericUpDownCoount = new System.Windows.Forms.NumericUpDown();
            this.labelSlash = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelUnitSecond = new System.Windows.Forms.Label();
            this.labelIntervalTime = new System.Windows.Forms.Label();
            this.labelCompositeFrames = new System.Windows.Forms.Label();
            this.groupBoxCamera = new System.Windows.Forms.GroupBox();
            this.groupBoxVisualMode = new System.Windows.Forms.GroupBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonLaplacianFilter = new System.Windows.Forms.RadioButton();
            this.radioButtonAutoContrast = new System.Windows.Forms.RadioButton();
            this.radioButtonBrightnessColormap = new System.Windows.Forms.RadioButton();
            this.radioButtonRawImage = new System.Windows.Forms.RadioButton();
            this.labelCurrentBrightness = new System.Windows.Forms.Label();
            this.buttonStreamProperty = new System.Windows.Forms.Button();
            this.labelBrightnessOfPixel = new System.Windows.Forms.Label();
            this.groupBoxCycleTime = new System.Windows.Forms.GroupBox();
            this.labelHistgram255 = new System.Windows.Forms.Label();
            this.labelVirticalScale = new System.Windows.Forms.Label();
            this.labelHistgram0 = new System.Windows.Forms.Label();
            this.groupBoxColorChannel = new System.Windows.Forms.GroupBox();
            this.radioButtonColorChannelDiffRB = new System.Windows.Forms.RadioButton();
            this.radioButtonChannelRed = new System.Windows.Forms.RadioButton();
            this.radioButtonCahnnelGreen = new System.Windows.Forms.RadioButton();
            this.radioButtonChannelBlue = new System.Windows.Forms.RadioButton();
            this.labelMaxBrightnessValue = new System.Windows.Forms.Label();
            this.labelMaxContrastValue = new System.Windows.Forms.Label();
            this.labelMaxBrightness = new System.Windows.Forms.Label();
            this.labelMaxContrast = new System.Windows.Forms.Label();
            this.pictureBoxHistgramR = new System.Windows.Forms.PictureBox();
            this.buttonChangeScale = new System.Windows.Forms.Button();
            this.pictureBoxZoomPosition = new System.Windows.Forms.PictureBox();
            this.buttonZoom = new System.Windows.Forms.Button();
            this.labelMagnifuction = new System.Windows.Forms.Label();
            this.labelMagnifaction = new System.Windows.Forms.Label();
            this.buttonDisplayGrid = new System.Windows.Forms.Button();
            this.pictureBoxGridButtom = new System.Windows.Forms.PictureBox();
            this.pictureBoxGridTop = new System.Windows.Forms.PictureBox();
            this.pictureBoxGridLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxGridRight = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).BeginInit();
            this.statusStripBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).BeginInit();
            this.groupBoxRecord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoount)).BeginInit();
            this.groupBoxCamera.SuspendLayout();
            this.groupBoxVisualMode.SuspendLayout();
            this.groupBoxCycleTime.SuspendLayout();
            this.groupBoxColorChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistgramR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoomPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridButtom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridRight)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxMain
            // 
            resources.ApplyResources(this.pictureBoxMain, "pictureBoxMain");
            this.pictureBoxMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMain.Name = "pictureBoxMain";
            this.pictureBoxMain.TabStop = false;
            this.pictureBoxMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxMain_MouseDown);
            // 
            // previewPanel
            // 
            resources.ApplyResources(this.previewPanel, "previewPanel");
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPanel.Name = "previewPanel";
            // 
            // buttonCameraStart
            // 
            resources.ApplyResources(this.buttonCameraStart, "buttonCameraStart");
            this.buttonCameraStart.Name = "buttonCameraStart";
            this.buttonCameraStart.UseVisualStyleBackColor = true;
            this.buttonCameraStart.Click += new System.EventHandler(this.buttonCameraStart_Click);
            // 
            // buttonMovieCapture
            // 
            resources.ApplyResources(this.buttonMovieCapture, "buttonMovieCapture");
            this.buttonMovieCapture.Name = "buttonMovieCapture";
            this.buttonMovieCapture.UseVisualStyleBackColor = true;
            this.buttonMovieCapture.Click += new System.EventHandler(this.buttonMovieCapture_Click);
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // buttonCameraConfig
            // 
            resources.ApplyResources(this.buttonCameraConfig, "buttonCameraConfig");
            this.buttonCameraConfig.Name = "buttonCameraConfig";
            this.buttonCameraConfig.UseVisualStyleBackColor = true;
            this.buttonCameraConfig.Click += new System.EventHandler(this.buttonCameraConfig_Click);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStatus.ForeColor = System.Drawing.Color.Black;
            this.labelStatus.Name = "labelStatus";
            // 
            // statusStripBar
            // 
            resources.ApplyResources(this.statusStripBar, "statusStripBar");
            this.statusStripBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCaptureDevice,
            this.toolStripStatusLabelStreamProperty,
            this.toolStripStatusLabelCompressor,
            this.toolStripStatusLabelCurrentTime});
            this.statusStripBar.Name = "statusStripBar";
            // 
            // toolStripStatusLabelCaptureDevice
            // 
            resources.ApplyResources(this.toolStripStatusLabelCaptureDevice, "toolStripStatusLabelCaptureDevice");
            this.toolStripStatusLabelCaptureDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelCaptureDevice.Name = "toolStripStatusLabelCaptureDevice";
            // 
            // toolStripStatusLabelStreamProperty
            // 
            resources.ApplyResources(this.toolStripStatusLabelStreamProperty, "toolStripStatusLabelStreamProperty");
            this.toolStripStatusLabelStreamProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelStreamProperty.Name = "toolStripStatusLabelStreamProperty";
            // 
            // toolStripStatusLabelCompressor
            // 
            resources.ApplyResources(this.toolStripStatusLabelCompressor, "toolStripStatusLabelCompressor");
            this.toolStripStatusLabelCompressor.Name = "toolStripStatusLabelCompressor";
            // 
            // toolStripStatusLabelCurrentTime
            // 
            resources.ApplyResources(this.toolStripStatusLabelCurrentTime, "toolStripStatusLabelCurrentTime");
            this.toolStripStatusLabelCurrentTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelCurrentTime.Name = "toolStripStatusLabelCurrentTime";
            // 
            // buttonConfig
            // 
            resources.ApplyResources(this.buttonConfig, "buttonConfig");
            this.buttonConfig.Name = "buttonConfig";
            this.buttonConfig.UseVisualStyleBackColor = true;
            this.buttonConfig.Click += new System.EventHandler(this.buttonConfig_Click);
            // 
            // numericUpDownSeconds
            // 
            resources.ApplyResources(this.numericUpDownSeconds, "numericUpDownSeconds");
            this.numericUpDownSeconds.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSeconds.Maximum = new decimal(new int[] {
            990,
            0,
            0,
            0});
            this.numericUpDownSeconds.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSeconds.Name = "numericUpDownSeconds";
            this.numericUpDownSeconds.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownSeconds.ValueChanged += new System.EventHandler(this.numericUpDownSeconds_ValueChanged);
            // 
            // groupBoxRecord
            // 
            resources.ApplyResources(this.groupBoxRecord, "groupBoxRecord");
            this.groupBoxRecord.Controls.Add(this.labelX);
            this.groupBoxRecord.Controls.Add(this.numericUpDownCoount);
            this.groupBoxRecord.Controls.Add(this.labelSlash);
            this.groupBoxRecord.Controls.Add(this.labelTime);
            this.groupBoxRecord.Controls.Add(this.labelUnitSecond);
            this.groupBoxRecord.Controls.Add(this.numericUpDownSeconds);
            this.groupBoxRecord.Controls.Add(this.buttonMovieCapture);
            this.groupBoxRecord.Name = "groupBoxRecord";
            this.groupBoxRecord.TabStop = false;
            // 
            // labelX
            // 
            resources.ApplyResources(this.labelX, "labelX");
            this.labelX.Name = "labelX";
            // 
            // numericUpDownCoount
            // 
            resources.ApplyResources(this.numericUpDownCoount, "numericUpDownCoount");
            this.numericUpDownCoount.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownCoount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCoount.Name = "numericUpDownCoount";
            this.numericUpDownCoount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCoount.ValueChanged += new System.EventHandler(this.numericUpDownCoount_ValueChanged);
            // 
            // labelSlash
            // 
            resources.ApplyResources(this.labelSlash, "labelSlash");
            this.labelSlash.Name = "labelSlash";
            // 
            // labelTime
            // 
            resources.ApplyResources(this.labelTime, "labelTime");
            this.labelTime.Name = "labelTime";
            // 
            // labelUnitSecond
            // 
            resources.ApplyResources(this.labelUnitSecond, "labelUnitSecond");
            this.labelUnitSecond.Name = "labelUnitSecond";
            // 
            // labelIntervalTime
            // 
            resources.ApplyResources(this.labelIntervalTime, "labelIntervalTime");
            this.labelIntervalTime.Name = "labelIntervalTime";
            // 
            // labelCompositeFrames
            // 
            resources.ApplyResources(this.labelCompositeFrames, "labelCompositeFrames");
            this.labelCompositeFrames.Name = "labelCompositeFrames";
            // 
            // groupBoxCamera
            // 
            resources.ApplyResources(this.groupBoxCamera, "groupBoxCamera");
            this.groupBoxCamera.Controls.Add(this.groupBoxVisualMode);
            this.groupBoxCamera.Controls.Add(this.labelCurrentBrightness);
            this.groupBoxCamera.Controls.Add(this.buttonStreamProperty);
            this.groupBoxCamera.Controls.Add(this.labelBrightnessOfPixel);
            this.groupBoxCamera.Controls.Add(this.groupBoxCycleTime);
            this.groupBoxCamera.Controls.Add(this.labelHistgram255);
            this.groupBoxCamera.Controls.Add(this.labelVirticalScale);
            this.groupBoxCamera.Controls.Add(this.labelHistgram0);
            this.groupBoxCamera.Controls.Add(this.buttonCameraConfig);
            this.groupBoxCamera.Controls.Add(this.groupBoxColorChannel);
            this.groupBoxCamera.Controls.Add(this.buttonCameraStart);
            this.groupBoxCamera.Name = "groupBoxCamera";
            this.groupBoxCamera.TabStop = false;
            // 
            // groupBoxVisualMode
            // 
            resources.ApplyResources(this.groupBoxVisualMode, "groupBoxVisualMode");
            this.groupBoxVisualMode.Controls.Add(this.buttonReset);
            this.groupBoxVisualMode.Controls.Add(this.radioButtonNormal);
            this.groupBoxVisualMode.Controls.Add(this.radioButtonLaplacianFilter);
            this.groupBoxVisualMode.Controls.Add(this.radioButtonAutoContrast);
            this.groupBoxVisualMode.Controls.Add(this.radioButtonBrightnessColormap);
            this.groupBoxVisualMode.Controls.Add(this.radioButtonRawImage);
            this.groupBoxVisualMode.Name = "groupBoxVisualMode";
            this.groupBoxVisualMode.TabStop = false;
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // radioButtonNormal
            // 
            resources.ApplyResources(this.radioButtonNormal, "radioButtonNormal");
            this.radioButtonNormal.Checked = true;
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            // 
            // radioButtonLaplacianFilter
            // 
            resources.ApplyResources(this.radioButtonLaplacianFilter, "radioButtonLaplacianFilter");
            this.radioButtonLaplacianFilter.Name = "radioButtonLaplacianFilter";
            this.radioButtonLaplacianFilter.TabStop = true;
            this.radioButtonLaplacianFilter.UseVisualStyleBackColor = true;
            this.radioButtonLaplacianFilter.CheckedChanged += new System.EventHandler(this.radioButtonLaplacianFilter_CheckedChanged);
            // 
            // radioButtonAutoContrast
            // 
            resources.ApplyResources(this.radioButtonAutoContrast, "radioButtonAutoContrast");
            this.radioButtonAutoContrast.Name = "radioButtonAutoContrast";
            this.radioButtonAutoContrast.TabStop = true;
            this.radioButtonAutoContrast.UseVisualStyleBackColor = true;
            this.radioButtonAutoContrast.CheckedChanged += new System.EventHandler(this.radioButtonAutoContrast_CheckedChanged);
            // 
            // radioButtonBrightnessColormap
            // 
            resources.ApplyResources(this.radioButtonBrightnessColormap, "radioButtonBrightnessColormap");
            this.radioButtonBrightnessColormap.Name = "radioButtonBrightnessColormap";
            this.radioButtonBrightnessColormap.UseVisualStyleBackColor = true;
            this.radioButtonBrightnessColormap.CheckedChanged += new System.EventHandler(this.radioButtonBrightnessColormap_CheckedChanged);
            // 
            // radioButtonRawImage
            // 
            resources.ApplyResources(this.radioButtonRawImage, "radioButtonRawImage");
            this.radioButtonRawImage.Name = "radioButtonRawImage";
            this.radioButtonRawImage.TabStop = true;
            this.radioButtonRawImage.UseVisualStyleBackColor = true;
            this.radioButtonRawImage.CheckedChanged += new System.EventHandler(this.radioButtonRawImage_CheckedChanged);
            // 
            // labelCurrentBrightness
            // 
            resources.ApplyResources(this.labelCurrentBrightness, "labelCurrentBrightness");
            this.labelCurrentBrightness.Name = "labelCurrentBrightness";
            // 
            // buttonStreamProperty
            // 
            resources.ApplyResources(this.buttonStreamProperty, "buttonStreamProperty");
            this.buttonStreamProperty.Name = "buttonStreamProperty";
            this.buttonStreamProperty.UseVisualStyleBackColor = true;
            this.buttonStreamProperty.Click += new System.EventHandler(this.buttonStreamProperty_Click);
            // 
            // labelBrightnessOfPixel
            // 
            resources.ApplyResources(this.labelBrightnessOfPixel, "labelBrightnessOfPixel");
            this.labelBrightnessOfPixel.Name = "labelBrightnessOfPixel";
            // 
            // groupBoxCycleTime
            // 
            resources.ApplyResources(this.groupBoxCycleTime, "groupBoxCycleTime");
            this.groupBoxCycleTime.Controls.Add(this.labelIntervalTime);
            this.groupBoxCycleTime.Controls.Add(this.labelCompositeFrames);
            this.groupBoxCycleTime.Name = "groupBoxCycleTime";
            this.groupBoxCycleTime.TabStop = false;
            // 
            // labelHistgram255
            // 
            resources.ApplyResources(this.labelHistgram255, "labelHistgram255");
            this.labelHistgram255.Name = "labelHistgram255";
            // 
            // labelVirticalScale
            // 
            resources.ApplyResources(this.labelVirticalScale, "labelVirticalScale");
            this.labelVirticalScale.Name = "labelVirticalScale";
            // 
            // labelHistgram0
            // 
            resources.ApplyResources(this.labelHistgram0, "labelHistgram0");
            this.labelHistgram0.Name = "labelHistgram0";
            // 
            // groupBoxColorChannel
            // 
            resources.ApplyResources(this.groupBoxColorChannel, "groupBoxColorChannel");
            this.groupBoxColorChannel.Controls.Add(this.radioButtonColorChannelDiffRB);
            this.groupBoxColorChannel.Controls.Add(this.radioButtonChannelRed);
            this.groupBoxColorChannel.Controls.Add(this.radioButtonCahnnelGreen);
            this.groupBoxColorChannel.Controls.Add(this.radioButtonChannelBlue);
            this.groupBoxColorChannel.Name = "groupBoxColorChannel";
            this.groupBoxColorChannel.TabStop = false;
            // 
            // radioButtonColorChannelDiffRB
            // 
            resources.ApplyResources(this.radioButtonColorChannelDiffRB, "radioButtonColorChannelDiffRB");
            this.radioButtonColorChannelDiffRB.Name = "radioButtonColorChannelDiffRB";
            this.radioButtonColorChannelDiffRB.TabStop = true;
            this.radioButtonColorChannelDiffRB.UseVisualStyleBackColor = true;
            this.radioButtonColorChannelDiffRB.CheckedChanged += new System.EventHandler(this.radioButtonColorChannelDiffRB_CheckedChanged);
            // 
            // radioButtonChannelRed
            // 
            resources.ApplyResources(this.radioButtonChannelRed, "radioButtonChannelRed");
            this.radioButtonChannelRed.Name = "radioButtonChannelRed";
            this.radioButtonChannelRed.TabStop = true;
            this.radioButtonChannelRed.UseVisualStyleBackColor = true;
            this.radioButtonChannelRed.CheckedChanged += new System.EventHandler(this.radioButtonChannelRed_CheckedChanged);
            // 
            // radioButtonCahnnelGreen
            // 
            resources.ApplyResources(this.radioButtonCahnnelGreen, "radioButtonCahnnelGreen");
            this.radioButtonCahnnelGreen.Name = "radioButtonCahnnelGreen";
            this.radioButtonCahnnelGreen.TabStop = true;
            this.radioButtonCahnnelGreen.UseVisualStyleBackColor = true;
            this.radioButtonCahnnelGreen.CheckedChanged += new System.EventHandler(this.radioButtonCahnnelGreen_CheckedChanged);
            // 
            // radioButtonChannelBlue
            // 
            resources.ApplyResources(this.radioButtonChannelBlue, "radioButtonChannelBlue");
            this.radioButtonChannelBlue.Name = "radioButtonChannelBlue";
            this.radioButtonChannelBlue.TabStop = true;
            this.radioButtonChannelBlue.UseVisualStyleBackColor = true;
            this.radioButtonChannelBlue.CheckedChanged += new System.EventHandler(this.radioButtonChannelBlue_CheckedChanged);
            // 
            // labelMaxBrightnessValue
            // 
            resources.ApplyResources(this.labelMaxBrightnessValue, "labelMaxBrightnessValue");
            this.labelMaxBrightnessValue.Name = "labelMaxBrightnessValue";
            // 
            // labelMaxContrastValue
            // 
            resources.ApplyResources(this.labelMaxContrastValue, "labelMaxContrastValue");
            this.labelMaxContrastValue.Name = "labelMaxContrastValue";
            // 
            // labelMaxBrightness
            // 
            resources.ApplyResources(this.labelMaxBrightness, "labelMaxBrightness");
            this.labelMaxBrightness.Name = "labelMaxBrightness";
            // 
            // labelMaxContrast
            // 
            resources.ApplyResources(this.labelMaxContrast, "labelMaxContrast");
            this.labelMaxContrast.Name = "labelMaxContrast";
            // 
            // pictureBoxHistgramR
            // 
            resources.ApplyResources(this.pictureBoxHistgramR, "pictureBoxHistgramR");
            this.pictureBoxHistgramR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxHistgramR.Name = "pictureBoxHistgramR";
            this.pictureBoxHistgramR.TabStop = false;
            // 
            // buttonChangeScale
            // 
            resources.ApplyResources(this.buttonChangeScale, "buttonChangeScale");
            this.buttonChangeScale.Name = "buttonChangeScale";
            this.buttonChangeScale.UseVisualStyleBackColor = true;
            this.buttonChangeScale.Click += new System.EventHandler(this.buttonChangeScale_Click);
            // 
            // pictureBoxZoomPosition
            // 
            resources.ApplyResources(this.pictureBoxZoomPosition, "pictureBoxZoomPosition");
            this.pictureBoxZoomPosition.BackColor = System.Drawing.Color.Black;
            this.pictureBoxZoomPosition.Name = "pictureBoxZoomPosition";
            this.pictureBoxZoomPosition.TabStop = false;
            this.pictureBoxZoomPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoomPosition_MouseDown);
            // 
            // buttonZoom
            // 
            resources.ApplyResources(this.buttonZoom, "buttonZoom");
            this.buttonZoom.Name = "buttonZoom";
            this.buttonZoom.UseVisualStyleBackColor = true;
            this.buttonZoom.Click += new System.EventHandler(this.buttonZoom_Click);
            // 
            // labelMagnifuction
            // 
            resources.ApplyResources(this.labelMagnifuction, "labelMagnifuction");
            this.labelMagnifuction.Name = "labelMagnifuction";
            // 
            // labelMagnifaction
            // 
            resources.ApplyResources(this.labelMagnifaction, "labelMagnifaction");
            this.labelMagnifaction.Name = "labelMagnifaction";
            // 
            // buttonDisplayGrid
            // 
            resources.ApplyResources(this.buttonDisplayGrid, "buttonDisplayGrid");
            this.buttonDisplayGrid.Name = "buttonDisplayGrid";
            this.buttonDisplayGrid.UseVisualStyleBackColor = true;
            this.buttonDisplayGrid.Click += new System.EventHandler(this.buttonDisplayGrid_Click);
            // 
            // pictureBoxGridButtom
            // 
            resources.ApplyResources(this.pictureBoxGridButtom, "pictureBoxGridButtom");
            this.pictureBoxGridButtom.BackColor = System.Drawing.SystemColors.WindowText;
            this.pictureBoxGridButtom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGridButtom.Name = "pictureBoxGridButtom";
            this.pictureBoxGridButtom.TabStop = false;
            // 
            // pictureBoxGridTop
            // 
            resources.ApplyResources(this.pictureBoxGridTop, "pictureBoxGridTop");
            this.pictureBoxGridTop.BackColor = System.Drawing.SystemColors.WindowText;
            this.pictureBoxGridTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGridTop.Name = "pictureBoxGridTop";
            this.pictureBoxGridTop.TabStop = false;
            // 
            // pictureBoxGridLeft
            // 
            resources.ApplyResources(this.pictureBoxGridLeft, "pictureBoxGridLeft");
            this.pictureBoxGridLeft.BackColor = System.Drawing.SystemColors.WindowText;
            this.pictureBoxGridLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGridLeft.Name = "pictureBoxGridLeft";
            this.pictureBoxGridLeft.TabStop = false;
            // 
            // pictureBoxGridRight
            // 
            resources.ApplyResources(this.pictureBoxGridRight, "pictureBoxGridRight");
            this.pictureBoxGridRight.BackColor = System.Drawing.SystemColors.WindowText;
            this.pictureBoxGridRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGridRight.Name = "pictureBoxGridRight";
            this.pictureBoxGridRight.TabStop = false;
            // 
            // FormARPLA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.pictureBoxGridRight);
            this.Controls.Add(this.pictureBoxGridLeft);
            this.Controls.Add(this.pictureBoxGridTop);
            this.Controls.Add(this.pictureBoxGridButtom);
            this.Controls.Add(this.buttonDisplayGrid);
            this.Controls.Add(this.labelMagnifaction);
            this.Controls.Add(this.labelMagnifuction);
            this.Controls.Add(this.buttonZoom);
            this.Controls.Add(this.pictureBoxZoomPosition);
            this.Controls.Add(this.pictureBoxMain);
            this.Controls.Add(this.buttonChangeScale);
            this.Controls.Add(this.pictureBoxHistgramR);
            this.Controls.Add(this.buttonConfig);
            this.Controls.Add(this.groupBoxRecord);
            this.Controls.Add(this.labelMaxContrast);
            this.Controls.Add(this.labelMaxBrightness);
            this.Controls.Add(this.labelMaxContrastValue);
            this.Controls.Add(this.labelMaxBrightnessValue);
            this.Controls.Add(this.groupBoxCamera);
            this.Controls.Add(this.statusStripBar);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormARPLA";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormARPLA_FormClosing);
            this.Shown += new System.EventHandler(this.FormARPLA_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMain)).EndInit();
            this.statusStripBar.ResumeLayout(false);
            this.statusStripBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeconds)).EndInit();
            this.groupBoxRecord.ResumeLayout(false);
            this.groupBoxRecord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCoount)).EndInit();
            this.groupBoxCamera.ResumeLayout(false);
            this.groupBoxCamera.PerformLayout();
            this.groupBoxVisualMode.ResumeLayout(false);
            this.groupBoxVisualMode.PerformLayout();
            this.groupBoxCycleTime.ResumeLayout(false);
            this.groupBoxCycleTime.PerformLayout();
            this.groupBoxColorChannel.ResumeLayout(false);
            this.groupBoxColorChannel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHistgramR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZoomPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridButtom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGridRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
    }
}
