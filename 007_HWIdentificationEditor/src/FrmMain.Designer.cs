namespace HWIdentificationEditor
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox tbWrite;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Label lblOffsetW;
        private System.Windows.Forms.NumericUpDown numOffsetW;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Label lblBytesToWriteValue;
        private System.Windows.Forms.Label lblBytesToWrite;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbRead;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.NumericUpDown numOffsetR;
        private System.Windows.Forms.NumericUpDown numSizeR;
        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbpBasic;
        private System.Windows.Forms.TabPage tbpAdvanced;
        private System.Windows.Forms.Button btnBasicWrite;
        private System.Windows.Forms.Button btnBasicRead;
        private System.Windows.Forms.GroupBox gbProduct;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eraseAllEEPROMToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.DateTimePicker dtpProductionDate;
        private ItemCtrl productItem;
        private System.Windows.Forms.Label lblProductionDate;
        private System.Windows.Forms.Label lblCalibrationDate;
        private System.Windows.Forms.DateTimePicker dtpCalibrationDate;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.GroupBox gbCards;
        private System.Windows.Forms.GroupBox gbAccessories;
        private System.Windows.Forms.FlowLayoutPanel pnlCards;
        private System.Windows.Forms.FlowLayoutPanel pnlAccessories;
        private System.Windows.Forms.CheckBox chkCalibrated;
        private System.Windows.Forms.Button btnExport;
        private Bulb.LedBulb ledValid;
        private System.Windows.Forms.Label lblEpromStatus;
        private System.Windows.Forms.Label lblNeedFix;
        private System.Windows.Forms.Button btnDump;
        private System.Windows.Forms.ToolStripMenuItem dumpToFileToolStripMenuItem;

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
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblBytesToWriteValue = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.lblBytesToWrite = new System.Windows.Forms.Label();
            this.lblOffsetW = new System.Windows.Forms.Label();
            this.tbWrite = new System.Windows.Forms.TextBox();
            this.numOffsetW = new System.Windows.Forms.NumericUpDown();
            this.btnWrite = new System.Windows.Forms.Button();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbRead = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.numOffsetR = new System.Windows.Forms.NumericUpDown();
            this.numSizeR = new System.Windows.Forms.NumericUpDown();
            this.btnCopy = new System.Windows.Forms.Button();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbpBasic = new System.Windows.Forms.TabPage();
            this.lblNeedFix = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.lblEpromStatus = new System.Windows.Forms.Label();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.gbCards = new System.Windows.Forms.GroupBox();
            this.pnlCards = new System.Windows.Forms.FlowLayoutPanel();
            this.gbAccessories = new System.Windows.Forms.GroupBox();
            this.pnlAccessories = new System.Windows.Forms.FlowLayoutPanel();
            this.ledValid = new Bulb.LedBulb();
            this.btnBasicWrite = new System.Windows.Forms.Button();
            this.btnBasicRead = new System.Windows.Forms.Button();
            this.gbProduct = new System.Windows.Forms.GroupBox();
            this.productItem = new HWIdentificationEditor.ItemCtrl();
            this.chkCalibrated = new System.Windows.Forms.CheckBox();
            this.dtpCalibrationDate = new System.Windows.Forms.DateTimePicker();
            this.lblCalibrationDate = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.dtpProductionDate = new System.Windows.Forms.DateTimePicker();
            this.tbpAdvanced = new System.Windows.Forms.TabPage();
            this.btnDump = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eraseAllEEPROMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dumpToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeR)).BeginInit();
            this.tbcMain.SuspendLayout();
            this.tbpBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.gbCards.SuspendLayout();
            this.gbAccessories.SuspendLayout();
            this.gbProduct.SuspendLayout();
            this.tbpAdvanced.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblBytesToWriteValue);
            this.panel2.Controls.Add(this.btnClear);
            this.panel2.Controls.Add(this.lblBytesToWrite);
            this.panel2.Controls.Add(this.lblOffsetW);
            this.panel2.Controls.Add(this.tbWrite);
            this.panel2.Controls.Add(this.numOffsetW);
            this.panel2.Controls.Add(this.btnWrite);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(542, 550);
            this.panel2.TabIndex = 7;
            // 
            // lblBytesToWriteValue
            // 
            this.lblBytesToWriteValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBytesToWriteValue.AutoSize = true;
            this.lblBytesToWriteValue.Location = new System.Drawing.Point(294, 44);
            this.lblBytesToWriteValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBytesToWriteValue.Name = "lblBytesToWriteValue";
            this.lblBytesToWriteValue.Size = new System.Drawing.Size(0, 15);
            this.lblBytesToWriteValue.TabIndex = 9;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(0, 32);
            this.btnClear.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(88, 27);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lblBytesToWrite
            // 
            this.lblBytesToWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBytesToWrite.AutoSize = true;
            this.lblBytesToWrite.Location = new System.Drawing.Point(195, 42);
            this.lblBytesToWrite.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBytesToWrite.Name = "lblBytesToWrite";
            this.lblBytesToWrite.Size = new System.Drawing.Size(89, 15);
            this.lblBytesToWrite.TabIndex = 8;
            this.lblBytesToWrite.Text = "Byte(s) to write:";
            // 
            // lblOffsetW
            // 
            this.lblOffsetW.AutoSize = true;
            this.lblOffsetW.Location = new System.Drawing.Point(4, 2);
            this.lblOffsetW.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOffsetW.Name = "lblOffsetW";
            this.lblOffsetW.Size = new System.Drawing.Size(39, 15);
            this.lblOffsetW.TabIndex = 7;
            this.lblOffsetW.Text = "Offset";
            // 
            // tbWrite
            // 
            this.tbWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWrite.Location = new System.Drawing.Point(0, 60);
            this.tbWrite.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbWrite.Multiline = true;
            this.tbWrite.Name = "tbWrite";
            this.tbWrite.Size = new System.Drawing.Size(542, 490);
            this.tbWrite.TabIndex = 5;
            this.tbWrite.TextChanged += new System.EventHandler(this.tbWrite_TextChanged);
            // 
            // numOffsetW
            // 
            this.numOffsetW.Location = new System.Drawing.Point(51, 0);
            this.numOffsetW.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numOffsetW.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numOffsetW.Name = "numOffsetW";
            this.numOffsetW.Size = new System.Drawing.Size(140, 23);
            this.numOffsetW.TabIndex = 6;
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWrite.Location = new System.Drawing.Point(449, 0);
            this.btnWrite.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(88, 27);
            this.btnWrite.TabIndex = 0;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.IsSplitterFixed = true;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 40);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.panel2);
            this.splitContainerMain.Size = new System.Drawing.Size(877, 550);
            this.splitContainerMain.SplitterDistance = 540;
            this.splitContainerMain.SplitterWidth = 5;
            this.splitContainerMain.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbRead);
            this.panel1.Controls.Add(this.btnRead);
            this.panel1.Controls.Add(this.lblOffset);
            this.panel1.Controls.Add(this.lblSize);
            this.panel1.Controls.Add(this.numOffsetR);
            this.panel1.Controls.Add(this.numSizeR);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 550);
            this.panel1.TabIndex = 6;
            // 
            // tbRead
            // 
            this.tbRead.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRead.Location = new System.Drawing.Point(0, 60);
            this.tbRead.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbRead.Multiline = true;
            this.tbRead.Name = "tbRead";
            this.tbRead.ReadOnly = true;
            this.tbRead.Size = new System.Drawing.Size(540, 490);
            this.tbRead.TabIndex = 5;
            // 
            // btnRead
            // 
            this.btnRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRead.Location = new System.Drawing.Point(453, 0);
            this.btnRead.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(88, 27);
            this.btnRead.TabIndex = 0;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(4, 2);
            this.lblOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(39, 15);
            this.lblOffset.TabIndex = 2;
            this.lblOffset.Text = "Offset";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(4, 32);
            this.lblSize.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(27, 15);
            this.lblSize.TabIndex = 4;
            this.lblSize.Text = "Size";
            // 
            // numOffsetR
            // 
            this.numOffsetR.Location = new System.Drawing.Point(51, 0);
            this.numOffsetR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numOffsetR.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numOffsetR.Name = "numOffsetR";
            this.numOffsetR.Size = new System.Drawing.Size(140, 23);
            this.numOffsetR.TabIndex = 1;
            // 
            // numSizeR
            // 
            this.numSizeR.Location = new System.Drawing.Point(51, 30);
            this.numSizeR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numSizeR.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numSizeR.Name = "numSizeR";
            this.numSizeR.Size = new System.Drawing.Size(140, 23);
            this.numSizeR.TabIndex = 3;
            this.numSizeR.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCopy.Location = new System.Drawing.Point(545, 7);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(88, 27);
            this.btnCopy.TabIndex = 9;
            this.btnCopy.Text = "Copy ==>";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // tbcMain
            // 
            this.tbcMain.Controls.Add(this.tbpBasic);
            this.tbcMain.Controls.Add(this.tbpAdvanced);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 24);
            this.tbcMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(885, 471);
            this.tbcMain.TabIndex = 10;
            // 
            // tbpBasic
            // 
            this.tbpBasic.Controls.Add(this.lblNeedFix);
            this.tbpBasic.Controls.Add(this.btnExport);
            this.tbpBasic.Controls.Add(this.lblEpromStatus);
            this.tbpBasic.Controls.Add(this.scMain);
            this.tbpBasic.Controls.Add(this.ledValid);
            this.tbpBasic.Controls.Add(this.btnBasicWrite);
            this.tbpBasic.Controls.Add(this.btnBasicRead);
            this.tbpBasic.Controls.Add(this.gbProduct);
            this.tbpBasic.Location = new System.Drawing.Point(4, 24);
            this.tbpBasic.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbpBasic.Name = "tbpBasic";
            this.tbpBasic.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbpBasic.Size = new System.Drawing.Size(877, 443);
            this.tbpBasic.TabIndex = 0;
            this.tbpBasic.Text = "Basic";
            this.tbpBasic.UseVisualStyleBackColor = true;
            // 
            // lblNeedFix
            // 
            this.lblNeedFix.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblNeedFix.AutoSize = true;
            this.lblNeedFix.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNeedFix.ForeColor = System.Drawing.Color.Red;
            this.lblNeedFix.Location = new System.Drawing.Point(273, 408);
            this.lblNeedFix.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNeedFix.Name = "lblNeedFix";
            this.lblNeedFix.Size = new System.Drawing.Size(190, 16);
            this.lblNeedFix.TabIndex = 14;
            this.lblNeedFix.Text = "Need to write identification";
            this.lblNeedFix.Visible = false;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.Location = new System.Drawing.Point(592, 405);
            this.btnExport.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(88, 27);
            this.btnExport.TabIndex = 11;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblEpromStatus
            // 
            this.lblEpromStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblEpromStatus.AutoSize = true;
            this.lblEpromStatus.Location = new System.Drawing.Point(44, 411);
            this.lblEpromStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblEpromStatus.Name = "lblEpromStatus";
            this.lblEpromStatus.Size = new System.Drawing.Size(111, 15);
            this.lblEpromStatus.TabIndex = 13;
            this.lblEpromStatus.Text = "Identification status";
            // 
            // scMain
            // 
            this.scMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scMain.Location = new System.Drawing.Point(7, 170);
            this.scMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.gbCards);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.gbAccessories);
            this.scMain.Size = new System.Drawing.Size(862, 228);
            this.scMain.SplitterDistance = 113;
            this.scMain.SplitterWidth = 5;
            this.scMain.TabIndex = 10;
            // 
            // gbCards
            // 
            this.gbCards.Controls.Add(this.pnlCards);
            this.gbCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCards.Location = new System.Drawing.Point(0, 0);
            this.gbCards.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbCards.Name = "gbCards";
            this.gbCards.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbCards.Size = new System.Drawing.Size(862, 113);
            this.gbCards.TabIndex = 7;
            this.gbCards.TabStop = false;
            this.gbCards.Text = "Cards";
            // 
            // pnlCards
            // 
            this.pnlCards.AutoScroll = true;
            this.pnlCards.AutoSize = true;
            this.pnlCards.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCards.BackColor = System.Drawing.Color.Transparent;
            this.pnlCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCards.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlCards.Location = new System.Drawing.Point(4, 19);
            this.pnlCards.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlCards.Name = "pnlCards";
            this.pnlCards.Size = new System.Drawing.Size(854, 91);
            this.pnlCards.TabIndex = 0;
            this.pnlCards.WrapContents = false;
            // 
            // gbAccessories
            // 
            this.gbAccessories.Controls.Add(this.pnlAccessories);
            this.gbAccessories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbAccessories.Location = new System.Drawing.Point(0, 0);
            this.gbAccessories.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbAccessories.Name = "gbAccessories";
            this.gbAccessories.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbAccessories.Size = new System.Drawing.Size(862, 110);
            this.gbAccessories.TabIndex = 9;
            this.gbAccessories.TabStop = false;
            this.gbAccessories.Text = "Accessories";
            // 
            // pnlAccessories
            // 
            this.pnlAccessories.AutoScroll = true;
            this.pnlAccessories.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAccessories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAccessories.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlAccessories.Location = new System.Drawing.Point(4, 19);
            this.pnlAccessories.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlAccessories.Name = "pnlAccessories";
            this.pnlAccessories.Size = new System.Drawing.Size(854, 88);
            this.pnlAccessories.TabIndex = 1;
            this.pnlAccessories.WrapContents = false;
            // 
            // ledValid
            // 
            this.ledValid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ledValid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ledValid.Location = new System.Drawing.Point(10, 405);
            this.ledValid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.ledValid.Name = "ledValid";
            this.ledValid.On = false;
            this.ledValid.Size = new System.Drawing.Size(31, 27);
            this.ledValid.TabIndex = 12;
            // 
            // btnBasicWrite
            // 
            this.btnBasicWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBasicWrite.Location = new System.Drawing.Point(686, 405);
            this.btnBasicWrite.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBasicWrite.Name = "btnBasicWrite";
            this.btnBasicWrite.Size = new System.Drawing.Size(88, 27);
            this.btnBasicWrite.TabIndex = 6;
            this.btnBasicWrite.Text = "Write";
            this.btnBasicWrite.UseVisualStyleBackColor = true;
            this.btnBasicWrite.Click += new System.EventHandler(this.btnBasicWrite_Click);
            // 
            // btnBasicRead
            // 
            this.btnBasicRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBasicRead.Location = new System.Drawing.Point(781, 405);
            this.btnBasicRead.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnBasicRead.Name = "btnBasicRead";
            this.btnBasicRead.Size = new System.Drawing.Size(88, 27);
            this.btnBasicRead.TabIndex = 5;
            this.btnBasicRead.Text = "Read";
            this.btnBasicRead.UseVisualStyleBackColor = true;
            this.btnBasicRead.Click += new System.EventHandler(this.btnBasicRead_Click);
            // 
            // gbProduct
            // 
            this.gbProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.gbProduct.Controls.Add(this.productItem);
            this.gbProduct.Controls.Add(this.chkCalibrated);
            this.gbProduct.Controls.Add(this.dtpCalibrationDate);
            this.gbProduct.Controls.Add(this.lblCalibrationDate);
            this.gbProduct.Controls.Add(this.lblProductionDate);
            this.gbProduct.Controls.Add(this.dtpProductionDate);
            this.gbProduct.Location = new System.Drawing.Point(7, 7);
            this.gbProduct.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbProduct.Name = "gbProduct";
            this.gbProduct.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbProduct.Size = new System.Drawing.Size(862, 156);
            this.gbProduct.TabIndex = 4;
            this.gbProduct.TabStop = false;
            this.gbProduct.Text = "Product";
            // 
            // productItem
            // 
            this.productItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Top)));
            this.productItem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.productItem.CfgItemAvailable = null;
            this.productItem.Item = null;
            this.productItem.ItemIdx = 0;
            this.productItem.ItemTypeEditable = true;
            this.productItem.Location = new System.Drawing.Point(9, 22);
            this.productItem.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.productItem.MaximumSize = new System.Drawing.Size(1166666624, 32);
            this.productItem.MinimumSize = new System.Drawing.Size(776, 32);
            this.productItem.Name = "productItem";
            this.productItem.Size = new System.Drawing.Size(844, 32);
            this.productItem.SNVisible = true;
            this.productItem.TabIndex = 8;
            this.productItem.ItemChanged += new HWIdentificationEditor.ItemCtrl.ItemChangedHandler(this.productItem_ItemChanged);
            this.productItem.RevisionChanged += new HWIdentificationEditor.ItemCtrl.RevisionChangedHandler(this.productItem_RevisionChanged);
            this.productItem.SNChanged += new HWIdentificationEditor.ItemCtrl.SNChangedHandler(this.productItem_SNChanged);
            // 
            // chkCalibrated
            // 
            this.chkCalibrated.AutoSize = true;
            this.chkCalibrated.Location = new System.Drawing.Point(10, 98);
            this.chkCalibrated.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chkCalibrated.Name = "chkCalibrated";
            this.chkCalibrated.Size = new System.Drawing.Size(80, 19);
            this.chkCalibrated.TabIndex = 11;
            this.chkCalibrated.Text = "Calibrated";
            this.chkCalibrated.UseVisualStyleBackColor = true;
            this.chkCalibrated.CheckedChanged += new System.EventHandler(this.chkCalibrated_CheckedChanged);
            // 
            // dtpCalibrationDate
            // 
            this.dtpCalibrationDate.CustomFormat = "dddd ddMMMMyyyy  |  HH:mm";
            this.dtpCalibrationDate.Enabled = false;
            this.dtpCalibrationDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCalibrationDate.Location = new System.Drawing.Point(133, 119);
            this.dtpCalibrationDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dtpCalibrationDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpCalibrationDate.Name = "dtpCalibrationDate";
            this.dtpCalibrationDate.Size = new System.Drawing.Size(298, 23);
            this.dtpCalibrationDate.TabIndex = 10;
            this.dtpCalibrationDate.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpCalibrationDate.ValueChanged += new System.EventHandler(this.dtpCalibrationDate_ValueChanged);
            // 
            // lblCalibrationDate
            // 
            this.lblCalibrationDate.AutoSize = true;
            this.lblCalibrationDate.Enabled = false;
            this.lblCalibrationDate.Location = new System.Drawing.Point(37, 123);
            this.lblCalibrationDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCalibrationDate.Name = "lblCalibrationDate";
            this.lblCalibrationDate.Size = new System.Drawing.Size(91, 15);
            this.lblCalibrationDate.TabIndex = 9;
            this.lblCalibrationDate.Text = "Calibration date";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(7, 69);
            this.lblProductionDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(92, 15);
            this.lblProductionDate.TabIndex = 9;
            this.lblProductionDate.Text = "Production date";
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.CustomFormat = "dddd ddMMMMyyyy  |  HH:mm";
            this.dtpProductionDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpProductionDate.Location = new System.Drawing.Point(133, 62);
            this.dtpProductionDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dtpProductionDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(298, 23);
            this.dtpProductionDate.TabIndex = 7;
            this.dtpProductionDate.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpProductionDate.ValueChanged += new System.EventHandler(this.dtpProductionDate_ValueChanged);
            // 
            // tbpAdvanced
            // 
            this.tbpAdvanced.Controls.Add(this.btnDump);
            this.tbpAdvanced.Controls.Add(this.splitContainerMain);
            this.tbpAdvanced.Controls.Add(this.btnCopy);
            this.tbpAdvanced.Location = new System.Drawing.Point(4, 24);
            this.tbpAdvanced.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbpAdvanced.Name = "tbpAdvanced";
            this.tbpAdvanced.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbpAdvanced.Size = new System.Drawing.Size(877, 443);
            this.tbpAdvanced.TabIndex = 1;
            this.tbpAdvanced.Text = "Advanced";
            this.tbpAdvanced.UseVisualStyleBackColor = true;
            // 
            // btnDump
            // 
            this.btnDump.Location = new System.Drawing.Point(4, 7);
            this.btnDump.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDump.Name = "btnDump";
            this.btnDump.Size = new System.Drawing.Size(88, 27);
            this.btnDump.TabIndex = 10;
            this.btnDump.Text = "Dump to file";
            this.btnDump.UseVisualStyleBackColor = true;
            this.btnDump.Click += new System.EventHandler(this.btnDump_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.actionsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(885, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eraseAllEEPROMToolStripMenuItem,
            this.dumpToFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.actionsToolStripMenuItem.Text = "&Actions";
            // 
            // eraseAllEEPROMToolStripMenuItem
            // 
            this.eraseAllEEPROMToolStripMenuItem.Name = "eraseAllEEPROMToolStripMenuItem";
            this.eraseAllEEPROMToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.eraseAllEEPROMToolStripMenuItem.Text = "Erase all &EEPROM";
            this.eraseAllEEPROMToolStripMenuItem.Click += new System.EventHandler(this.eraseAllEEPROMToolStripMenuItem_Click);
            // 
            // dumpToFileToolStripMenuItem
            // 
            this.dumpToFileToolStripMenuItem.Name = "dumpToFileToolStripMenuItem";
            this.dumpToFileToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.dumpToFileToolStripMenuItem.Text = "Dump to file";
            this.dumpToFileToolStripMenuItem.Click += new System.EventHandler(this.dumpToFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.quitToolStripMenuItem.Text = "&Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 495);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "FrmMain";
            this.Text = "HW Identification Editor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetW)).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSizeR)).EndInit();
            this.tbcMain.ResumeLayout(false);
            this.tbpBasic.ResumeLayout(false);
            this.tbpBasic.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.gbCards.ResumeLayout(false);
            this.gbCards.PerformLayout();
            this.gbAccessories.ResumeLayout(false);
            this.gbProduct.ResumeLayout(false);
            this.gbProduct.PerformLayout();
            this.tbpAdvanced.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
