namespace FlashUpdater
{
    partial class EpromCtrl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpdate = new System.Windows.Forms.Button();
            this.lblFwBin = new System.Windows.Forms.Label();
            this.tbFwBin = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnDump = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbGroup = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(847, 60);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 28);
            this.btnUpdate.TabIndex = 31;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // lblFwBin
            // 
            this.lblFwBin.AutoSize = true;
            this.lblFwBin.Location = new System.Drawing.Point(19, 102);
            this.lblFwBin.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFwBin.Name = "lblFwBin";
            this.lblFwBin.Size = new System.Drawing.Size(91, 16);
            this.lblFwBin.TabIndex = 27;
            this.lblFwBin.Text = "Calibration file";
            // 
            // tbFwBin
            // 
            this.tbFwBin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFwBin.Location = new System.Drawing.Point(124, 99);
            this.tbFwBin.Margin = new System.Windows.Forms.Padding(4);
            this.tbFwBin.Name = "tbFwBin";
            this.tbFwBin.ReadOnly = true;
            this.tbFwBin.Size = new System.Drawing.Size(704, 22);
            this.tbFwBin.TabIndex = 26;
            this.tbFwBin.TextChanged += new System.EventHandler(this.tbFwBin_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(847, 96);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(100, 28);
            this.btnBrowse.TabIndex = 25;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnDump
            // 
            this.btnDump.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDump.Location = new System.Drawing.Point(847, 15);
            this.btnDump.Margin = new System.Windows.Forms.Padding(4);
            this.btnDump.Name = "btnDump";
            this.btnDump.Size = new System.Drawing.Size(100, 28);
            this.btnDump.TabIndex = 34;
            this.btnDump.Text = "Dump";
            this.btnDump.UseVisualStyleBackColor = true;
            this.btnDump.Click += new System.EventHandler(this.btnDump_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 27);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 16);
            this.label3.TabIndex = 19;
            this.label3.Text = "Group";
            // 
            // tbGroup
            // 
            this.tbGroup.Location = new System.Drawing.Point(124, 25);
            this.tbGroup.Margin = new System.Windows.Forms.Padding(4);
            this.tbGroup.Name = "tbGroup";
            this.tbGroup.ReadOnly = true;
            this.tbGroup.Size = new System.Drawing.Size(355, 22);
            this.tbGroup.TabIndex = 20;
            // 
            // EpromCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lblFwBin);
            this.Controls.Add(this.tbFwBin);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnDump);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbGroup);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EpromCtrl";
            this.Size = new System.Drawing.Size(967, 128);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label lblFwBin;
        private System.Windows.Forms.TextBox tbFwBin;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnDump;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbGroup;
    }
}
