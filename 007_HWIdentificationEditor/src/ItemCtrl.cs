using System;
using System.Windows.Forms;

namespace HWIdentificationEditor
{
    /// <summary>
    /// One line editing an item: its type among CfgItemAvailable, its revision, its serial and, for
    /// a card, whether it is present. User changes update Item and raise the events with ItemIdx.
    /// </summary>
    public partial class ItemCtrl : UserControl
    {
        public delegate void ItemChangedHandler(int itemIdx, CfgItem cfgItem);
        public delegate void RevisionChangedHandler(int itemIdx, CfgRevision cfgRevision);
        public delegate void SNChangedHandler(int itemIdx, int sn);

        public event ItemChangedHandler ItemChanged;
        public event RevisionChangedHandler RevisionChanged;
        public event SNChangedHandler SNChanged;

        private CfgItem[] cfgItemAvailable;
        private Item item;
        private bool itemTypeEditable = true;
        private bool snVisible = true;
        // Set while the controls are filled from Item, so that filling raises no event.
        private bool updating;

        public ItemCtrl()
        {
            InitializeComponent();
        }

        public int ItemIdx { get; set; }

        public bool ItemTypeEditable
        {
            get { return itemTypeEditable; }
            set { itemTypeEditable = value; UpdateControls(); }
        }
        public bool SNVisible
        {
            get { return snVisible; }
            set { snVisible = value; UpdateControls(); }
        }
        public CfgItem[] CfgItemAvailable
        {
            get { return cfgItemAvailable; }
            set { cfgItemAvailable = value; UpdateControls(); }
        }
        public Item Item
        {
            get { return item; }
            set { item = value; UpdateControls(); }
        }

        private void UpdateControls()
        {
            updating = true;

            CfgItem cfgItem = (item != null) ? item.CfgItem : null;
            Card card = item as Card;
            bool freeFormat = (cfgItem != null) && cfgItem.FreeFormat;

            cbType.Items.Clear();
            if (cfgItemAvailable != null)
            {
                cbType.Items.AddRange(cfgItemAvailable);
            }
            cbType.SelectedIndex = (cfgItem != null) ? cbType.Items.IndexOf(cfgItem) : -1;
            cbType.Enabled = itemTypeEditable;

            // Only the enabled revisions can be chosen; a card not present shows its first one,
            // which it takes when it is marked present.
            cbRevision.Items.Clear();
            if (cfgItem != null && !freeFormat)
            {
                foreach (CfgRevision rev in cfgItem.Revisions)
                {
                    if (rev.Enabled)
                    {
                        cbRevision.Items.Add(rev);
                    }
                }
            }
            cbRevision.SelectedIndex = (item != null && item.CfgRevision != null) ? cbRevision.Items.IndexOf(item.CfgRevision) : -1;
            if (card != null && cbRevision.SelectedIndex < 0 && cbRevision.Items.Count > 0)
            {
                cbRevision.SelectedIndex = 0;
            }
            tbRevision.Text = (freeFormat && item.CfgRevision != null) ? item.CfgRevision.Description : "";
            tbSN.Text = (card != null && card.FreeSN != null) ? card.FreeSN : "";
            numSN.Value = (item != null) ? Math.Max(item.SN, 0) : 0;
            chkPresent.Checked = (card != null) && card.Present;

            cbRevision.Visible = !freeFormat;
            tbRevision.Visible = freeFormat;
            lblSN.Visible = snVisible;
            numSN.Visible = snVisible && !freeFormat;
            tbSN.Visible = snVisible && freeFormat;
            chkPresent.Visible = (card != null);
            EnableValues((item != null) && (card == null || card.Present));

            if (cfgItem != null)
            {
                Visible = cfgItem.Visible;
                Enabled = !cfgItem.ReadOnly;
            }

            updating = false;
        }

        private void EnableValues(bool enabled)
        {
            cbRevision.Enabled = enabled;
            tbRevision.Enabled = enabled;
            numSN.Enabled = enabled;
            tbSN.Enabled = enabled;
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating || cbType.SelectedItem == null)
                return;

            CfgItem cfgItem = (CfgItem)cbType.SelectedItem;

            // The event goes first, so its handler still sees the item's former type.
            ItemChanged?.Invoke(ItemIdx, cfgItem);

            if (item != null && item.CfgItem != cfgItem)
            {
                item.CfgItem = cfgItem;
                UpdateControls();
            }
        }

        /// <summary>
        /// Shared by the revision choice, the free-format texts and the present box: a card not
        /// present has no revision, a free-format item has its revision text.
        /// </summary>
        private void Revision_Changed(object sender, EventArgs e)
        {
            if (updating || item == null)
                return;

            Card card = item as Card;
            bool present = (card == null) || chkPresent.Checked;

            if (card != null)
            {
                card.Present = present;
                card.FreeSN = tbSN.Text;
            }

            if (!present)
            {
                item.CfgRevision = null;
            }
            else if (item.CfgItem.FreeFormat)
            {
                item.CfgRevision = new CfgRevision(0, tbRevision.Text, true);
            }
            else
            {
                item.CfgRevision = cbRevision.SelectedItem as CfgRevision;
            }

            EnableValues(present);

            RevisionChanged?.Invoke(ItemIdx, item.CfgRevision);
        }

        private void numSN_ValueChanged(object sender, EventArgs e)
        {
            if (updating || item == null)
                return;

            item.SN = (int)numSN.Value;

            SNChanged?.Invoke(ItemIdx, item.SN);
        }
    }
}
