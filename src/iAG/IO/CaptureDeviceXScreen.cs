/*
 * Captures a fixed-size rectangle of the screen into a bitmap and lets the user move that
 * rectangle with a small modal dialog. Initialize stores the host used for logging, Activate sets
 * the rectangle's size, ShowProperty sets its top-left corner, and Capture copies the rectangle.
 * Initialize has to come first, because Activate and ShowProperty read the host. Activate has to
 * come before Capture and ShowProperty, because both use width and height, which start at zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.bridenia.iAG.PluginHost;

namespace com.bridenia.iAG.IO.CaptureDeviceXScreen
{
    /// <summary>
    /// 画面の一部(左上X,Y から width x height)をキャプチャするデバイス
    /// </summary>
    public class CaptureDeviceXScreen
    {
        private const string PLUGIN_NAME = "CaptureDevice class for current screen";

        private IiAGPluginHost pluginHost;
        private int width;
        private int height;
        /// <summary>
        /// Top-left corner of the captured rectangle in screen coordinates. It starts at 0,0 and is
        /// changed only by ShowProperty.
        /// </summary>
        private int screenX = 0;
        private int screenY = 0;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="_host">pluginを提供する側のクラス</param>
        public void Initialize(IiAGPluginHost _host)
        {
            pluginHost = _host;
            if (pluginHost.IsLoggingEnable)
                pluginHost.Logging(Loglevel.Info, PLUGIN_NAME + " is initialized.");
        }

        /// <summary>
        /// Only the size is kept: deviceNumber, previewPanel and inHandle are not used, so nothing
        /// is shown in the panel.
        /// </summary>
        public void Activate(int deviceNumber, Panel previewPanel, int _width, int _height, IntPtr inHandle)
        {
            width = _width;
            height = _height;
            if (pluginHost.IsLoggingEnable)
                pluginHost.Logging(Loglevel.Info, PLUGIN_NAME + " is Activated (" + width + "x" + height + ").");
        }

        /// <summary>
        /// 画面をキャプチャ
        /// </summary>
        /// <param name="_isCorrectTurn">写真を正しく回転するか</param>
        /// <returns>画像データ</returns>
        public Bitmap Capture(bool _isCorrectTurn)
        {
            // _isCorrectTurn is not used. Each call makes a new bitmap of the size given to
            // Activate, and the caller owns it.
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Copies the screen area starting at screenX,screenY to the bitmap's own origin
                // 0,0, taking as much as the bitmap's size.
                g.CopyFromScreen(screenX, screenY, 0, 0, bitmap.Size);
            }
            return bitmap;
        }

        /// <summary>
        /// キャプチャする画面の位置(左上X,Y)を設定するウィンドウを表示する。
        /// </summary>
        /// <param name="_handle">ウィンドウのハンドル</param>
        public void ShowProperty(IntPtr _handle)
        {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            Form form = new Form();
            form.Text = "Screen position";
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ClientSize = new Size(220, 100);
            Label labelX = new Label();
            labelX.Text = "X";
            labelX.Location = new Point(12, 14);
            labelX.AutoSize = true;
            NumericUpDown numericUpDownX = new NumericUpDown();
            numericUpDownX.Location = new Point(40, 12);
            // The largest X keeps the rectangle inside the primary screen. For example, a
            // 1920-wide screen and a width of 640 give 1280. Math.Max keeps the maximum at 0 when
            // the rectangle is wider than the screen.
            numericUpDownX.Maximum = Math.Max(0, screen.Width - width);
            // Clamps a stored position that no longer fits, such as one chosen before a larger
            // size was set, because a Value above Maximum is not allowed.
            numericUpDownX.Value = Math.Min(screenX, numericUpDownX.Maximum);
            Label labelY = new Label();
            labelY.Text = "Y";
            labelY.Location = new Point(12, 42);
            labelY.AutoSize = true;
            NumericUpDown numericUpDownY = new NumericUpDown();
            numericUpDownY.Location = new Point(40, 40);
            numericUpDownY.Maximum = Math.Max(0, screen.Height - height);
            numericUpDownY.Value = Math.Min(screenY, numericUpDownY.Maximum);
            Button buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.Location = new Point(133, 68);
            buttonOK.DialogResult = DialogResult.OK;
            form.AcceptButton = buttonOK;
            form.Controls.AddRange(new Control[] { labelX, numericUpDownX, labelY, numericUpDownY, buttonOK });
            // Closing the dialog any way other than OK keeps the previous position.
            if (form.ShowDialog() == DialogResult.OK)
            {
                screenX = (int)numericUpDownX.Value;
                screenY = (int)numericUpDownY.Value;
                if (pluginHost.IsLoggingEnable)
                    pluginHost.Logging(Loglevel.Info, PLUGIN_NAME + ": position is set to " + screenX + "," + screenY + ".");
            }
            // ShowDialog does not dispose the form, so it is disposed here once the values are
            // read.
            form.Dispose();
        }
    }
}
