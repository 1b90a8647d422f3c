/*
 * Lets the user pick one capture device and one compressor from name lists the caller supplies,
 * preselects the entries matching the parent's current CaptureDeviceName and CompressorFilterName,
 * and on OK stores the two chosen list indices in the parent before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.bridenia.ARPLA
{
    /// <summary>
    /// 起動時にカメラとコンプレッサーを選択する。
    /// </summary>
    public class FormCameraSelect : Form
    {
        private FormARPLA parent;
        private Label labelCamera;
        private ListBox listBoxCamera;
        private Label labelCompressor;
        private ListBox listBoxCompressor;
        private Button buttonOK;

        public FormCameraSelect(List<string> deviceNames, List<string> compressorNames, FormARPLA parent_)
        {
            parent = parent_;
            InitializeComponent();

            listBoxCamera.Items.AddRange(deviceNames.ToArray());
            listBoxCompressor.Items.AddRange(compressorNames.ToArray());
            // A saved name missing from the list gives IndexOf -1, which Math.Max turns into the
            // first entry; unlike the compressor list, the camera list must not be empty.
            listBoxCamera.SelectedIndex = Math.Max(0, deviceNames.IndexOf(parent.CaptureDeviceName));
            if (compressorNames.Count > 0)
            {
                listBoxCompressor.SelectedIndex = Math.Max(0, compressorNames.IndexOf(parent.CompressorFilterName));
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            parent.SelectedCameraNum = listBoxCamera.SelectedIndex;
            // Stays -1 when no compressor was listed, since nothing was selected.
            parent.SelectedCompressorFilterNum = listBoxCompressor.SelectedIndex;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelCamera = new System.Windows.Forms.Label();
            this.listBoxCamera = new System.Windows.Forms.ListBox();
            this.labelCompressor = new System.Windows.Forms.Label();
            this.listBoxCompressor = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCamera
            // 
            this.labelCamera.AutoSize = true;
            this.labelCamera.Location = new System.Drawing.Point(12, 9);
            this.labelCamera.Name = "labelCamera";
            this.labelCamera.Text = "Camera";
            // 
            // listBoxCamera
            // 
            this.listBoxCamera.Location = new System.Drawing.Point(12, 28);
            this.listBoxCamera.Name = "listBoxCamera";
            this.listBoxCamera.Size = new System.Drawing.Size(300, 82);
            this.listBoxCamera.TabIndex = 0;
            // 
            // labelCompressor
            // 
            this.labelCompressor.AutoSize = true;
            this.labelCompressor.Location = new System.Drawing.Point(12, 118);
            this.labelCompressor.Name = "labelCompressor";
            this.labelCompressor.Text = "Compressor";
            // 
            // listBoxCompressor
            // 
            this.listBoxCompressor.Location = new System.Drawing.Point(12, 137);
            this.listBoxCompressor.Name = "listBoxCompressor";
            this.listBoxCompressor.Size = new System.Drawing.Size(300, 82);
            this.listBoxCompressor.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(237, 229);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormCameraSelect
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(324, 264);
            this.Controls.Add(this.labelCamera);
            this.Controls.Add(this.listBoxCamera);
            this.Controls.Add(this.labelCompressor);
            this.Controls.Add(this.listBoxCompressor);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCameraSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ARPLA - Select camera";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
