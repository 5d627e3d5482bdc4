/*
 * Holds a read-only catalogue of configuration data: products contain cards and accessories, and
 * every item carries a list of revisions. Lookups run top-down. CfgProducts finds a product by
 * value, the product finds a card or accessory, and the item finds a revision. All state is set in
 * constructors and only exposed through getters. For items that are not free-format, the CfgItem
 * constructor derives RevisionsLimited from a fixed table of 26 revision slots.
 */
using System.Windows.Forms;

namespace HWIdentificationEditor
{
    #region CfgData Classes

    /// <summary>
    /// Pairs a revision number with its display text and an enabled flag. Values cannot change
    /// after construction.
    /// </summary>
    public class CfgRevision
    {
        private int value;
        private string description;
        private bool enabled;

        #region Constructors

        public CfgRevision(int value, string description, bool enabled)
        {
            this.value = value;
            this.description = description;
            this.enabled = enabled;
        }
        #endregion // Constructors
        /// <summary>
        /// The display text is the description alone, without the number.
        /// </summary>
        public override string ToString()
        {
            return description;
        }

        public int Value
        {
            get { return value; }
        }
        public string Description
        {
            get { return description; }
        }
        public bool Enabled
        {
            get { return enabled; }
        }
    }



    /// <summary>
    /// Base for products, cards and accessories: a numeric value, naming, visibility flags and the
    /// revisions that apply to the item.
    /// </summary>
    public class CfgItem
    {
        private uint value;
        private string name;
        private string description;
        private bool visible;
        private bool readOnly;
        private CfgRevision[] revisions;
        /// <summary>
        /// Becomes true when at least one of the 26 revision slots is absent or disabled. It is
        /// only computed for items that are not free-format.
        /// </summary>
        private bool revisionsLimited;
        private bool freeFormat;

        #region Constructors

        public CfgItem(uint value, string name, string description,
            bool visible, bool readOnly, CfgRevision[] revisions,
            bool freeFormat)
        {
            this.value = value;
            this.name = name;
            this.description = description;
            this.visible = visible;
            this.readOnly = readOnly;
            this.revisions = revisions;
            this.freeFormat = freeFormat;

            // Free-format items skip the slot table, so their revision values are not
            // range-checked and revisionsLimited keeps its default of false.
            if (!freeFormat)
            {
                bool[] revPresent = new bool[26];
                int r;

                for (r = 0; r < revPresent.Length; r++)
                {
                    revPresent[r] = false;
                }

                // Each revision value indexes the table directly, so it must be 0 to 25 or an
                // IndexOutOfRangeException is thrown. The revisions array must not be null here.
                // If a value appears twice, the later entry's Enabled wins.
                foreach (CfgRevision rev in revisions)
                {
                    revPresent[rev.Value] = rev.Enabled;
                }

                revisionsLimited = false;

                // For example, if revisions 0 to 25 are all present and enabled, the loop never
                // breaks and the result is false. If revision 3 is missing or disabled, the loop
                // stops at slot 3 with true.
                for (r = 0; r < revPresent.Length; r++)
                {
                    if (!revPresent[r])
                    {
                        revisionsLimited = true;
                        break;
                    }
                }
            }
        }
        #endregion // Constructors
        /// <summary>
        /// Linear search that returns the first match. An unknown value yields a new, disabled
        /// placeholder whose description embeds the value; the placeholder is not added to the
        /// array.
        /// </summary>
        public CfgRevision GetCfgRevision(int value)
        {
            foreach (CfgRevision rev in revisions)
            {
                if (rev.Value == value)
                {
                    return rev;
                }
            }
            return new CfgRevision(value, "Unknown revision < " + value.ToString() + " >!", false);
        }
        /// <summary>
        /// For example, name "A" with description "B" gives "A (B)". A null or empty description
        /// gives just the name.
        /// </summary>
        public override string ToString()
        {
            if ((description != null) && (description.Length > 0))
            {
                return name + " (" + description + ")";
            }
            return name;
        }

        public uint Value
        {
            get { return value; }
        }
        public string Name
        {
            get { return name; }
        }
        public string Description
        {
            get { return description; }
        }
        public CfgRevision[] Revisions
        {
            get { return revisions; }
        }
        public bool RevisionsLimited
        {
            get { return revisionsLimited; }
        }
        public bool Visible
        {
            get { return visible; }
        }
        public bool ReadOnly
        {
            get { return readOnly; }
        }
        public bool FreeFormat
        {
            get { return freeFormat; }
        }
    }


    /// <summary>
    /// Adds nothing to CfgItem; the caller decides whether a card is free-format.
    /// </summary>
    public class CfgCard : CfgItem
    {
        #region Constructors
        public CfgCard(uint value, string name, string description,
            bool visible, bool readOnly, CfgRevision[] cardRevisions,
            bool freeFormat)
            : base(value, name, description, visible, readOnly, cardRevisions,
            freeFormat)
        {
        }
        #endregion // Constructors
    }


    public class CfgAccessory : CfgItem
    {
        #region Constructors

        /// <summary>
        /// Accessories are always passed freeFormat = false, so their revision values must fit the
        /// 26-slot table.
        /// </summary>
        public CfgAccessory(uint value, string name, string description,
            bool visible, bool readOnly, CfgRevision[] cardRevisions)
            : base(value, name, description, visible, readOnly, cardRevisions, false)
        {
        }
        #endregion // Constructors
    }


    /// <summary>
    /// Products are always visible, writable and not free-format, and they own their card and
    /// accessory arrays.
    /// </summary>
    public class CfgProduct : CfgItem
    {
        private CfgCard[] cards;
        private CfgAccessory[] accessories;
        private bool formatGen1Only = true;

        #region Constructors

        public CfgProduct(uint value, string name, string description,
            CfgRevision[] revisions,
            CfgCard[] cards, CfgAccessory[] accessories)
            : base(value, name, description, true, false, revisions, false)
        {
            this.cards = cards;
            this.accessories = accessories;

            // Only the first card decides the format. An empty cards array leaves formatGen1Only
            // true, while a null array throws.
            if (cards.Length > 0)
            {
                if (cards[0].FreeFormat)
                {
                    formatGen1Only = false;
                }
            }
        }
        #endregion // Constructors

        /// <summary>
        /// Returns null when no card has this value.
        /// </summary>
        public CfgCard GetCfgCard(uint value)
        {
            foreach (CfgCard card in cards)
            {
                if (card.Value == value)
                {
                    return card;
                }
            }
            return null;
        }
        /// <summary>
        /// The uint Value and int argument are compared as long, so a negative argument never
        /// matches and null is returned.
        /// </summary>
        public CfgAccessory GetCfgAccessory(int value)
        {
            foreach (CfgAccessory acc in accessories)
            {
                if (acc.Value == value)
                {
                    return acc;
                }
            }
            return null;
        }

        public CfgCard[] Cards
        {
            get { return cards; }
        }
        public CfgAccessory[] Accessories
        {
            get { return accessories; }
        }
        public bool FormatGen1Only
        {
            get { return formatGen1Only; }
        }
    }


    public class CfgProducts
    {
        private CfgProduct[] products;

        #region Constructors

        public CfgProducts(CfgProduct[] products)
        {
            this.products = products;
        }
        #endregion // Constructors


        /// <summary>
        /// Tolerates a null products array. Returns null both then and when no product matches.
        /// </summary>
        public CfgProduct GetCfgProduct(uint value)
        {
            if (products != null)
            {
                foreach (CfgProduct product in products)
                {
                    if (product.Value == value)
                    {
                        return product;
                    }
                }
            }
            return null;
        }

        public CfgProduct[] Products
        {
            get { return products; }
        }
    }

    #endregion // CfgData Classes
}
