namespace HWIdentificationEditor
{
    partial class ItemCtrl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.ComboBox cbRevision;
        private System.Windows.Forms.TextBox tbRevision;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.NumericUpDown numSN;
        private System.Windows.Forms.TextBox tbSN;
        private System.Windows.Forms.CheckBox chkPresent;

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
            this.cbType = new System.Windows.Forms.ComboBox();
            this.cbRevision = new System.Windows.Forms.ComboBox();
            this.tbRevision = new System.Windows.Forms.TextBox();
            this.lblSN = new System.Windows.Forms.Label();
            this.numSN = new System.Windows.Forms.NumericUpDown();
            this.tbSN = new System.Windows.Forms.TextBox();
            this.chkPresent = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numSN)).BeginInit();
            this.SuspendLayout();
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(3, 4);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(330, 23);
            this.cbType.TabIndex = 0;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // cbRevision
            // 
            this.cbRevision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRevision.Location = new System.Drawing.Point(341, 4);
            this.cbRevision.Name = "cbRevision";
            this.cbRevision.Size = new System.Drawing.Size(150, 23);
            this.cbRevision.TabIndex = 1;
            this.cbRevision.SelectedIndexChanged += new System.EventHandler(this.Revision_Changed);
            // 
            // tbRevision
            // 
            this.tbRevision.Location = new System.Drawing.Point(341, 4);
            this.tbRevision.MaxLength = 2;
            this.tbRevision.Name = "tbRevision";
            this.tbRevision.Size = new System.Drawing.Size(150, 23);
            this.tbRevision.TabIndex = 2;
            this.tbRevision.TextChanged += new System.EventHandler(this.Revision_Changed);
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(499, 8);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(22, 15);
            this.lblSN.TabIndex = 3;
            this.lblSN.Text = "SN";
            // 
            // numSN
            // 
            this.numSN.Location = new System.Drawing.Point(527, 4);
            this.numSN.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numSN.Name = "numSN";
            this.numSN.Size = new System.Drawing.Size(150, 23);
            this.numSN.TabIndex = 4;
            this.numSN.ValueChanged += new System.EventHandler(this.numSN_ValueChanged);
            // 
            // tbSN
            // 
            this.tbSN.Location = new System.Drawing.Point(527, 4);
            this.tbSN.MaxLength = 15;
            this.tbSN.Name = "tbSN";
            this.tbSN.Size = new System.Drawing.Size(150, 23);
            this.tbSN.TabIndex = 5;
            this.tbSN.TextChanged += new System.EventHandler(this.Revision_Changed);
            // 
            // chkPresent
            // 
            this.chkPresent.AutoSize = true;
            this.chkPresent.Location = new System.Drawing.Point(687, 6);
            this.chkPresent.Name = "chkPresent";
            this.chkPresent.Size = new System.Drawing.Size(65, 19);
            this.chkPresent.TabIndex = 6;
            this.chkPresent.Text = "Present";
            this.chkPresent.UseVisualStyleBackColor = true;
            this.chkPresent.CheckedChanged += new System.EventHandler(this.Revision_Changed);
            // 
            // ItemCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPresent);
            this.Controls.Add(this.tbSN);
            this.Controls.Add(this.numSN);
            this.Controls.Add(this.lblSN);
            this.Controls.Add(this.tbRevision);
            this.Controls.Add(this.cbRevision);
            this.Controls.Add(this.cbType);
            this.Name = "ItemCtrl";
            this.Size = new System.Drawing.Size(776, 32);
            ((System.ComponentModel.ISupportInitialize)(this.numSN)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
