namespace DataProviderApp.NET
{
    partial class frmMain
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
            components = new System.ComponentModel.Container();
            mnuMainStrip = new System.Windows.Forms.MenuStrip();
            mnuiFile = new System.Windows.Forms.ToolStripMenuItem();
            mnuiQuit = new System.Windows.Forms.ToolStripMenuItem();
            mnuiAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            mnuiRecoverDevice = new System.Windows.Forms.ToolStripMenuItem();
            resetCoderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            input1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            input2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            input3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            timeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            triggerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuExportRingBuffer = new System.Windows.Forms.ToolStripMenuItem();
            mnuStopAcquisitionOnFirstBadFrame = new System.Windows.Forms.ToolStripMenuItem();
            tbHALSettings = new System.Windows.Forms.TextBox();
            btnBrowseHALSettings = new System.Windows.Forms.Button();
            lblHALSettings = new System.Windows.Forms.Label();
            btnInitialize = new System.Windows.Forms.Button();
            btnTerminate = new System.Windows.Forms.Button();
            pnlDPInitialized = new System.Windows.Forms.Panel();
            lblAcquisitionMode = new System.Windows.Forms.Label();
            chkAcquisitionPause = new System.Windows.Forms.CheckBox();
            lblCoderTime = new System.Windows.Forms.Label();
            chkStartStopCoderTime = new System.Windows.Forms.CheckBox();
            label1 = new System.Windows.Forms.Label();
            chkCoderStartStop = new System.Windows.Forms.CheckBox();
            dgvFrame = new System.Windows.Forms.DataGridView();
            colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            lblFrameCount = new System.Windows.Forms.Label();
            numFrameCount = new System.Windows.Forms.NumericUpDown();
            lblDataProduced = new System.Windows.Forms.Label();
            numProduced = new System.Windows.Forms.NumericUpDown();
            lblFrameSize = new System.Windows.Forms.Label();
            numFrameSize = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            cboCurrentFW = new System.Windows.Forms.ComboBox();
            btnStopAcq = new System.Windows.Forms.Button();
            btnStartAcq = new System.Windows.Forms.Button();
            tmrAcq = new System.Windows.Forms.Timer(components);
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            lblCurrentFW = new System.Windows.Forms.ToolStripStatusLabel();
            pnlBeforeAcq = new System.Windows.Forms.Panel();
            label3 = new System.Windows.Forms.Label();
            cboAcqPeriod = new System.Windows.Forms.ComboBox();
            mnuExportLastFrame = new System.Windows.Forms.ToolStripMenuItem();
            mnuMainStrip.SuspendLayout();
            pnlDPInitialized.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFrame).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numFrameCount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numProduced).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numFrameSize).BeginInit();
            statusStrip1.SuspendLayout();
            pnlBeforeAcq.SuspendLayout();
            SuspendLayout();
            // 
            // mnuMainStrip
            // 
            mnuMainStrip.ImageScalingSize = new System.Drawing.Size(28, 28);
            mnuMainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuiFile, mnuiAdvanced });
            mnuMainStrip.Location = new System.Drawing.Point(0, 0);
            mnuMainStrip.Name = "mnuMainStrip";
            mnuMainStrip.Padding = new System.Windows.Forms.Padding(3, 1, 0, 1);
            mnuMainStrip.Size = new System.Drawing.Size(500, 24);
            mnuMainStrip.TabIndex = 0;
            mnuMainStrip.Text = "menuStrip1";
            // 
            // mnuiFile
            // 
            mnuiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuiQuit });
            mnuiFile.Name = "mnuiFile";
            mnuiFile.Size = new System.Drawing.Size(37, 22);
            mnuiFile.Text = "&File";
            // 
            // mnuiQuit
            // 
            mnuiQuit.Name = "mnuiQuit";
            mnuiQuit.Size = new System.Drawing.Size(97, 22);
            mnuiQuit.Text = "&Quit";
            mnuiQuit.Click += mnuiQuit_Click;
            // 
            // mnuiAdvanced
            // 
            mnuiAdvanced.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuiRecoverDevice, resetCoderToolStripMenuItem, mnuExportRingBuffer, mnuExportLastFrame, mnuStopAcquisitionOnFirstBadFrame });
            mnuiAdvanced.Name = "mnuiAdvanced";
            mnuiAdvanced.Size = new System.Drawing.Size(72, 22);
            mnuiAdvanced.Text = "&Advanced";
            // 
            // mnuiRecoverDevice
            // 
            mnuiRecoverDevice.Enabled = false;
            mnuiRecoverDevice.Name = "mnuiRecoverDevice";
            mnuiRecoverDevice.Size = new System.Drawing.Size(256, 22);
            mnuiRecoverDevice.Text = "&Recover device";
            mnuiRecoverDevice.ToolTipText = "Use GPIO to reset FPGA (KU & K7) and reinitiliaze the driver";
            mnuiRecoverDevice.Click += mnuiRecoverDevice_Click;
            // 
            // resetCoderToolStripMenuItem
            // 
            resetCoderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { input1ToolStripMenuItem, input2ToolStripMenuItem, input3ToolStripMenuItem, timeToolStripMenuItem, triggerToolStripMenuItem });
            resetCoderToolStripMenuItem.Name = "resetCoderToolStripMenuItem";
            resetCoderToolStripMenuItem.Size = new System.Drawing.Size(256, 22);
            resetCoderToolStripMenuItem.Text = "Reset coder";
            // 
            // input1ToolStripMenuItem
            // 
            input1ToolStripMenuItem.Name = "input1ToolStripMenuItem";
            input1ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            input1ToolStripMenuItem.Text = "Input 1";
            input1ToolStripMenuItem.Click += input1ToolStripMenuItem_Click;
            // 
            // input2ToolStripMenuItem
            // 
            input2ToolStripMenuItem.Name = "input2ToolStripMenuItem";
            input2ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            input2ToolStripMenuItem.Text = "Input 2";
            input2ToolStripMenuItem.Click += input2ToolStripMenuItem_Click;
            // 
            // input3ToolStripMenuItem
            // 
            input3ToolStripMenuItem.Name = "input3ToolStripMenuItem";
            input3ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            input3ToolStripMenuItem.Text = "Input 3";
            input3ToolStripMenuItem.Click += input3ToolStripMenuItem_Click;
            // 
            // timeToolStripMenuItem
            // 
            timeToolStripMenuItem.Name = "timeToolStripMenuItem";
            timeToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            timeToolStripMenuItem.Text = "Time";
            timeToolStripMenuItem.Click += timeToolStripMenuItem_Click;
            // 
            // triggerToolStripMenuItem
            // 
            triggerToolStripMenuItem.Name = "triggerToolStripMenuItem";
            triggerToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            triggerToolStripMenuItem.Text = "Trigger";
            triggerToolStripMenuItem.Click += triggerToolStripMenuItem_Click;
            // 
            // mnuExportRingBuffer
            // 
            mnuExportRingBuffer.Enabled = false;
            mnuExportRingBuffer.Name = "mnuExportRingBuffer";
            mnuExportRingBuffer.Size = new System.Drawing.Size(256, 22);
            mnuExportRingBuffer.Text = "Export acquisition ring buffer";
            mnuExportRingBuffer.Click += mnuExportRingBuffer_Click;
            // 
            // mnuStopAcquisitionOnFirstBadFrame
            // 
            mnuStopAcquisitionOnFirstBadFrame.Name = "mnuStopAcquisitionOnFirstBadFrame";
            mnuStopAcquisitionOnFirstBadFrame.Size = new System.Drawing.Size(256, 22);
            mnuStopAcquisitionOnFirstBadFrame.Text = "Stop acquisition on first bad frame";
            mnuStopAcquisitionOnFirstBadFrame.Click += mnuStopAcquisitionOnFirstBadFrame_Click;
            // 
            // tbHALSettings
            // 
            tbHALSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tbHALSettings.Enabled = false;
            tbHALSettings.Location = new System.Drawing.Point(108, 27);
            tbHALSettings.Margin = new System.Windows.Forms.Padding(2);
            tbHALSettings.Name = "tbHALSettings";
            tbHALSettings.Size = new System.Drawing.Size(280, 20);
            tbHALSettings.TabIndex = 2;
            // 
            // btnBrowseHALSettings
            // 
            btnBrowseHALSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnBrowseHALSettings.Location = new System.Drawing.Point(392, 27);
            btnBrowseHALSettings.Margin = new System.Windows.Forms.Padding(2);
            btnBrowseHALSettings.Name = "btnBrowseHALSettings";
            btnBrowseHALSettings.Size = new System.Drawing.Size(88, 20);
            btnBrowseHALSettings.TabIndex = 3;
            btnBrowseHALSettings.Text = "Browse";
            btnBrowseHALSettings.UseVisualStyleBackColor = true;
            btnBrowseHALSettings.Click += btnBrowseHALSettings_Click;
            // 
            // lblHALSettings
            // 
            lblHALSettings.AutoSize = true;
            lblHALSettings.Location = new System.Drawing.Point(2, 30);
            lblHALSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblHALSettings.Name = "lblHALSettings";
            lblHALSettings.Size = new System.Drawing.Size(102, 13);
            lblHALSettings.TabIndex = 4;
            lblHALSettings.Text = "HAL Settings bin file";
            // 
            // btnInitialize
            // 
            btnInitialize.Location = new System.Drawing.Point(7, 22);
            btnInitialize.Margin = new System.Windows.Forms.Padding(2);
            btnInitialize.Name = "btnInitialize";
            btnInitialize.Size = new System.Drawing.Size(79, 35);
            btnInitialize.TabIndex = 5;
            btnInitialize.Text = "Initialize";
            btnInitialize.UseVisualStyleBackColor = true;
            btnInitialize.Click += btnInitialize_Click;
            // 
            // btnTerminate
            // 
            btnTerminate.Enabled = false;
            btnTerminate.Location = new System.Drawing.Point(89, 22);
            btnTerminate.Margin = new System.Windows.Forms.Padding(2);
            btnTerminate.Name = "btnTerminate";
            btnTerminate.Size = new System.Drawing.Size(79, 35);
            btnTerminate.TabIndex = 5;
            btnTerminate.Text = "Terminate";
            btnTerminate.UseVisualStyleBackColor = true;
            btnTerminate.Click += btnTerminate_Click;
            // 
            // pnlDPInitialized
            // 
            pnlDPInitialized.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlDPInitialized.Controls.Add(lblAcquisitionMode);
            pnlDPInitialized.Controls.Add(chkAcquisitionPause);
            pnlDPInitialized.Controls.Add(lblCoderTime);
            pnlDPInitialized.Controls.Add(chkStartStopCoderTime);
            pnlDPInitialized.Controls.Add(label1);
            pnlDPInitialized.Controls.Add(chkCoderStartStop);
            pnlDPInitialized.Controls.Add(dgvFrame);
            pnlDPInitialized.Controls.Add(lblFrameCount);
            pnlDPInitialized.Controls.Add(numFrameCount);
            pnlDPInitialized.Controls.Add(lblDataProduced);
            pnlDPInitialized.Controls.Add(numProduced);
            pnlDPInitialized.Controls.Add(lblFrameSize);
            pnlDPInitialized.Controls.Add(numFrameSize);
            pnlDPInitialized.Enabled = false;
            pnlDPInitialized.Location = new System.Drawing.Point(7, 158);
            pnlDPInitialized.Margin = new System.Windows.Forms.Padding(2);
            pnlDPInitialized.Name = "pnlDPInitialized";
            pnlDPInitialized.Size = new System.Drawing.Size(482, 222);
            pnlDPInitialized.TabIndex = 6;
            // 
            // lblAcquisitionMode
            // 
            lblAcquisitionMode.AutoSize = true;
            lblAcquisitionMode.Location = new System.Drawing.Point(7, 61);
            lblAcquisitionMode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblAcquisitionMode.Name = "lblAcquisitionMode";
            lblAcquisitionMode.Size = new System.Drawing.Size(88, 13);
            lblAcquisitionMode.TabIndex = 19;
            lblAcquisitionMode.Text = "Acquisition Mode";
            // 
            // chkAcquisitionPause
            // 
            chkAcquisitionPause.Appearance = System.Windows.Forms.Appearance.Button;
            chkAcquisitionPause.Checked = true;
            chkAcquisitionPause.CheckState = System.Windows.Forms.CheckState.Checked;
            chkAcquisitionPause.Location = new System.Drawing.Point(108, 56);
            chkAcquisitionPause.Margin = new System.Windows.Forms.Padding(2);
            chkAcquisitionPause.Name = "chkAcquisitionPause";
            chkAcquisitionPause.Size = new System.Drawing.Size(88, 22);
            chkAcquisitionPause.TabIndex = 18;
            chkAcquisitionPause.Text = "Acquisition";
            chkAcquisitionPause.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkAcquisitionPause.UseVisualStyleBackColor = true;
            chkAcquisitionPause.CheckedChanged += chkAcquisitionMode_CheckedChanged;
            chkAcquisitionPause.Click += chkAcquisitionMode_Click;
            // 
            // lblCoderTime
            // 
            lblCoderTime.AutoSize = true;
            lblCoderTime.Location = new System.Drawing.Point(7, 34);
            lblCoderTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblCoderTime.Name = "lblCoderTime";
            lblCoderTime.Size = new System.Drawing.Size(57, 13);
            lblCoderTime.TabIndex = 17;
            lblCoderTime.Text = "Coder time";
            // 
            // chkStartStopCoderTime
            // 
            chkStartStopCoderTime.Appearance = System.Windows.Forms.Appearance.Button;
            chkStartStopCoderTime.Checked = true;
            chkStartStopCoderTime.CheckState = System.Windows.Forms.CheckState.Checked;
            chkStartStopCoderTime.Location = new System.Drawing.Point(108, 29);
            chkStartStopCoderTime.Margin = new System.Windows.Forms.Padding(2);
            chkStartStopCoderTime.Name = "chkStartStopCoderTime";
            chkStartStopCoderTime.Size = new System.Drawing.Size(88, 23);
            chkStartStopCoderTime.TabIndex = 16;
            chkStartStopCoderTime.Text = "Started";
            chkStartStopCoderTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkStartStopCoderTime.UseVisualStyleBackColor = true;
            chkStartStopCoderTime.CheckedChanged += chkStartStopCoderTime_CheckedChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 7);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 13);
            label1.TabIndex = 15;
            label1.Text = "Coders ";
            // 
            // chkCoderStartStop
            // 
            chkCoderStartStop.Appearance = System.Windows.Forms.Appearance.Button;
            chkCoderStartStop.Checked = true;
            chkCoderStartStop.CheckState = System.Windows.Forms.CheckState.Checked;
            chkCoderStartStop.Location = new System.Drawing.Point(108, 2);
            chkCoderStartStop.Margin = new System.Windows.Forms.Padding(2);
            chkCoderStartStop.Name = "chkCoderStartStop";
            chkCoderStartStop.Size = new System.Drawing.Size(88, 23);
            chkCoderStartStop.TabIndex = 14;
            chkCoderStartStop.Text = "Started";
            chkCoderStartStop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkCoderStartStop.UseVisualStyleBackColor = true;
            chkCoderStartStop.CheckedChanged += btnCoderStartStop_CheckedChanged;
            // 
            // dgvFrame
            // 
            dgvFrame.AllowUserToAddRows = false;
            dgvFrame.AllowUserToDeleteRows = false;
            dgvFrame.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            dgvFrame.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFrame.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colName, colValue });
            dgvFrame.Location = new System.Drawing.Point(200, 2);
            dgvFrame.Margin = new System.Windows.Forms.Padding(2);
            dgvFrame.Name = "dgvFrame";
            dgvFrame.ReadOnly = true;
            dgvFrame.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dgvFrame.RowTemplate.Height = 31;
            dgvFrame.Size = new System.Drawing.Size(280, 218);
            dgvFrame.TabIndex = 13;
            // 
            // colName
            // 
            colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            colName.Frozen = true;
            colName.HeaderText = "Name";
            colName.MinimumWidth = 9;
            colName.Name = "colName";
            colName.ReadOnly = true;
            colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            colName.Width = 9;
            // 
            // colValue
            // 
            colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            colValue.Frozen = true;
            colValue.HeaderText = "Value";
            colValue.MinimumWidth = 9;
            colValue.Name = "colValue";
            colValue.ReadOnly = true;
            colValue.Width = 9;
            // 
            // lblFrameCount
            // 
            lblFrameCount.AutoSize = true;
            lblFrameCount.Location = new System.Drawing.Point(7, 141);
            lblFrameCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblFrameCount.Name = "lblFrameCount";
            lblFrameCount.Size = new System.Drawing.Size(66, 13);
            lblFrameCount.TabIndex = 12;
            lblFrameCount.Text = "Frame count";
            // 
            // numFrameCount
            // 
            numFrameCount.Enabled = false;
            numFrameCount.Location = new System.Drawing.Point(77, 139);
            numFrameCount.Margin = new System.Windows.Forms.Padding(2);
            numFrameCount.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
            numFrameCount.Name = "numFrameCount";
            numFrameCount.Size = new System.Drawing.Size(119, 20);
            numFrameCount.TabIndex = 11;
            numFrameCount.ThousandsSeparator = true;
            // 
            // lblDataProduced
            // 
            lblDataProduced.AutoSize = true;
            lblDataProduced.Location = new System.Drawing.Point(7, 117);
            lblDataProduced.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblDataProduced.Name = "lblDataProduced";
            lblDataProduced.Size = new System.Drawing.Size(58, 13);
            lblDataProduced.TabIndex = 10;
            lblDataProduced.Text = "Data in fifo";
            // 
            // numProduced
            // 
            numProduced.Enabled = false;
            numProduced.Location = new System.Drawing.Point(77, 115);
            numProduced.Margin = new System.Windows.Forms.Padding(2);
            numProduced.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
            numProduced.Name = "numProduced";
            numProduced.Size = new System.Drawing.Size(119, 20);
            numProduced.TabIndex = 9;
            numProduced.ThousandsSeparator = true;
            // 
            // lblFrameSize
            // 
            lblFrameSize.AutoSize = true;
            lblFrameSize.Location = new System.Drawing.Point(7, 93);
            lblFrameSize.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            lblFrameSize.Name = "lblFrameSize";
            lblFrameSize.Size = new System.Drawing.Size(57, 13);
            lblFrameSize.TabIndex = 8;
            lblFrameSize.Text = "Frame size";
            // 
            // numFrameSize
            // 
            numFrameSize.Enabled = false;
            numFrameSize.Location = new System.Drawing.Point(77, 91);
            numFrameSize.Margin = new System.Windows.Forms.Padding(2);
            numFrameSize.Maximum = new decimal(new int[] { 1316134911, 2328, 0, 0 });
            numFrameSize.Name = "numFrameSize";
            numFrameSize.Size = new System.Drawing.Size(119, 20);
            numFrameSize.TabIndex = 7;
            numFrameSize.ThousandsSeparator = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(2, 5);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(61, 13);
            label2.TabIndex = 21;
            label2.Text = "Current FW";
            // 
            // cboCurrentFW
            // 
            cboCurrentFW.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cboCurrentFW.FormattingEnabled = true;
            cboCurrentFW.Location = new System.Drawing.Point(108, 2);
            cboCurrentFW.Margin = new System.Windows.Forms.Padding(2);
            cboCurrentFW.Name = "cboCurrentFW";
            cboCurrentFW.Size = new System.Drawing.Size(372, 21);
            cboCurrentFW.TabIndex = 20;
            cboCurrentFW.SelectedIndexChanged += cboCurrentFW_SelectedIndexChanged;
            // 
            // btnStopAcq
            // 
            btnStopAcq.Enabled = false;
            btnStopAcq.Location = new System.Drawing.Point(392, 49);
            btnStopAcq.Margin = new System.Windows.Forms.Padding(2);
            btnStopAcq.Name = "btnStopAcq";
            btnStopAcq.Size = new System.Drawing.Size(88, 40);
            btnStopAcq.TabIndex = 6;
            btnStopAcq.Text = "Stop acquisition";
            btnStopAcq.UseVisualStyleBackColor = true;
            btnStopAcq.Click += btnStopAcq_Click;
            // 
            // btnStartAcq
            // 
            btnStartAcq.Location = new System.Drawing.Point(5, 51);
            btnStartAcq.Margin = new System.Windows.Forms.Padding(2);
            btnStartAcq.Name = "btnStartAcq";
            btnStartAcq.Size = new System.Drawing.Size(88, 40);
            btnStartAcq.TabIndex = 5;
            btnStartAcq.Text = "Start acquisition";
            btnStartAcq.UseVisualStyleBackColor = true;
            btnStartAcq.Click += btnStartAcq_Click;
            // 
            // tmrAcq
            // 
            tmrAcq.Interval = 500;
            tmrAcq.Tick += tmrAcq_Tick;
            // 
            // statusStrip1
            // 
            statusStrip1.ImageScalingSize = new System.Drawing.Size(28, 28);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblCurrentFW });
            statusStrip1.Location = new System.Drawing.Point(0, 382);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 8, 0);
            statusStrip1.Size = new System.Drawing.Size(500, 22);
            statusStrip1.TabIndex = 7;
            statusStrip1.Text = "statusStrip1";
            // 
            // lblCurrentFW
            // 
            lblCurrentFW.Name = "lblCurrentFW";
            lblCurrentFW.Size = new System.Drawing.Size(67, 17);
            lblCurrentFW.Text = "Current FW";
            // 
            // pnlBeforeAcq
            // 
            pnlBeforeAcq.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlBeforeAcq.Controls.Add(label3);
            pnlBeforeAcq.Controls.Add(cboAcqPeriod);
            pnlBeforeAcq.Controls.Add(label2);
            pnlBeforeAcq.Controls.Add(cboCurrentFW);
            pnlBeforeAcq.Controls.Add(lblHALSettings);
            pnlBeforeAcq.Controls.Add(btnBrowseHALSettings);
            pnlBeforeAcq.Controls.Add(tbHALSettings);
            pnlBeforeAcq.Controls.Add(btnStartAcq);
            pnlBeforeAcq.Controls.Add(btnStopAcq);
            pnlBeforeAcq.Enabled = false;
            pnlBeforeAcq.Location = new System.Drawing.Point(7, 61);
            pnlBeforeAcq.Margin = new System.Windows.Forms.Padding(2);
            pnlBeforeAcq.Name = "pnlBeforeAcq";
            pnlBeforeAcq.Size = new System.Drawing.Size(480, 93);
            pnlBeforeAcq.TabIndex = 8;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(106, 63);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(119, 13);
            label3.TabIndex = 23;
            label3.Text = "Acquisition motor period";
            // 
            // cboAcqPeriod
            // 
            cboAcqPeriod.FormattingEnabled = true;
            cboAcqPeriod.Items.AddRange(new object[] { "Max", "Very fast", "Fast", "Default", "Slow", "Very slow" });
            cboAcqPeriod.Location = new System.Drawing.Point(226, 61);
            cboAcqPeriod.Margin = new System.Windows.Forms.Padding(2);
            cboAcqPeriod.Name = "cboAcqPeriod";
            cboAcqPeriod.Size = new System.Drawing.Size(162, 21);
            cboAcqPeriod.TabIndex = 22;
            cboAcqPeriod.SelectedIndexChanged += cboAcqPeriod_SelectedIndexChanged;
            // 
            // mnuExportLastFrame
            // 
            mnuExportLastFrame.Enabled = false;
            mnuExportLastFrame.Name = "mnuExportLastFrame";
            mnuExportLastFrame.Size = new System.Drawing.Size(256, 22);
            mnuExportLastFrame.Text = "Export last frame";
            mnuExportLastFrame.Click += mnuExportLastFrame_Click;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(500, 404);
            Controls.Add(pnlBeforeAcq);
            Controls.Add(statusStrip1);
            Controls.Add(pnlDPInitialized);
            Controls.Add(btnTerminate);
            Controls.Add(btnInitialize);
            Controls.Add(mnuMainStrip);
            MainMenuStrip = mnuMainStrip;
            Margin = new System.Windows.Forms.Padding(2);
            Name = "frmMain";
            Text = "DataProvider Test Application";
            FormClosing += frmMain_FormClosing;
            Load += frmMain_Load;
            mnuMainStrip.ResumeLayout(false);
            mnuMainStrip.PerformLayout();
            pnlDPInitialized.ResumeLayout(false);
            pnlDPInitialized.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFrame).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFrameCount).EndInit();
            ((System.ComponentModel.ISupportInitialize)numProduced).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFrameSize).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            pnlBeforeAcq.ResumeLayout(false);
            pnlBeforeAcq.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private System.Windows.Forms.MenuStrip mnuMainStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuiFile;
        private System.Windows.Forms.ToolStripMenuItem mnuiQuit;
        private System.Windows.Forms.TextBox tbHALSettings;
        private System.Windows.Forms.Button btnBrowseHALSettings;
        private System.Windows.Forms.Label lblHALSettings;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.Button btnTerminate;
        private System.Windows.Forms.Panel pnlDPInitialized;
        private System.Windows.Forms.Button btnStopAcq;
        private System.Windows.Forms.Button btnStartAcq;
        private System.Windows.Forms.Timer tmrAcq;
        private System.Windows.Forms.NumericUpDown numFrameSize;
        private System.Windows.Forms.Label lblDataProduced;
        private System.Windows.Forms.NumericUpDown numProduced;
        private System.Windows.Forms.Label lblFrameSize;
        private System.Windows.Forms.Label lblFrameCount;
        private System.Windows.Forms.NumericUpDown numFrameCount;
        private System.Windows.Forms.DataGridView dgvFrame;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCoderStartStop;
        private System.Windows.Forms.Label lblCoderTime;
        private System.Windows.Forms.CheckBox chkStartStopCoderTime;
        private System.Windows.Forms.Label lblAcquisitionMode;
        private System.Windows.Forms.CheckBox chkAcquisitionPause;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblCurrentFW;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboCurrentFW;
        private System.Windows.Forms.Panel pnlBeforeAcq;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboAcqPeriod;
        private System.Windows.Forms.ToolStripMenuItem mnuiAdvanced;
        private System.Windows.Forms.ToolStripMenuItem mnuiRecoverDevice;
        private System.Windows.Forms.ToolStripMenuItem resetCoderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem input1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem input2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem input3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem triggerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuExportRingBuffer;
        private System.Windows.Forms.ToolStripMenuItem mnuStopAcquisitionOnFirstBadFrame;
        private System.Windows.Forms.ToolStripMenuItem mnuExportLastFrame;
    }
}
