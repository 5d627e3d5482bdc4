using System;

namespace HWIdentificationEditor
{
    #region ItemData Classes

    /// <summary>
    /// What ItemCtrl edits: the item's type from the configuration, its revision and its serial.
    /// </summary>
    public class Item
    {
        public CfgItem CfgItem { get; set; }
        public CfgRevision CfgRevision { get; set; }
        public int SN { get; set; }
    }


    public class Product : Item
    {
        public bool Valid { get; set; }
        public DateTime ProductionDate { get; set; }
        public DateTime CalibrationDate { get; set; }
        public Card[] Cards { get; set; }
        public Accessory[] Accessories { get; set; }

        // The same object as CfgItem, seen as its own type.
        public CfgProduct CfgProduct
        {
            get { return (CfgProduct)CfgItem; }
            set { CfgItem = value; }
        }
    }


    public class Card : Item
    {
        // Free-format serial text, used when the card's configuration is free format.
        public string FreeSN { get; set; }
        public bool Present { get; set; } = true;

        public CfgCard CfgCard
        {
            get { return (CfgCard)CfgItem; }
            set { CfgItem = value; }
        }
    }


    public class Accessory : Item
    {
        public CfgAccessory CfgAccessory
        {
            get { return (CfgAccessory)CfgItem; }
            set { CfgItem = value; }
        }
    }

    #endregion // ItemData Classes
}
