namespace FlashUpdater
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.epromSystemSN = new FlashUpdater.EpromCtrl();
            this.epromAuthKey = new FlashUpdater.EpromCtrl();
            this.epromRC1Key = new FlashUpdater.EpromCtrl();
            this.epromRC2Key = new FlashUpdater.EpromCtrl();
            this.epromCalibration = new FlashUpdater.EpromCtrl();
            this.SuspendLayout();
            // 
            // epromSystemSN
            // 
            this.epromSystemSN.Dock = System.Windows.Forms.DockStyle.Top;
            this.epromSystemSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epromSystemSN.Location = new System.Drawing.Point(0, 0);
            this.epromSystemSN.Margin = new System.Windows.Forms.Padding(4);
            this.epromSystemSN.Name = "epromSystemSN";
            this.epromSystemSN.Size = new System.Drawing.Size(967, 128);
            this.epromSystemSN.SystemInfo = DataProviderAPI.native.DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_SystemSN;
            this.epromSystemSN.TabIndex = 0;
            // 
            // epromAuthKey
            // 
            this.epromAuthKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.epromAuthKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epromAuthKey.Location = new System.Drawing.Point(0, 128);
            this.epromAuthKey.Margin = new System.Windows.Forms.Padding(4);
            this.epromAuthKey.Name = "epromAuthKey";
            this.epromAuthKey.Size = new System.Drawing.Size(967, 128);
            this.epromAuthKey.SystemInfo = DataProviderAPI.native.DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_AuthKey;
            this.epromAuthKey.TabIndex = 1;
            // 
            // epromRC1Key
            // 
            this.epromRC1Key.Dock = System.Windows.Forms.DockStyle.Top;
            this.epromRC1Key.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epromRC1Key.Location = new System.Drawing.Point(0, 256);
            this.epromRC1Key.Margin = new System.Windows.Forms.Padding(4);
            this.epromRC1Key.Name = "epromRC1Key";
            this.epromRC1Key.Size = new System.Drawing.Size(967, 128);
            this.epromRC1Key.SystemInfo = DataProviderAPI.native.DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_RC1Key;
            this.epromRC1Key.TabIndex = 2;
            // 
            // epromRC2Key
            // 
            this.epromRC2Key.Dock = System.Windows.Forms.DockStyle.Top;
            this.epromRC2Key.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epromRC2Key.Location = new System.Drawing.Point(0, 384);
            this.epromRC2Key.Margin = new System.Windows.Forms.Padding(4);
            this.epromRC2Key.Name = "epromRC2Key";
            this.epromRC2Key.Size = new System.Drawing.Size(967, 128);
            this.epromRC2Key.SystemInfo = DataProviderAPI.native.DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_RC2Key;
            this.epromRC2Key.TabIndex = 3;
            // 
            // epromCalibration
            // 
            this.epromCalibration.Dock = System.Windows.Forms.DockStyle.Top;
            this.epromCalibration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.epromCalibration.Location = new System.Drawing.Point(0, 512);
            this.epromCalibration.Margin = new System.Windows.Forms.Padding(4);
            this.epromCalibration.Name = "epromCalibration";
            this.epromCalibration.Size = new System.Drawing.Size(967, 128);
            this.epromCalibration.SystemInfo = DataProviderAPI.native.DPAPI_SystemInfo.SystemInfoId.DPAPI_SYSTEMINFO_ID_Calibration;
            this.epromCalibration.TabIndex = 4;
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(967, 640);
            this.Controls.Add(this.epromCalibration);
            this.Controls.Add(this.epromRC2Key);
            this.Controls.Add(this.epromRC1Key);
            this.Controls.Add(this.epromAuthKey);
            this.Controls.Add(this.epromSystemSN);
            this.Name = "FrmMain";
            this.Text = "Flash Updater";
            this.ResumeLayout(false);

        }

        #endregion

        private FlashUpdater.EpromCtrl epromSystemSN;
        private FlashUpdater.EpromCtrl epromAuthKey;
        private FlashUpdater.EpromCtrl epromRC1Key;
        private FlashUpdater.EpromCtrl epromRC2Key;
        private FlashUpdater.EpromCtrl epromCalibration;
    }
}
