/*
 * Edits a device's hardware identification through the HWIdentification object: start-up creates
 * it and loads the product configuration on a BackgroundWorker while a modal WaitForm is shown,
 * and the Shown event then reads the stored product into currentProduct. updateLayout rebuilds the
 * product, card and accessory controls from cfgProducts and currentProduct, and the edit handlers
 * write every change straight back into currentProduct, which Write sends to the device before
 * reading it again. The Advanced tab reads and writes raw bytes at an offset as hex text. Each
 * background operation replaces the shared frmWait and bgWorker fields, and its DoWork handler
 * waits until the dialog is visible before working.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace HWIdentificationEditor
{
    public partial class FrmMain : Form
    {
        // class to access raw identification data
        HWIdentification hwId;
        // configuration of products 
        CfgProducts cfgProducts;
        // current working product
        Product currentProduct;

        /// <summary>
        /// Replaced by a new worker for each operation; every worker reports to
        /// Worker_RunWorkerCompleted, which closes frmWait and redraws the Basic tab.
        /// </summary>
        BackgroundWorker bgWorker;

        // waiting screen
        WaitForm frmWait;

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Display version
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Text += " v" + version.Major.ToString() + "." + version.Minor.ToString();

            //
            // Initialise HW identification in background while displaying wait screen
            //
            frmWait = new WaitForm();

            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork_Init);

            frmWait.Owner = this;
            frmWait.StartPosition = FormStartPosition.CenterParent;
            // The worker starts before ShowDialog, but its DoWork handler spins until frmWait is
            // visible, so the Close in Worker_RunWorkerCompleted always finds the dialog already
            // open.
            bgWorker.RunWorkerAsync();

            // Blocks until Worker_RunWorkerCompleted closes the dialog, so the code below runs
            // only after initialisation has finished or failed.
            frmWait.ShowDialog(this);

            // tab advanced visibility; after a failed start-up (hwId null, error shown by
            // Worker_RunWorkerCompleted) the form closes in FrmMain_Shown
            if (hwId != null && !hwId.IsFreeRWDataAvailable())
            {
                // The raw read/write tab is hidden when the device reports no free read/write data
                // area.
                tbcMain.TabPages.Remove(tbpAdvanced);
            }

        }

        private void Worker_DoWork_Init(object sender, DoWorkEventArgs e)
        {
            // Polls every 100 ms on the worker thread; the same wait starts each of the three
            // DoWork handlers so that completion never comes before the modal dialog is shown.
            while (!frmWait.Visible)
            {
                Thread.Sleep(100);
            }

            // An exception here is not caught: it reaches e.Error in Worker_RunWorkerCompleted,
            // and hwId and cfgProducts stay null, which FrmMain_Shown uses to close the form.
            hwId = new HWIdentification();
            cfgProducts = hwId.GetAllProductAvailable();
        }

        /// <summary>
        /// Releases the device access, if start-up made one, before the form closes; hwId is set
        /// to null afterwards.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null-conditional call covers a start-up that never created the access object.
            hwId?.Dispose();
            hwId = null;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // The size comes from numSizeR, limited to 0..5000 and 64 by default; a size of 0
            // gives an empty array and, on success, empty text.
            byte[] data = new byte[(int)numSizeR.Value];

            if (!hwId.ReadData((UInt32)numOffsetR.Value, data))
            {
                MessageBox.Show(this, "Fail to read data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbRead.Text = "";
                return;
            }

            tbRead.Text = ToHex(data);
        }

        private static string ToHex(byte[] bytes)
        {
            // Three characters per byte (two hex digits and a space), so {0x1F, 0xA0} becomes "1F
            // A0 " with a trailing space.
            char[] c = new char[bytes.Length * 3];
            byte b;

            // i moves three places per byte: twice through ++i in the body and once in the loop
            // header.
            for (int index = 0, i = 0; index < bytes.Length; index++, i++)
            {
                b = ((byte)(bytes[index] >> 4));
                // Nibbles 0..9 map from 0x30 ('0') and 10..15 from 0x41 ('A'); nibble 11 gives 11
                // - 10 + 65 = 66, which is 'B'.
                c[i] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);
                b = ((byte)(bytes[index] & 0x0F));
                c[++i] = (char)(b > 9 ? b - 10 + 0x41 : b + 0x30);
                c[++i] = ' ';
            }

            return new string(c);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Read output can go straight back to the write pane, because the parser drops the
            // spaces ToHex inserts.
            tbWrite.Text = tbRead.Text;
        }

        private static byte[] StringToByteArrayFastest(string hex)
        {
            // Only spaces are removed; any other separator such as a line break stays in the
            // string and is read as a hex digit.
            hex = hex.Replace(" ", "");
            // An odd digit count drops the last digit: "1F A" becomes "1FA", 3 >> 1 = 1 byte,
            // 0x1F.
            byte[] arr = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                // Byte i takes its high nibble from character 2i and its low nibble from character
                // 2i + 1.
                arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }

            return arr;
        }

        private static int GetHexVal(char hex)
        {
            int val = (int)hex;
            // '0'..'9' (48..57) minus 48 gives 0..9, 'A'..'F' (65..70) minus 55 and 'a'..'f'
            // (97..102) minus 87 both give 10..15; no other character is checked.
            return val - (val < 58 ? 48 : (val < 97 ? 55 : 87));
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // The same parse drives the byte count label, so the number of bytes written matches
            // what that label shows.
            byte[] data = StringToByteArrayFastest(tbWrite.Text);

            // The offset comes from numOffsetW (0..5000); only a failure is reported to the user.
            if (!hwId.WriteData((UInt32)numOffsetW.Value, data))
            {
                MessageBox.Show(this, "Fail to write data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            tbWrite.Text = "";
        }

        private void tbWrite_TextChanged(object sender, EventArgs e)
        {
            // Recomputed on every edit: "AB CD E" counts as 2 bytes because the odd last digit is
            // dropped.
            byte[] data = StringToByteArrayFastest(tbWrite.Text);

            lblBytesToWriteValue.Text = data.Length.ToString();
        }

        private void btnBasicRead_Click(object sender, EventArgs e)
        {
            BasicRead();
        }

        private void Worker_DoWork_Read(object sender, DoWorkEventArgs e)
        {
            // When called from Worker_DoWork_Write the dialog is already visible, so this returns
            // at once.
            while (!frmWait.Visible)
            {
                Thread.Sleep(100);
            }

            try
            {
                // On any exception currentProduct becomes null, which updateLayout shows as a red
                // LED and the "Need to write identification" label.
                currentProduct = hwId.GetProduct(cfgProducts);
            }
            catch (Exception)
            {
                currentProduct = null;

                // The message box must be shown on the UI thread, so it goes through Invoke, which
                // blocks the worker until the box is dismissed.
                Invoke(new show_error(show_error_read));
            }
        }

        /// <summary>
        /// Parameterless delegate used to marshal the error boxes onto the UI thread.
        /// </summary>
        delegate void show_error();

        void show_error_read()
        {
            MessageBox.Show(this, "Fail to read data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Worker_DoWork_Write(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (!frmWait.Visible)
                {
                    Thread.Sleep(100);
                }

                // Nothing is written while no product exists, but the identification is still read
                // back afterwards.
                if (currentProduct != null)
                {
                    hwId.SetProduct(currentProduct);
                }

                // read identification
                Worker_DoWork_Read(sender, e);
            }
            catch (Exception)
            {
                // Reached when the wait or SetProduct throws; a read failure inside
                // Worker_DoWork_Read is handled by its own catch.
                Invoke(new show_error(show_error_write));
            }
        }

        void show_error_write()
        {
            MessageBox.Show(this, "Fail to write data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closing the dialog ends the ShowDialog call that started this operation.
            frmWait.Close();

            // Only the start-up worker lets an exception escape, e.g. when the identification
            // library cannot be initialized.
            if (e.Error != null)
            {
                // Only the start-up worker can reach this branch, since the read and write workers
                // catch their own exceptions.
                MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after every operation, so the Basic tab always reflects cfgProducts and
            // currentProduct as the worker left them.
            updateLayout(cfgProducts, currentProduct); 
        }

        void BasicRead()
        {
            frmWait = new WaitForm();

            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork_Read);

            frmWait.Owner = this;
            frmWait.StartPosition = FormStartPosition.CenterParent;
            bgWorker.RunWorkerAsync();

            // Modal until the read worker completes; the start-up read from FrmMain_Shown also
            // comes through here.
            frmWait.ShowDialog(this);
        }

        private void btnBasicWrite_Click(object sender, EventArgs e)
        {
            frmWait = new WaitForm();

            bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            // The write worker stores currentProduct and then rereads it, so the redraw shows what
            // the device now holds.
            bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(Worker_DoWork_Write);

            frmWait.Owner = this;
            frmWait.StartPosition = FormStartPosition.CenterParent;
            bgWorker.RunWorkerAsync();

            frmWait.ShowDialog(this);
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void eraseAllEEPROMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Basic tab is not read again here, so it keeps showing the data from before the
            // erase.
            if (!hwId.EraseAllData())
            {
                MessageBox.Show(this, "Fail to erase data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(this, "All data erased", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
                
        /// <summary>
        /// Rebuilds the Basic tab: it empties both flow panels, sets dates, checkbox and LED from
        /// product (or resets them when product is null), and creates one ItemCtrl for each card
        /// and accessory slot of the matching configuration entry.
        /// </summary>
        void updateLayout(CfgProducts cfgProducts, Product product)
        {
            SuspendLayout();

            pnlCards.SuspendLayout();
            pnlAccessories.SuspendLayout();

            pnlCards.Controls.Clear();
            pnlAccessories.Controls.Clear();

            if (product == null)
            {
                dtpProductionDate.Value = dtpProductionDate.MinDate;
                dtpCalibrationDate.Value = dtpCalibrationDate.MinDate;
                chkCalibrated.Checked = false;

                // A missing product gives a red LED and shows the label asking for the
                // identification to be written.
                ledValid.On = true;
                ledValid.Color = Color.Red;

                lblNeedFix.Visible = true;
            }
            else
            {
                // Dates at or before MinDate are shown as MinDate, because a DateTimePicker
                // rejects values below its MinDate.
                if (product.ProductionDate.CompareTo(dtpProductionDate.MinDate) <= 0)
                {
                    dtpProductionDate.Value = dtpProductionDate.MinDate;
                }
                else
                {
                    dtpProductionDate.Value = product.ProductionDate;
                }

                // Only a date after MinDate counts as calibrated; setting Checked raises
                // chkCalibrated_CheckedChanged, which enables or disables the calibration picker.
                chkCalibrated.Checked = (product.CalibrationDate.CompareTo(dtpCalibrationDate.MinDate) > 0);

                if (chkCalibrated.Checked)
                {
                    dtpCalibrationDate.Value = product.CalibrationDate;
                }
                else
                {
                    dtpCalibrationDate.Value = dtpCalibrationDate.MinDate;
                }

                ledValid.On = true;
                ledValid.Color = product.Valid ? Color.Green : Color.Red;

                lblNeedFix.Visible = !product.Valid;
            }

            // After a failed start-up there is no configuration, so only the dates and LED are
            // updated and the product selector and panels stay empty.
            if (cfgProducts == null)
            {
                pnlCards.ResumeLayout();
                pnlAccessories.ResumeLayout();

                ResumeLayout();
                return;
            }

            // Product available

            // update product
            productItem.CfgItemAvailable = cfgProducts.Products;
            // Setting CfgItemAvailable before Item lets the selector know the choices before it
            // receives the current product.
            productItem.Item = product;

            //
            // import revision of each card and accessory
            //
            CfgProduct selectedProduct = null;

            if (product != null)
            {
                // Finds the configuration entry whose Value matches the product's configured
                // product; with no match no card or accessory controls are built.
                foreach (CfgProduct pr in cfgProducts.Products)
                {
                    if (pr.Value == product.CfgProduct.Value)
                    {
                        selectedProduct = pr;
                        break;
                    }
                }
            }

            if (product != null && selectedProduct != null)
            {
                // One control per card slot, in configuration order and not in the order of
                // product.Cards.
                for (int cCard = 0; cCard < selectedProduct.Cards.Length; cCard++)
                {
                    ItemCtrl newItem = new ItemCtrl();

                    newItem.ItemTypeEditable = false;
                    newItem.CfgItemAvailable = selectedProduct.Cards;
                    // card_* handlers index currentProduct.Cards with this slot index, so they
                    // assume the product's cards follow configuration order.
                    newItem.ItemIdx = cCard;

                    if (product.Cards != null)
                    {
                        bool found = false;

                        foreach (Card card in product.Cards)
                        {
                            if (card.CfgCard.Value == selectedProduct.Cards[cCard].Value)
                            {
                                if (card.CfgRevision == null)
                                {
                                    // A card with no revision is marked not present before it is
                                    // shown.
                                    card.Present = false;
                                }

                                newItem.Item = card;
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // A slot with no matching card in the product gets an empty control.
                            newItem.Item = null;
                        }
                    }

                    newItem.ItemChanged += new ItemCtrl.ItemChangedHandler(card_ItemChanged);
                    newItem.RevisionChanged += new ItemCtrl.RevisionChangedHandler(card_RevisionChanged);
                    newItem.SNChanged += new ItemCtrl.SNChangedHandler(card_SNChanged);

                    pnlCards.Controls.Add(newItem);
                }

                for (int cAccessory = 0; cAccessory < selectedProduct.Accessories.Length; cAccessory++)
                {
                    ItemCtrl newItem = new ItemCtrl();

                    newItem.ItemTypeEditable = false;
                    // Accessory controls hide the serial number field.
                    newItem.SNVisible = false;
                    newItem.CfgItemAvailable = selectedProduct.Accessories;
                    newItem.ItemIdx = cAccessory;

                    if (product.Accessories != null)
                    {
                        bool found = false;

                        foreach (Accessory accessory in product.Accessories)
                        {
                            if (accessory.CfgAccessory.Value == selectedProduct.Accessories[cAccessory].Value)
                            {
                                newItem.Item = accessory;
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            newItem.Item = null;
                        }
                    }

                    newItem.ItemChanged += new ItemCtrl.ItemChangedHandler(accessory_ItemChanged);
                    newItem.RevisionChanged += new ItemCtrl.RevisionChangedHandler(accessory_RevisionChanged);
                    newItem.SNChanged += new ItemCtrl.SNChangedHandler(accessory_SNChanged);

                    pnlAccessories.Controls.Add(newItem);
                }
            }

            // Writing needs a product matched to a configuration entry that is not FormatGen1Only.
            btnBasicWrite.Enabled = (product != null) && (selectedProduct != null && !selectedProduct.FormatGen1Only);

            ResumeLayout();

            pnlCards.ResumeLayout();
            pnlAccessories.ResumeLayout();
        }

        // product changed
        private void productItem_ItemChanged(int itemIdx, CfgItem cfgItem)
        {
            // A fresh product is built only when the type actually changes, so choosing the same
            // type again keeps the current edits.
            if (currentProduct == null  ||
                currentProduct.CfgItem == null ||
                currentProduct.CfgItem.Value != cfgItem.Value)
            {

                // create new product
                currentProduct = new Product();

                // The new product starts invalid with both dates at the pickers' MinDate, which
                // updateLayout shows as not calibrated.
                currentProduct.Valid = false;
                currentProduct.ProductionDate = dtpProductionDate.MinDate;
                currentProduct.CalibrationDate = dtpCalibrationDate.MinDate;

                CfgProduct selectedProduct = cfgProducts.GetCfgProduct(cfgItem.Value);

                currentProduct.Cards = new Card[selectedProduct.Cards.Length];

                for (int index = 0; index < currentProduct.Cards.Length; index++)
                {
                    currentProduct.Cards[index] = new Card();

                    currentProduct.Cards[index].CfgCard = selectedProduct.Cards[index];

                    // With limited revisions the card takes the last entry of Revisions; otherwise
                    // it gets no revision, which updateLayout turns into Present = false.
                    if (currentProduct.Cards[index].CfgItem.RevisionsLimited)
                    {
                        int oldest = selectedProduct.Cards[index].Revisions.Length - 1;
                        currentProduct.Cards[index].CfgRevision = selectedProduct.Cards[index].Revisions[oldest];
                    }
                    else
                    {
                        currentProduct.Cards[index].CfgRevision = null;
                    }
                }


                currentProduct.Accessories = new Accessory[selectedProduct.Accessories.Length];

                for (int index = 0; index < currentProduct.Accessories.Length; index++)
                {
                    currentProduct.Accessories[index] = new Accessory();

                    currentProduct.Accessories[index].CfgAccessory = selectedProduct.Accessories[index];

                    // Accessories always receive a revision: the last entry when revisions are
                    // limited, else the first (index 0).
                    int oldest = currentProduct.Accessories[index].CfgItem.RevisionsLimited ?
                        selectedProduct.Accessories[index].Revisions.Length - 1 : 0;

                    currentProduct.Accessories[index].CfgRevision = selectedProduct.Accessories[index].Revisions[oldest];
                }


                currentProduct.CfgItem = cfgItem;

                // The card and accessory controls are rebuilt so their slots match the new product
                // type.
                updateLayout(cfgProducts, currentProduct); 
            }
        }

        private void card_ItemChanged(int itemIdx, CfgItem cfgItem)
        {
            // The slot index comes from the ItemIdx that updateLayout gave the control.
            currentProduct.Cards[itemIdx].CfgCard = (CfgCard)cfgItem;
        }

        private void card_RevisionChanged(int itemIdx, CfgRevision cfgRevision)
        {
            currentProduct.Cards[itemIdx].CfgRevision = cfgRevision;
        }

        private void card_SNChanged(int itemIdx, int sn)
        {
            currentProduct.Cards[itemIdx].SN = sn;
        }

        private void accessory_ItemChanged(int itemIdx, CfgItem cfgItem)
        {
            currentProduct.Accessories[itemIdx].CfgAccessory = (CfgAccessory)cfgItem;
        }

        private void accessory_RevisionChanged(int itemIdx, CfgRevision cfgRevision)
        {
            currentProduct.Accessories[itemIdx].CfgRevision = cfgRevision;
        }

        private void accessory_SNChanged(int itemIdx, int sn)
        {
            currentProduct.Accessories[itemIdx].SN = sn;
        }



        private void productItem_RevisionChanged(int itemIdx, CfgRevision cfgRevision)
        {
            // Stores the revision chosen in the product selector.
            currentProduct.CfgRevision = cfgRevision;
        }

        private void productItem_SNChanged(int itemIdx, int sn)
        {
            // currentProduct is null after a failed read, so the serial number is then not stored.
            if (currentProduct != null)
            {
                currentProduct.SN = sn;
            }
        }

        private void dtpProductionDate_ValueChanged(object sender, EventArgs e)
        {
            if (currentProduct != null)
            {
                // Also fires when updateLayout sets the picker, which copies clamped dates back
                // into the product.
                currentProduct.ProductionDate = dtpProductionDate.Value;
            }
        }

        private void dtpCalibrationDate_ValueChanged(object sender, EventArgs e)
        {
            if (currentProduct != null)
            {
                currentProduct.CalibrationDate = dtpCalibrationDate.Value;
            }
        }

        private void chkCalibrated_CheckedChanged(object sender, EventArgs e)
        {
            lblCalibrationDate.Enabled = chkCalibrated.Checked;
            dtpCalibrationDate.Enabled = chkCalibrated.Checked;

            if (!chkCalibrated.Checked)
            {
                // Resetting to MinDate also stores MinDate through
                // dtpCalibrationDate_ValueChanged, the value updateLayout reads as not calibrated.
                dtpCalibrationDate.Value = dtpCalibrationDate.MinDate;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (currentProduct == null)
            {
                MessageBox.Show(this, "No product to export !", "Export error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "CSV File (*.csv)|*.csv";

            sfd.FileName = "Product";

            if (currentProduct != null)
            {
                // The serial number is zero-padded to five digits, so product name X with SN 42
                // gives "Product_X_SN_00042.csv"; longer numbers are kept whole.
                sfd.FileName += "_" + currentProduct.CfgProduct.Name + "_SN_" + currentProduct.SN.ToString().PadLeft(5, '0');
            }

            sfd.FileName += ".csv";

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // Exports the in-memory product, including edits that have not been written to the
                // device.
                if (hwId.ExportProductToCSV(currentProduct, sfd.FileName))
                {
                    MessageBox.Show(this, "Product exported !", "Export information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "Fail to export product !", "Export error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // without identification access the form can do nothing
            if (hwId == null)
            {
                // Closing here, after the start-up error has been shown, avoids a read with a null
                // hwId.
                Close();
                return;
            }
            // The first read of the stored product runs once the window is on screen.
            BasicRead();
        }

        private void btnDump_Click(object sender, EventArgs e)
        {
            DumpToFile();
        }


        private void dumpToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DumpToFile();
        }

        void DumpToFile()
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "RAW File (*.raw)|*.raw";

            sfd.FileName = "hwid";

            if (currentProduct != null)
            {
                // The revision value becomes a letter by offset from 'A': 0 gives 'A', 2 gives
                // 'C', as in "hwid_X_RevC.raw".
                sfd.FileName += "_" + currentProduct.CfgProduct.Name + "_Rev" + (char)('A' + currentProduct.CfgRevision.Value);
            }

            sfd.FileName += ".raw";

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // The whole raw memory is dumped, independent of the edits shown on the Basic tab.
                if (hwId.DumpRawToFile(sfd.FileName))
                {
                    MessageBox.Show(this, "Memory raw dump !", "Dump information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(this, "Fail to dump memory !", "Export dump", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
