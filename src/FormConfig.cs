/*
 * A tabbed settings dialog that copies values between the FormARPLA instance given to the
 * constructor and its own controls. The constructor builds the controls, then loadConfig pushes
 * the parent's current values into sliders, radio buttons, check boxes and text boxes, and fills
 * the sound-style list from the subfolders of the sounds folder. buttonOK_Click reads the controls
 * back into the parent and closes the dialog only if the save directory exists. While the dialog
 * is open, the handlers keep the value labels and the Enabled states in step with the controls.
 * The Laplacian slider is the one setting that reaches the parent at once, before OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

namespace com.bridenia.ARPLA
{
	public class FormConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owner whose properties are read by loadConfig and written by buttonOK_Click and by a few
		/// handlers. It is set once, in the constructor.
		/// </summary>
		FormARPLA parent;
		public FormConfig(FormARPLA parent_)
		{

			this.parent = parent_;


			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must come after InitializeComponent, because it writes to controls created there.
			// Because the event handlers are already wired, setting values here can fire
			// CheckedChanged and SelectedIndexChanged handlers.
			loadConfig();
            this.labelProductName.Text = "ARPLA ver. " + FormARPLA.VERSION_STRING;
		}
		/// <summary>
		/// 設定情報 を設定．
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only the directory check below clears this flag. Every other setting is still
			// written to the parent when it is false.
			bool isSuccess=true;

			//コンポジット枚数 を設定．
			parent.MaxFrameCounter = this.trackBarCompositeFrame.Value;
			//プレビュータイム を設定．
			parent.CycleTime = this.trackBarCycleTime.Value*10;
			//元画像の補完方法 を設定．
			if(radioButtonSIBicubic.Checked){
				parent.SrcImageInterpolationMode=InterpolationMode.Bicubic;
			}else if(radioButtonSIBilinear.Checked){
				parent.SrcImageInterpolationMode=InterpolationMode.Bilinear;
			}else{
				// This branch also covers the case where no button in the group is checked, so the
				// setting then falls back to NearestNeighbor.
				parent.SrcImageInterpolationMode=InterpolationMode.NearestNeighbor;
			}
			//拡大・縮小の補完方法 を設定．
			if(radioButtonZoomBicubic.Checked){
				parent.ZoomInterpolationMode=InterpolationMode.Bicubic;
			}else if(radioButtonZoomBilinear.Checked){
				parent.ZoomInterpolationMode=InterpolationMode.Bilinear;
			}else{
				parent.ZoomInterpolationMode=InterpolationMode.NearestNeighbor;
			}
			//元画像の枠を切り取る を設定．
			parent.IsUseTrim=this.checkBoxIsUseTrim.Checked;
			
			//ラプラシアンフィルタの係数 の設定．
			parent.LaplacianFilterMagParameter=this.trackBarLaplacianFilterMag.Value;
			// These are four independent tests with no else. If none of the buttons is checked,
			// DifferentialFilterMode keeps its previous value.
			if(this.radioButtonSobel.Checked){
				parent.DifferentialFilterMode=FormARPLA.DIFFERENTIAL_FILTER_SOBEL;
			}
			if(this.radioButtonPrewitt.Checked){
				parent.DifferentialFilterMode=FormARPLA.DIFFERENTIAL_FILTER_PREWITT;
			}
			if(this.radioButtonLaplacian.Checked){
				parent.DifferentialFilterMode=FormARPLA.DIFFERENTIAL_FILTER_LAPLACIAN;
			}
			if(this.radioButtonNeighborDiff.Checked){
				parent.DifferentialFilterMode=FormARPLA.DIFFERENTIAL_FILTER_NEIGHBORDIFF;
			}
			//懐中電灯モードの変換比 の設定．
			parent.PeakRatio=this.trackBarPeakRatio.Value;

			//グリッド画像 の設定．
			parent.IsFromScreen=checkBoxIsUseFromCurrentScreen.Checked;
			// The cast from decimal to int drops any fractional part, so 37.9 becomes 37.
			parent.TransparencyValue=(int)numericUpDownTransparancy.Value;
			parent.TargetImagePath=textBoxGridImagePath.Text;
			
			//Aviファイルの保存先
			if(!Directory.Exists(textBoxDirPath.Text)){
				// The settings above are already applied and those below will still be applied.
				// Only AviFilePath keeps its old value, and the dialog stays open.
				MessageBox.Show(ResourceARPLA.MsgDirDoesNotExist);
				isSuccess=false;
			}
			else{
				parent.AviFilePath=textBoxDirPath.Text;
			}
			//Aviファイル名：prefix
			parent.AviFileNamePrefix=textBoxFileNamePrefix.Text;
			//Aviファイル名：suffix
			if(this.radioButtonStartTime.Checked){
				// These constants match the switch in loadConfig. If neither of the first two
				// buttons is checked, the intermediate-time suffix is used.
				parent.AviFileNameSuffix=FormARPLA.FILENAME_SUFFIX_START_TIME;
			}else if(radioButtonFinishTime.Checked){
				parent.AviFileNameSuffix=FormARPLA.FILENAME_SUFFIX_FINISH_TIME;
			}else{
				parent.AviFileNameSuffix=FormARPLA.FILENAME_SUFFIX_INTERMEDIATE_TIME;
			}
			//avi圧縮 を設定．
			parent.IsEnableCompressor=checkBoxIsEnableCompressor.Checked;
			
			//logging を設定．
			parent.IsLoggingEnable	= checkBoxLogging.Checked;
			//loglevel を設定．
			parent.LogLevel			= comboBoxLogLevel.SelectedIndex;
			
			//Countdown．
			parent.IsCountDownTimer=checkBoxIsCountDown.Checked;

			//sound を設定．
			parent.IsPlaySound=checkBoxIsPlaySound.Checked;
			// SelectedItem is null when the sounds folder had no subfolders or none matched
			// soundPath. In that case the static soundPath keeps its value.
			if(comboBoxSoundStyle.SelectedItem!=null){
				FormARPLA.soundPath=comboBoxSoundStyle.SelectedItem.ToString();
			}

			// On failure the user corrects the folder and presses OK again, which writes every
			// setting once more.
			if(isSuccess){
				this.Close();
			}
		}
		/// <summary>
		/// ダイアログに設定値をロードさせる 
		/// </summary>
		private void loadConfig(){
			//コンポジット枚数 を設定．
			this.trackBarCompositeFrame.Value=parent.MaxFrameCounter;
			//プレビュータイム を設定．
			this.trackBarCycleTime.Value=parent.CycleTime/10;
			// The slider holds CycleTime divided by 10 with integer division, and its range is 1
			// to 100, so parent values run from 10 to 1000. A value such as 155 loads the slider
			// as 15 and is saved back as 150, while this label still shows 155 until the slider is
			// moved. A value below 10 falls under the slider's Minimum and throws
			// ArgumentOutOfRangeException.
			labelCycleTimeValue.Text=parent.CycleTime.ToString();
			// MaxFrameCounter is an exponent, not a count. The slider runs from 0 to 4, so the
			// label shows 1, 2, 4, 8 or 16.
			labelCompositeFramesValue.Text=Math.Pow(2,this.trackBarCompositeFrame.Value).ToString();
			//元画像の補完方法 を設定．
			switch(parent.SrcImageInterpolationMode){
				// There is no default case. Any other mode leaves the group as the designer set
				// it, and pressing OK with no button checked stores NearestNeighbor.
				case InterpolationMode.NearestNeighbor:
					radioButtonSINearestNeighbor.Checked=true;
					break;
				case InterpolationMode.Bilinear:
					radioButtonSIBilinear.Checked=true;
					break;
				case InterpolationMode.Bicubic:
					radioButtonSIBicubic.Checked=true;
					break;
			}
			//拡大・縮小の補完方法 を設定．
			switch(parent.ZoomInterpolationMode){
				case InterpolationMode.NearestNeighbor:
					radioButtonZoomNearestNeighbor.Checked=true;
					break;
				case InterpolationMode.Bilinear:
					radioButtonZoomBilinear.Checked=true;
					break;
				case InterpolationMode.Bicubic:
					radioButtonZoomBicubic.Checked=true;
					break;
			}
			//元画像の枠を切り取る を設定．
			this.checkBoxIsUseTrim.Checked=parent.IsUseTrim;

			//ラプラシアンフィルタの係数 の設定．
			this.trackBarLaplacianFilterMag.Value=parent.LaplacianFilterMagParameter;
			this.labelLaplacianFilterMagValue.Text=parent.LaplacianFilterMagParameter.ToString();
			//微分フィルタ の設定．
			switch(parent.DifferentialFilterMode){
				// An unknown mode leaves no button checked. Because of the separate tests in
				// buttonOK_Click, pressing OK then keeps that unknown mode.
				case FormARPLA.DIFFERENTIAL_FILTER_SOBEL:
					this.radioButtonSobel.Checked=true;
					break;
				case FormARPLA.DIFFERENTIAL_FILTER_PREWITT:
					this.radioButtonPrewitt.Checked=true;
					break;
				case FormARPLA.DIFFERENTIAL_FILTER_LAPLACIAN:
					this.radioButtonLaplacian.Checked=true;
					break;
				case FormARPLA.DIFFERENTIAL_FILTER_NEIGHBORDIFF:
					this.radioButtonNeighborDiff.Checked=true;
					break;
			}
			//懐中電灯モードの変換比 の設定．
			this.trackBarPeakRatio.Value=parent.PeakRatio;
			// The slider range is 0 to 100, so a PeakRatio outside that range throws when it is
			// assigned.
			this.labelPeakRatioValue.Text=parent.PeakRatio.ToString();

			//グリッド画像 の設定．
			checkBoxIsUseFromCurrentScreen.Checked=parent.IsFromScreen;
			// A value outside the control's Minimum to Maximum range throws
			// ArgumentOutOfRangeException.
			numericUpDownTransparancy.Value=parent.TransparencyValue;
			textBoxGridImagePath.Text=parent.TargetImagePath;

			//Aviファイルの保存先
			textBoxDirPath.Text=parent.AviFilePath;
			//Aviファイル名：prefix
			textBoxFileNamePrefix.Text=parent.AviFileNamePrefix;
			//Aviファイル名：suffix
			switch(parent.AviFileNameSuffix){
				// If the suffix matches no case, radioButtonStartTime stays checked from the
				// designer, so OK would save the start-time suffix.
				case FormARPLA.FILENAME_SUFFIX_START_TIME:
					this.radioButtonStartTime.Checked=true;
					break;
				case FormARPLA.FILENAME_SUFFIX_FINISH_TIME:
					this.radioButtonFinishTime.Checked=true;
					break;
				case FormARPLA.FILENAME_SUFFIX_INTERMEDIATE_TIME:
					this.radioButtonIntermediate.Checked=true;
					break;
			}
			//avi圧縮 を設定．
			checkBoxIsEnableCompressor.Checked=parent.IsEnableCompressor;
			// The compressor name is shown greyed out whenever compression is off. The same rule
			// is applied in checkBoxIsEnableCompressor_CheckedChanged.
			labelCompressorName.Text=parent.CompressorFilterName;
			if(checkBoxIsEnableCompressor.Checked){
				labelCompressorName.Enabled=true;
			}else{
				labelCompressorName.Enabled=false;
			}
			
			//loglevel を設定．
			comboBoxLogLevel.SelectedIndex = parent.LogLevel;
			//logging を設定．
			if(parent.LogLevel==0){
				// The logging box is derived from the log level, with level 0 meaning off. It is
				// not taken from parent.IsLoggingEnable.
				checkBoxLogging.Checked = false;
			}else{
				checkBoxLogging.Checked	= true;
			}
			//sound を設定．
			checkBoxIsPlaySound.Checked=parent.IsPlaySound;
			// This mirrors checkBoxIsPlaySound_CheckedChanged. That handler fires only when
			// Checked actually changes, so the state is also set here directly.
			if(checkBoxIsPlaySound.Checked){
				comboBoxSoundStyle.Enabled=true;
			}else{
				comboBoxSoundStyle.Enabled=false;
			}
			//ComboBoxSoundStyle
			string[] soundStyles=Directory.GetDirectories(FormARPLA.ARPLAPathName+@"\sounds\");
			// This counter is the position of the next entry and stops advancing once the entry
			// matching soundPath has been added. For folders A, B and C with soundPath "B", A
			// moves it to 1, B selects index 1, and C moves it to 2, which goes unused. If nothing
			// matches, nothing is selected.
			int indexofSoundStyle=0;
			foreach(string path_ in soundStyles){
				// Stripping the prefix leaves the bare folder name, which is the form stored in
				// soundPath and compared on the next line.
				string dir=path_.Replace(FormARPLA.ARPLAPathName+@"\sounds\","");
				comboBoxSoundStyle.Items.Add(dir);
				if(dir==FormARPLA.soundPath){
					comboBoxSoundStyle.SelectedIndex=indexofSoundStyle;
				}else{
					indexofSoundStyle++;
				}
			}

			//CountDown
			this.checkBoxIsCountDown.Checked=parent.IsCountDownTimer;
		}
		/// <summary>
		/// 
		/// タイムスライダ
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trackBarCycleTime_Scroll(object sender, System.EventArgs e)
		{
			// This uses the same ×10 scale as buttonOK_Click, so slider value 25 shows 250.
			labelCycleTimeValue.Text=(trackBarCycleTime.Value*10).ToString();
		}

		/// <summary>
		/// 
		/// コンポジット枚数スライダ
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trackBarCompositeFrame_Scroll(object sender, System.EventArgs e)
		{
			// For example, slider value 3 shows "8".
			labelCompositeFramesValue.Text=Math.Pow(2,this.trackBarCompositeFrame.Value).ToString();
		}
		/// <summary>
		/// comboBoxLogLevel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxLogLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Level 0 unticks logging and any other level ticks it. The user can still change the
			// box by hand afterwards, and OK saves both values separately.
			if(comboBoxLogLevel.SelectedIndex==0){
				checkBoxLogging.Checked=false;
			}else{
				checkBoxLogging.Checked=true;
			}
		}
		/// <summary>
		/// checkBoxIsPlaySound
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxIsPlaySound_CheckedChanged(object sender, System.EventArgs e)
		{
			// When the list is disabled, its selection is still saved to soundPath on OK.
			if(checkBoxIsPlaySound.Checked){
				comboBoxSoundStyle.Enabled=true;
			}else{
				comboBoxSoundStyle.Enabled=false;
			}
		}
		/// <summary>
		/// buttonBrowse
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			try{
				string basePath="";

				// The browser starts in the folder currently typed if it exists, otherwise in
				// appdataDir.
				if(Directory.Exists(this.textBoxDirPath.Text)){
					basePath=this.textBoxDirPath.Text;
				}else{
					basePath=FormARPLA.appdataDir;
				}

				using(FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog()){
					folderBrowserDialog1.Description = "Select Directory";
					folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
					folderBrowserDialog1.SelectedPath = basePath;
					folderBrowserDialog1.ShowNewFolderButton = true;
					if(folderBrowserDialog1.ShowDialog(this)==DialogResult.OK){
								// A trailing backslash is added to the path chosen here. A path
								// typed by hand is kept exactly as entered.
								this.textBoxDirPath.Text=folderBrowserDialog1.SelectedPath+"\\";
					}
				}
			}catch(Exception ex){
				// Any exception from the dialog is shown to the user instead of being passed up to
				// the caller.
				MessageBox.Show(ex.Message,"ERROR",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// FormConfig_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormConfig_Load(object sender, System.EventArgs e)
		{}
		/// <summary>
		/// trackBarLaplacianFilterMag_Scroll
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trackBarLaplacianFilterMag_Scroll(object sender, System.EventArgs e) {
			// The value is written straight to the parent on every scroll, so it takes effect even
			// if the dialog is closed without OK.
			this.parent.LaplacianFilterMagParameter = this.trackBarLaplacianFilterMag.Value;
			this.labelLaplacianFilterMagValue.Text  = this.trackBarLaplacianFilterMag.Value.ToString();
		}
		/// <summary>
		/// checkBoxIsEnableCompressor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxIsEnableCompressor_CheckedChanged(object sender, System.EventArgs e){
			if(checkBoxIsEnableCompressor.Checked){
				labelCompressorName.Enabled=true;
			}else{
				labelCompressorName.Enabled=false;
			}
			
			// The warning appears only when the box differs from the parent's saved state.
			// Switching it on shows the warning, switching it back does not, and the calls made
			// from loadConfig never show it.
			if(parent.IsEnableCompressor!=checkBoxIsEnableCompressor.Checked){
				MessageBox.Show(ResourceARPLA.MsgReconfigCompressor,"CAUTION",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// trackBarPeakRatio_Scroll
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void trackBarPeakRatio_Scroll(object sender, System.EventArgs e) {
			this.labelPeakRatioValue.Text  = this.trackBarPeakRatio.Value.ToString();
		}
		/// <summary>
		/// checkBoxIsUseFromCurrentScreen
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void checkBoxIsUseFromCurrentScreen_CheckedChanged(object sender, System.EventArgs e) {
			// This fires only on a change. If IsFromScreen loads as false, the button keeps
			// whatever Enabled state the resources give it.
			this.buttonFromScreenConf.Enabled=this.checkBoxIsUseFromCurrentScreen.Checked;
		}
		/// <summary>
		/// buttonFromScreenConf
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonFromScreenConf_Click(object sender, System.EventArgs e) {
			// The work is handed to the parent, which owns the screen settings. This dialog only
			// opens them.
			this.parent.ShowConfigFormScreen();
		}
		/// <summary>
		/// buttonGridImagePath
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonGridImagePath_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Multiselect = false;
			openFileDialog.Filter = "画像ファイル(*.bmp;*.png)|*.bmp;*.png";
			// InitialDirectory is set only when a path is already filled in. Otherwise the dialog
			// picks its own start folder.
			if(this.textBoxGridImagePath.Text!=""){
				openFileDialog.InitialDirectory=Path.GetDirectoryName(this.textBoxGridImagePath.Text);
			}
			if(openFileDialog.ShowDialog()== DialogResult.OK) {
				this.textBoxGridImagePath.Text = openFileDialog.FileName;
			}
			// The dialog is disposed by hand here, which the browse handler does with a using
			// block instead.
			openFileDialog.Dispose();
		}
		#region 自動生成されたコード
		/// <summary>
		/// These controls are created and laid out in InitializeComponent, where the handlers above
		/// are also attached.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.TrackBar trackBarCompositeFrame;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPagePreview;
		private System.Windows.Forms.TabPage tabPageSave;
		private System.Windows.Forms.TabPage tabPageAbout;
		private System.Windows.Forms.GroupBox groupBoxFileNameType;
		private System.Windows.Forms.RadioButton radioButtonIntermediate;
		private System.Windows.Forms.RadioButton radioButtonFinishTime;
		private System.Windows.Forms.RadioButton radioButtonStartTime;
		private System.Windows.Forms.TextBox textBoxDirPath;
		private System.Windows.Forms.Label labelCopyRight;
		private System.Windows.Forms.Label labelProductName;
		private System.Windows.Forms.Label labelFileNamePrefix;
		private System.Windows.Forms.TextBox textBoxFileNamePrefix;
		private System.Windows.Forms.Label labelCompositeFrames;
		private System.Windows.Forms.Label labelSaveDirectory;
		private System.Windows.Forms.Label labelCycleTimeValue;
		private System.Windows.Forms.Label labelCompositeFramesValue;
		private System.Windows.Forms.Label labelCycleTime;
		private System.Windows.Forms.TrackBar trackBarCycleTime;
		private System.Windows.Forms.TabPage tabPageMisc;
		private System.Windows.Forms.CheckBox checkBoxLogging;
		private System.Windows.Forms.ComboBox comboBoxLogLevel;
		private System.Windows.Forms.CheckBox checkBoxIsPlaySound;
		
		private System.Windows.Forms.GroupBox groupBoxLogging;
		
		private System.Windows.Forms.GroupBox groupBoxSound;
		private System.Windows.Forms.ComboBox comboBoxSoundStyle;
		private System.Windows.Forms.Button buttonBrowse;
		
		private System.Windows.Forms.Label labelCycleTimeUnit;
		private System.Windows.Forms.Label labelCompositeFrameUnit;
		
		private System.Windows.Forms.GroupBox groupBoxSrcImageResizeMethod;
		private System.Windows.Forms.RadioButton radioButtonSIBilinear;
		private System.Windows.Forms.RadioButton radioButtonSINearestNeighbor;
		private System.Windows.Forms.RadioButton radioButtonSIBicubic;
		private System.Windows.Forms.CheckBox checkBoxIsUseTrim;
		
		private System.Windows.Forms.GroupBox groupBoxZoomInterpolationMode;
		private System.Windows.Forms.RadioButton radioButtonZoomBicubic;
		private System.Windows.Forms.RadioButton radioButtonZoomBilinear;
		private System.Windows.Forms.RadioButton radioButtonZoomNearestNeighbor;
		
		private System.Windows.Forms.Label labelRecommended;
		private System.Windows.Forms.Label labelWithoutResize;
		
		private System.Windows.Forms.TabPage tabPagePreview2;
		private System.Windows.Forms.GroupBox groupBoxdifferentialFilter;
		private System.Windows.Forms.Label labelLaplacianFilterMagValue;
		private System.Windows.Forms.Label labelLaplacianFilterMag;
		private System.Windows.Forms.TrackBar trackBarLaplacianFilterMag;
		private System.Windows.Forms.RadioButton radioButtonLaplacian;
		private System.Windows.Forms.RadioButton radioButtonPrewitt;
		private System.Windows.Forms.RadioButton radioButtonSobel;
		
		private System.Windows.Forms.GroupBox groupBoxTimer;
		private System.Windows.Forms.CheckBox checkBoxIsCountDown;
		private System.Windows.Forms.CheckBox checkBoxIsEnableCompressor;
		
		private System.Windows.Forms.GroupBox groupBoxCompressor;
		private System.Windows.Forms.Label labelCompressorName;
		
		private System.Windows.Forms.Label labelPeakRatioValue;
		private System.Windows.Forms.Label labelPeakRatio;
		private System.Windows.Forms.TrackBar trackBarPeakRatio;
		private System.Windows.Forms.RadioButton radioButtonNeighborDiff;
		
		private System.Windows.Forms.TabPage tabPagePreview3;
		private System.Windows.Forms.GroupBox groupBoxGridImage;
		private System.Windows.Forms.Label labelPercent;
		private System.Windows.Forms.Label labelTransparency;
		private System.Windows.Forms.NumericUpDown numericUpDownTransparancy;
		private System.Windows.Forms.CheckBox checkBoxIsUseFromCurrentScreen;
		private System.Windows.Forms.Button buttonGridImagePath;
		private System.Windows.Forms.TextBox textBoxGridImagePath;
		private System.Windows.Forms.Button buttonFromScreenConf;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's components container is released only during explicit disposal,
			// before the base Form cleans up the controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
			this.buttonOK = new System.Windows.Forms.Button();
			this.trackBarCompositeFrame = new System.Windows.Forms.TrackBar();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPagePreview = new System.Windows.Forms.TabPage();
			this.groupBoxZoomInterpolationMode = new System.Windows.Forms.GroupBox();
			this.labelRecommended = new System.Windows.Forms.Label();
			this.radioButtonZoomBicubic = new System.Windows.Forms.RadioButton();
			this.radioButtonZoomBilinear = new System.Windows.Forms.RadioButton();
			this.radioButtonZoomNearestNeighbor = new System.Windows.Forms.RadioButton();
			this.groupBoxSrcImageResizeMethod = new System.Windows.Forms.GroupBox();
			this.labelWithoutResize = new System.Windows.Forms.Label();
			this.checkBoxIsUseTrim = new System.Windows.Forms.CheckBox();
			this.radioButtonSIBicubic = new System.Windows.Forms.RadioButton();
			this.radioButtonSIBilinear = new System.Windows.Forms.RadioButton();
			this.radioButtonSINearestNeighbor = new System.Windows.Forms.RadioButton();
			this.labelCompositeFrameUnit = new System.Windows.Forms.Label();
			this.labelCycleTimeUnit = new System.Windows.Forms.Label();
			this.labelCycleTimeValue = new System.Windows.Forms.Label();
			this.labelCompositeFramesValue = new System.Windows.Forms.Label();
			this.labelCycleTime = new System.Windows.Forms.Label();
			this.trackBarCycleTime = new System.Windows.Forms.TrackBar();
			this.labelCompositeFrames = new System.Windows.Forms.Label();
			this.tabPagePreview2 = new System.Windows.Forms.TabPage();
			this.labelPeakRatioValue = new System.Windows.Forms.Label();
			this.labelPeakRatio = new System.Windows.Forms.Label();
			this.trackBarPeakRatio = new System.Windows.Forms.TrackBar();
			this.groupBoxdifferentialFilter = new System.Windows.Forms.GroupBox();
			this.radioButtonNeighborDiff = new System.Windows.Forms.RadioButton();
			this.radioButtonLaplacian = new System.Windows.Forms.RadioButton();
			this.radioButtonPrewitt = new System.Windows.Forms.RadioButton();
			this.radioButtonSobel = new System.Windows.Forms.RadioButton();
			this.labelLaplacianFilterMagValue = new System.Windows.Forms.Label();
			this.labelLaplacianFilterMag = new System.Windows.Forms.Label();
			this.trackBarLaplacianFilterMag = new System.Windows.Forms.TrackBar();
			this.tabPagePreview3 = new System.Windows.Forms.TabPage();
			this.groupBoxGridImage = new System.Windows.Forms.GroupBox();
			this.buttonFromScreenConf = new System.Windows.Forms.Button();
			this.labelPercent = new System.Windows.Forms.Label();
			this.labelTransparency = new System.Windows.Forms.Label();
			this.numericUpDownTransparancy = new System.Windows.Forms.NumericUpDown();
			this.checkBoxIsUseFromCurrentScreen = new System.Windows.Forms.CheckBox();
			this.buttonGridImagePath = new System.Windows.Forms.Button();
			this.textBoxGridImagePath = new System.Windows.Forms.TextBox();
			this.tabPageSave = new System.Windows.Forms.TabPage();
			this.groupBoxCompressor = new System.Windows.Forms.GroupBox();
			this.labelCompressorName = new System.Windows.Forms.Label();
			this.checkBoxIsEnableCompressor = new System.Windows.Forms.CheckBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelSaveDirectory = new System.Windows.Forms.Label();
			this.labelFileNamePrefix = new System.Windows.Forms.Label();
			this.textBoxFileNamePrefix = new System.Windows.Forms.TextBox();
			this.groupBoxFileNameType = new System.Windows.Forms.GroupBox();
			this.radioButtonIntermediate = new System.Windows.Forms.RadioButton();
			this.radioButtonFinishTime = new System.Windows.Forms.RadioButton();
			this.radioButtonStartTime = new System.Windows.Forms.RadioButton();
			this.textBoxDirPath = new System.Windows.Forms.TextBox();
			this.tabPageMisc = new System.Windows.Forms.TabPage();
			this.groupBoxTimer = new System.Windows.Forms.GroupBox();
			this.checkBoxIsCountDown = new System.Windows.Forms.CheckBox();
			this.groupBoxLogging = new System.Windows.Forms.GroupBox();
			this.checkBoxLogging = new System.Windows.Forms.CheckBox();
			this.comboBoxLogLevel = new System.Windows.Forms.ComboBox();
			this.groupBoxSound = new System.Windows.Forms.GroupBox();
			this.comboBoxSoundStyle = new System.Windows.Forms.ComboBox();
			this.checkBoxIsPlaySound = new System.Windows.Forms.CheckBox();
			this.tabPageAbout = new System.Windows.Forms.TabPage();
			this.labelCopyRight = new System.Windows.Forms.Label();
			this.labelProductName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCompositeFrame)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPagePreview.SuspendLayout();
			this.groupBoxZoomInterpolationMode.SuspendLayout();
			this.groupBoxSrcImageResizeMethod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCycleTime)).BeginInit();
			this.tabPagePreview2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPeakRatio)).BeginInit();
			this.groupBoxdifferentialFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLaplacianFilterMag)).BeginInit();
			this.tabPagePreview3.SuspendLayout();
			this.groupBoxGridImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransparancy)).BeginInit();
			this.tabPageSave.SuspendLayout();
			this.groupBoxCompressor.SuspendLayout();
			this.groupBoxFileNameType.SuspendLayout();
			this.tabPageMisc.SuspendLayout();
			this.groupBoxTimer.SuspendLayout();
			this.groupBoxLogging.SuspendLayout();
			this.groupBoxSound.SuspendLayout();
			this.tabPageAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// trackBarCompositeFrame
			// 
			this.trackBarCompositeFrame.LargeChange = 1;
			resources.ApplyResources(this.trackBarCompositeFrame, "trackBarCompositeFrame");
			this.trackBarCompositeFrame.Maximum = 4;
			this.trackBarCompositeFrame.Name = "trackBarCompositeFrame";
			this.trackBarCompositeFrame.Scroll += new System.EventHandler(this.trackBarCompositeFrame_Scroll);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPagePreview);
			this.tabControl1.Controls.Add(this.tabPagePreview2);
			this.tabControl1.Controls.Add(this.tabPagePreview3);
			this.tabControl1.Controls.Add(this.tabPageSave);
			this.tabControl1.Controls.Add(this.tabPageMisc);
			this.tabControl1.Controls.Add(this.tabPageAbout);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPagePreview
			// 
			this.tabPagePreview.BackColor = System.Drawing.Color.Transparent;
			this.tabPagePreview.Controls.Add(this.groupBoxZoomInterpolationMode);
			this.tabPagePreview.Controls.Add(this.groupBoxSrcImageResizeMethod);
			this.tabPagePreview.Controls.Add(this.labelCompositeFrameUnit);
			this.tabPagePreview.Controls.Add(this.labelCycleTimeUnit);
			this.tabPagePreview.Controls.Add(this.labelCycleTimeValue);
			this.tabPagePreview.Controls.Add(this.labelCompositeFramesValue);
			this.tabPagePreview.Controls.Add(this.labelCycleTime);
			this.tabPagePreview.Controls.Add(this.trackBarCycleTime);
			this.tabPagePreview.Controls.Add(this.labelCompositeFrames);
			this.tabPagePreview.Controls.Add(this.trackBarCompositeFrame);
			resources.ApplyResources(this.tabPagePreview, "tabPagePreview");
			this.tabPagePreview.Name = "tabPagePreview";
			this.tabPagePreview.UseVisualStyleBackColor = true;
			// 
			// groupBoxZoomInterpolationMode
			// 
			this.groupBoxZoomInterpolationMode.Controls.Add(this.labelRecommended);
			this.groupBoxZoomInterpolationMode.Controls.Add(this.radioButtonZoomBicubic);
			this.groupBoxZoomInterpolationMode.Controls.Add(this.radioButtonZoomBilinear);
			this.groupBoxZoomInterpolationMode.Controls.Add(this.radioButtonZoomNearestNeighbor);
			resources.ApplyResources(this.groupBoxZoomInterpolationMode, "groupBoxZoomInterpolationMode");
			this.groupBoxZoomInterpolationMode.Name = "groupBoxZoomInterpolationMode";
			this.groupBoxZoomInterpolationMode.TabStop = false;
			// 
			// labelRecommended
			// 
			resources.ApplyResources(this.labelRecommended, "labelRecommended");
			this.labelRecommended.Name = "labelRecommended";
			// 
			// radioButtonZoomBicubic
			// 
			resources.ApplyResources(this.radioButtonZoomBicubic, "radioButtonZoomBicubic");
			this.radioButtonZoomBicubic.Name = "radioButtonZoomBicubic";
			this.radioButtonZoomBicubic.TabStop = true;
			this.radioButtonZoomBicubic.UseVisualStyleBackColor = true;
			// 
			// radioButtonZoomBilinear
			// 
			resources.ApplyResources(this.radioButtonZoomBilinear, "radioButtonZoomBilinear");
			this.radioButtonZoomBilinear.Name = "radioButtonZoomBilinear";
			this.radioButtonZoomBilinear.TabStop = true;
			this.radioButtonZoomBilinear.UseVisualStyleBackColor = true;
			// 
			// radioButtonZoomNearestNeighbor
			// 
			resources.ApplyResources(this.radioButtonZoomNearestNeighbor, "radioButtonZoomNearestNeighbor");
			this.radioButtonZoomNearestNeighbor.Name = "radioButtonZoomNearestNeighbor";
			this.radioButtonZoomNearestNeighbor.TabStop = true;
			this.radioButtonZoomNearestNeighbor.UseVisualStyleBackColor = true;
			// 
			// groupBoxSrcImageResizeMethod
			// 
			this.groupBoxSrcImageResizeMethod.Controls.Add(this.labelWithoutResize);
			this.groupBoxSrcImageResizeMethod.Controls.Add(this.checkBoxIsUseTrim);
			this.groupBoxSrcImageResizeMethod.Controls.Add(this.radioButtonSIBicubic);
			this.groupBoxSrcImageResizeMethod.Controls.Add(this.radioButtonSIBilinear);
			this.groupBoxSrcImageResizeMethod.Controls.Add(this.radioButtonSINearestNeighbor);
			resources.ApplyResources(this.groupBoxSrcImageResizeMethod, "groupBoxSrcImageResizeMethod");
			this.groupBoxSrcImageResizeMethod.Name = "groupBoxSrcImageResizeMethod";
			this.groupBoxSrcImageResizeMethod.TabStop = false;
			// 
			// labelWithoutResize
			// 
			resources.ApplyResources(this.labelWithoutResize, "labelWithoutResize");
			this.labelWithoutResize.Name = "labelWithoutResize";
			// 
			// checkBoxIsUseTrim
			// 
			resources.ApplyResources(this.checkBoxIsUseTrim, "checkBoxIsUseTrim");
			this.checkBoxIsUseTrim.Name = "checkBoxIsUseTrim";
			this.checkBoxIsUseTrim.UseVisualStyleBackColor = true;
			// 
			// radioButtonSIBicubic
			// 
			resources.ApplyResources(this.radioButtonSIBicubic, "radioButtonSIBicubic");
			this.radioButtonSIBicubic.Name = "radioButtonSIBicubic";
			this.radioButtonSIBicubic.TabStop = true;
			this.radioButtonSIBicubic.UseVisualStyleBackColor = true;
			// 
			// radioButtonSIBilinear
			// 
			resources.ApplyResources(this.radioButtonSIBilinear, "radioButtonSIBilinear");
			this.radioButtonSIBilinear.Name = "radioButtonSIBilinear";
			this.radioButtonSIBilinear.TabStop = true;
			this.radioButtonSIBilinear.UseVisualStyleBackColor = true;
			// 
			// radioButtonSINearestNeighbor
			// 
			resources.ApplyResources(this.radioButtonSINearestNeighbor, "radioButtonSINearestNeighbor");
			this.radioButtonSINearestNeighbor.Name = "radioButtonSINearestNeighbor";
			this.radioButtonSINearestNeighbor.TabStop = true;
			this.radioButtonSINearestNeighbor.UseVisualStyleBackColor = true;
			// 
			// labelCompositeFrameUnit
			// 
			resources.ApplyResources(this.labelCompositeFrameUnit, "labelCompositeFrameUnit");
			this.labelCompositeFrameUnit.Name = "labelCompositeFrameUnit";
			// 
			// labelCycleTimeUnit
			// 
			resources.ApplyResources(this.labelCycleTimeUnit, "labelCycleTimeUnit");
			this.labelCycleTimeUnit.Name = "labelCycleTimeUnit";
			// 
			// labelCycleTimeValue
			// 
			resources.ApplyResources(this.labelCycleTimeValue, "labelCycleTimeValue");
			this.labelCycleTimeValue.Name = "labelCycleTimeValue";
			// 
			// labelCompositeFramesValue
			// 
			resources.ApplyResources(this.labelCompositeFramesValue, "labelCompositeFramesValue");
			this.labelCompositeFramesValue.Name = "labelCompositeFramesValue";
			// 
			// labelCycleTime
			// 
			resources.ApplyResources(this.labelCycleTime, "labelCycleTime");
			this.labelCycleTime.Name = "labelCycleTime";
			// 
			// trackBarCycleTime
			// 
			resources.ApplyResources(this.trackBarCycleTime, "trackBarCycleTime");
			this.trackBarCycleTime.Maximum = 100;
			this.trackBarCycleTime.Minimum = 1;
			this.trackBarCycleTime.Name = "trackBarCycleTime";
			this.trackBarCycleTime.TickFrequency = 10;
			this.trackBarCycleTime.Value = 10;
			this.trackBarCycleTime.Scroll += new System.EventHandler(this.trackBarCycleTime_Scroll);
			// 
			// labelCompositeFrames
			// 
			resources.ApplyResources(this.labelCompositeFrames, "labelCompositeFrames");
			this.labelCompositeFrames.Name = "labelCompositeFrames";
			// 
			// tabPagePreview2
			// 
			this.tabPagePreview2.Controls.Add(this.labelPeakRatioValue);
			this.tabPagePreview2.Controls.Add(this.labelPeakRatio);
			this.tabPagePreview2.Controls.Add(this.trackBarPeakRatio);
			this.tabPagePreview2.Controls.Add(this.groupBoxdifferentialFilter);
			resources.ApplyResources(this.tabPagePreview2, "tabPagePreview2");
			this.tabPagePreview2.Name = "tabPagePreview2";
			this.tabPagePreview2.UseVisualStyleBackColor = true;
			// 
			// labelPeakRatioValue
			// 
			resources.ApplyResources(this.labelPeakRatioValue, "labelPeakRatioValue");
			this.labelPeakRatioValue.Name = "labelPeakRatioValue";
			// 
			// labelPeakRatio
			// 
			resources.ApplyResources(this.labelPeakRatio, "labelPeakRatio");
			this.labelPeakRatio.Name = "labelPeakRatio";
			// 
			// trackBarPeakRatio
			// 
			resources.ApplyResources(this.trackBarPeakRatio, "trackBarPeakRatio");
			this.trackBarPeakRatio.Maximum = 100;
			this.trackBarPeakRatio.Name = "trackBarPeakRatio";
			this.trackBarPeakRatio.TickFrequency = 10;
			this.trackBarPeakRatio.Value = 50;
			this.trackBarPeakRatio.Scroll += new System.EventHandler(this.trackBarPeakRatio_Scroll);
			// 
			// groupBoxdifferentialFilter
			// 
			this.groupBoxdifferentialFilter.Controls.Add(this.radioButtonNeighborDiff);
			this.groupBoxdifferentialFilter.Controls.Add(this.radioButtonLaplacian);
			this.groupBoxdifferentialFilter.Controls.Add(this.radioButtonPrewitt);
			this.groupBoxdifferentialFilter.Controls.Add(this.radioButtonSobel);
			this.groupBoxdifferentialFilter.Controls.Add(this.labelLaplacianFilterMagValue);
			this.groupBoxdifferentialFilter.Controls.Add(this.labelLaplacianFilterMag);
			this.groupBoxdifferentialFilter.Controls.Add(this.trackBarLaplacianFilterMag);
			resources.ApplyResources(this.groupBoxdifferentialFilter, "groupBoxdifferentialFilter");
			this.groupBoxdifferentialFilter.Name = "groupBoxdifferentialFilter";
			this.groupBoxdifferentialFilter.TabStop = false;
			// 
			// radioButtonNeighborDiff
			// 
			resources.ApplyResources(this.radioButtonNeighborDiff, "radioButtonNeighborDiff");
			this.radioButtonNeighborDiff.Name = "radioButtonNeighborDiff";
			this.radioButtonNeighborDiff.TabStop = true;
			this.radioButtonNeighborDiff.UseVisualStyleBackColor = true;
			// 
			// radioButtonLaplacian
			// 
			resources.ApplyResources(this.radioButtonLaplacian, "radioButtonLaplacian");
			this.radioButtonLaplacian.Name = "radioButtonLaplacian";
			this.radioButtonLaplacian.TabStop = true;
			this.radioButtonLaplacian.UseVisualStyleBackColor = true;
			// 
			// radioButtonPrewitt
			// 
			resources.ApplyResources(this.radioButtonPrewitt, "radioButtonPrewitt");
			this.radioButtonPrewitt.Name = "radioButtonPrewitt";
			this.radioButtonPrewitt.TabStop = true;
			this.radioButtonPrewitt.UseVisualStyleBackColor = true;
			// 
			// radioButtonSobel
			// 
			resources.ApplyResources(this.radioButtonSobel, "radioButtonSobel");
			this.radioButtonSobel.Name = "radioButtonSobel";
			this.radioButtonSobel.TabStop = true;
			this.radioButtonSobel.UseVisualStyleBackColor = true;
			// 
			// labelLaplacianFilterMagValue
			// 
			resources.ApplyResources(this.labelLaplacianFilterMagValue, "labelLaplacianFilterMagValue");
			this.labelLaplacianFilterMagValue.Name = "labelLaplacianFilterMagValue";
			// 
			// labelLaplacianFilterMag
			// 
			resources.ApplyResources(this.labelLaplacianFilterMag, "labelLaplacianFilterMag");
			this.labelLaplacianFilterMag.Name = "labelLaplacianFilterMag";
			// 
			// trackBarLaplacianFilterMag
			// 
			this.trackBarLaplacianFilterMag.LargeChange = 2;
			resources.ApplyResources(this.trackBarLaplacianFilterMag, "trackBarLaplacianFilterMag");
			this.trackBarLaplacianFilterMag.Maximum = 7;
			this.trackBarLaplacianFilterMag.Name = "trackBarLaplacianFilterMag";
			this.trackBarLaplacianFilterMag.Scroll += new System.EventHandler(this.trackBarLaplacianFilterMag_Scroll);
			// 
			// tabPagePreview3
			// 
			this.tabPagePreview3.Controls.Add(this.groupBoxGridImage);
			resources.ApplyResources(this.tabPagePreview3, "tabPagePreview3");
			this.tabPagePreview3.Name = "tabPagePreview3";
			this.tabPagePreview3.UseVisualStyleBackColor = true;
			// 
			// groupBoxGridImage
			// 
			this.groupBoxGridImage.Controls.Add(this.buttonFromScreenConf);
			this.groupBoxGridImage.Controls.Add(this.labelPercent);
			this.groupBoxGridImage.Controls.Add(this.labelTransparency);
			this.groupBoxGridImage.Controls.Add(this.numericUpDownTransparancy);
			this.groupBoxGridImage.Controls.Add(this.checkBoxIsUseFromCurrentScreen);
			this.groupBoxGridImage.Controls.Add(this.buttonGridImagePath);
			this.groupBoxGridImage.Controls.Add(this.textBoxGridImagePath);
			resources.ApplyResources(this.groupBoxGridImage, "groupBoxGridImage");
			this.groupBoxGridImage.Name = "groupBoxGridImage";
			this.groupBoxGridImage.TabStop = false;
			// 
			// buttonFromScreenConf
			// 
			resources.ApplyResources(this.buttonFromScreenConf, "buttonFromScreenConf");
			this.buttonFromScreenConf.Name = "buttonFromScreenConf";
			this.buttonFromScreenConf.UseVisualStyleBackColor = true;
			this.buttonFromScreenConf.Click += new System.EventHandler(this.buttonFromScreenConf_Click);
			// 
			// labelPercent
			// 
			resources.ApplyResources(this.labelPercent, "labelPercent");
			this.labelPercent.Name = "labelPercent";
			// 
			// labelTransparency
			// 
			resources.ApplyResources(this.labelTransparency, "labelTransparency");
			this.labelTransparency.Name = "labelTransparency";
			// 
			// numericUpDownTransparancy
			// 
			resources.ApplyResources(this.numericUpDownTransparancy, "numericUpDownTransparancy");
			this.numericUpDownTransparancy.Name = "numericUpDownTransparancy";
			this.numericUpDownTransparancy.Value = new decimal(new int[] {
																			 50,
																			 0,
																			 0,
																			 0});
			// 
			// checkBoxIsUseFromCurrentScreen
			// 
			resources.ApplyResources(this.checkBoxIsUseFromCurrentScreen, "checkBoxIsUseFromCurrentScreen");
			this.checkBoxIsUseFromCurrentScreen.Name = "checkBoxIsUseFromCurrentScreen";
			this.checkBoxIsUseFromCurrentScreen.UseVisualStyleBackColor = true;
			this.checkBoxIsUseFromCurrentScreen.CheckedChanged += new System.EventHandler(this.checkBoxIsUseFromCurrentScreen_CheckedChanged);
			// 
			// buttonGridImagePath
			// 
			resources.ApplyResources(this.buttonGridImagePath, "buttonGridImagePath");
			this.buttonGridImagePath.Name = "buttonGridImagePath";
			this.buttonGridImagePath.UseVisualStyleBackColor = true;
			this.buttonGridImagePath.Click += new System.EventHandler(this.buttonGridImagePath_Click);
			// 
			// textBoxGridImagePath
			// 
			resources.ApplyResources(this.textBoxGridImagePath, "textBoxGridImagePath");
			this.textBoxGridImagePath.Name = "textBoxGridImagePath";
			// 
			// tabPageSave
			// 
			this.tabPageSave.BackColor = System.Drawing.Color.Transparent;
			this.tabPageSave.Controls.Add(this.groupBoxCompressor);
			this.tabPageSave.Controls.Add(this.buttonBrowse);
			this.tabPageSave.Controls.Add(this.labelSaveDirectory);
			this.tabPageSave.Controls.Add(this.labelFileNamePrefix);
			this.tabPageSave.Controls.Add(this.textBoxFileNamePrefix);
			this.tabPageSave.Controls.Add(this.groupBoxFileNameType);
			this.tabPageSave.Controls.Add(this.textBoxDirPath);
			resources.ApplyResources(this.tabPageSave, "tabPageSave");
			this.tabPageSave.Name = "tabPageSave";
			this.tabPageSave.UseVisualStyleBackColor = true;
			// 
			// groupBoxCompressor
			// 
			this.groupBoxCompressor.Controls.Add(this.labelCompressorName);
			this.groupBoxCompressor.Controls.Add(this.checkBoxIsEnableCompressor);
			resources.ApplyResources(this.groupBoxCompressor, "groupBoxCompressor");
			this.groupBoxCompressor.Name = "groupBoxCompressor";
			this.groupBoxCompressor.TabStop = false;
			// 
			// labelCompressorName
			// 
			resources.ApplyResources(this.labelCompressorName, "labelCompressorName");
			this.labelCompressorName.Name = "labelCompressorName";
			// 
			// checkBoxIsEnableCompressor
			// 
			resources.ApplyResources(this.checkBoxIsEnableCompressor, "checkBoxIsEnableCompressor");
			this.checkBoxIsEnableCompressor.Name = "checkBoxIsEnableCompressor";
			this.checkBoxIsEnableCompressor.UseVisualStyleBackColor = true;
			this.checkBoxIsEnableCompressor.CheckedChanged += new System.EventHandler(this.checkBoxIsEnableCompressor_CheckedChanged);
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// labelSaveDirectory
			// 
			resources.ApplyResources(this.labelSaveDirectory, "labelSaveDirectory");
			this.labelSaveDirectory.Name = "labelSaveDirectory";
			// 
			// labelFileNamePrefix
			// 
			resources.ApplyResources(this.labelFileNamePrefix, "labelFileNamePrefix");
			this.labelFileNamePrefix.Name = "labelFileNamePrefix";
			// 
			// textBoxFileNamePrefix
			// 
			resources.ApplyResources(this.textBoxFileNamePrefix, "textBoxFileNamePrefix");
			this.textBoxFileNamePrefix.Name = "textBoxFileNamePrefix";
			// 
			// groupBoxFileNameType
			// 
			this.groupBoxFileNameType.Controls.Add(this.radioButtonIntermediate);
			this.groupBoxFileNameType.Controls.Add(this.radioButtonFinishTime);
			this.groupBoxFileNameType.Controls.Add(this.radioButtonStartTime);
			resources.ApplyResources(this.groupBoxFileNameType, "groupBoxFileNameType");
			this.groupBoxFileNameType.Name = "groupBoxFileNameType";
			this.groupBoxFileNameType.TabStop = false;
			// 
			// radioButtonIntermediate
			// 
			resources.ApplyResources(this.radioButtonIntermediate, "radioButtonIntermediate");
			this.radioButtonIntermediate.Name = "radioButtonIntermediate";
			this.radioButtonIntermediate.UseVisualStyleBackColor = true;
			// 
			// radioButtonFinishTime
			// 
			resources.ApplyResources(this.radioButtonFinishTime, "radioButtonFinishTime");
			this.radioButtonFinishTime.Name = "radioButtonFinishTime";
			this.radioButtonFinishTime.UseVisualStyleBackColor = true;
			// 
			// radioButtonStartTime
			// 
			resources.ApplyResources(this.radioButtonStartTime, "radioButtonStartTime");
			this.radioButtonStartTime.Checked = true;
			this.radioButtonStartTime.Name = "radioButtonStartTime";
			this.radioButtonStartTime.TabStop = true;
			this.radioButtonStartTime.UseVisualStyleBackColor = true;
			// 
			// textBoxDirPath
			// 
			resources.ApplyResources(this.textBoxDirPath, "textBoxDirPath");
			this.textBoxDirPath.Name = "textBoxDirPath";
			// 
			// tabPageMisc
			// 
			this.tabPageMisc.Controls.Add(this.groupBoxTimer);
			this.tabPageMisc.Controls.Add(this.groupBoxLogging);
			this.tabPageMisc.Controls.Add(this.groupBoxSound);
			resources.ApplyResources(this.tabPageMisc, "tabPageMisc");
			this.tabPageMisc.Name = "tabPageMisc";
			this.tabPageMisc.UseVisualStyleBackColor = true;
			// 
			// groupBoxTimer
			// 
			this.groupBoxTimer.Controls.Add(this.checkBoxIsCountDown);
			resources.ApplyResources(this.groupBoxTimer, "groupBoxTimer");
			this.groupBoxTimer.Name = "groupBoxTimer";
			this.groupBoxTimer.TabStop = false;
			// 
			// checkBoxIsCountDown
			// 
			resources.ApplyResources(this.checkBoxIsCountDown, "checkBoxIsCountDown");
			this.checkBoxIsCountDown.Name = "checkBoxIsCountDown";
			this.checkBoxIsCountDown.UseVisualStyleBackColor = true;
			// 
			// groupBoxLogging
			// 
			this.groupBoxLogging.Controls.Add(this.checkBoxLogging);
			this.groupBoxLogging.Controls.Add(this.comboBoxLogLevel);
			resources.ApplyResources(this.groupBoxLogging, "groupBoxLogging");
			this.groupBoxLogging.Name = "groupBoxLogging";
			this.groupBoxLogging.TabStop = false;
			// 
			// checkBoxLogging
			// 
			resources.ApplyResources(this.checkBoxLogging, "checkBoxLogging");
			this.checkBoxLogging.Name = "checkBoxLogging";
			this.checkBoxLogging.UseVisualStyleBackColor = true;
			// 
			// comboBoxLogLevel
			// 
			this.comboBoxLogLevel.AutoCompleteCustomSource.AddRange(new string[] {
																					 resources.GetString("comboBoxLogLevel.AutoCompleteCustomSource")});
			this.comboBoxLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLogLevel.FormattingEnabled = true;
			this.comboBoxLogLevel.Items.AddRange(new object[] {
																  resources.GetString("comboBoxLogLevel.Items"),
																  resources.GetString("comboBoxLogLevel.Items1"),
																  resources.GetString("comboBoxLogLevel.Items2"),
																  resources.GetString("comboBoxLogLevel.Items3"),
																  resources.GetString("comboBoxLogLevel.Items4"),
																  resources.GetString("comboBoxLogLevel.Items5")});
			resources.ApplyResources(this.comboBoxLogLevel, "comboBoxLogLevel");
			this.comboBoxLogLevel.Name = "comboBoxLogLevel";
			this.comboBoxLogLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxLogLevel_SelectedIndexChanged);
			// 
			// groupBoxSound
			// 
			this.groupBoxSound.Controls.Add(this.comboBoxSoundStyle);
			this.groupBoxSound.Controls.Add(this.checkBoxIsPlaySound);
			resources.ApplyResources(this.groupBoxSound, "groupBoxSound");
			this.groupBoxSound.Name = "groupBoxSound";
			this.groupBoxSound.TabStop = false;
			// 
			// comboBoxSoundStyle
			// 
			this.comboBoxSoundStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSoundStyle.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxSoundStyle, "comboBoxSoundStyle");
			this.comboBoxSoundStyle.Name = "comboBoxSoundStyle";
			// 
			// checkBoxIsPlaySound
			// 
			resources.ApplyResources(this.checkBoxIsPlaySound, "checkBoxIsPlaySound");
			this.checkBoxIsPlaySound.Name = "checkBoxIsPlaySound";
			this.checkBoxIsPlaySound.UseVisualStyleBackColor = true;
			this.checkBoxIsPlaySound.CheckedChanged += new System.EventHandler(this.checkBoxIsPlaySound_CheckedChanged);
			// 
			// tabPageAbout
			// 
			this.tabPageAbout.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAbout.Controls.Add(this.labelCopyRight);
			this.tabPageAbout.Controls.Add(this.labelProductName);
			resources.ApplyResources(this.tabPageAbout, "tabPageAbout");
			this.tabPageAbout.Name = "tabPageAbout";
			this.tabPageAbout.UseVisualStyleBackColor = true;
			// 
			// labelCopyRight
			// 
			resources.ApplyResources(this.labelCopyRight, "labelCopyRight");
			this.labelCopyRight.Name = "labelCopyRight";
			// 
			// labelProductName
			// 
			resources.ApplyResources(this.labelProductName, "labelProductName");
			this.labelProductName.Name = "labelProductName";
			// 
			// FormConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfig";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.trackBarCompositeFrame)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPagePreview.ResumeLayout(false);
			this.tabPagePreview.PerformLayout();
			this.groupBoxZoomInterpolationMode.ResumeLayout(false);
			this.groupBoxZoomInterpolationMode.PerformLayout();
			this.groupBoxSrcImageResizeMethod.ResumeLayout(false);
			this.groupBoxSrcImageResizeMethod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarCycleTime)).EndInit();
			this.tabPagePreview2.ResumeLayout(false);
			this.tabPagePreview2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPeakRatio)).EndInit();
			this.groupBoxdifferentialFilter.ResumeLayout(false);
			this.groupBoxdifferentialFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLaplacianFilterMag)).EndInit();
			this.tabPagePreview3.ResumeLayout(false);
			this.groupBoxGridImage.ResumeLayout(false);
			this.groupBoxGridImage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTransparancy)).EndInit();
			this.tabPageSave.ResumeLayout(false);
			this.tabPageSave.PerformLayout();
			this.groupBoxCompressor.ResumeLayout(false);
			this.groupBoxCompressor.PerformLayout();
			this.groupBoxFileNameType.ResumeLayout(false);
			this.groupBoxFileNameType.PerformLayout();
			this.tabPageMisc.ResumeLayout(false);
			this.groupBoxTimer.ResumeLayout(false);
			this.groupBoxTimer.PerformLayout();
			this.groupBoxLogging.ResumeLayout(false);
			this.groupBoxLogging.PerformLayout();
			this.groupBoxSound.ResumeLayout(false);
			this.groupBoxSound.PerformLayout();
			this.tabPageAbout.ResumeLayout(false);
			this.tabPageAbout.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
