/*
 * Exercises HWIdentification the way the editor form does, each test with its own temporary
 * GEK_HAL_HOME folder. It also covers a CfgItem rule and the form's hex helpers. The constructor
 * sets the variable before creating HWIdentification and loads the product catalogue. Dispose
 * releases the instance before deleting the folder. NewProduct builds one record from that
 * catalogue, so the write, read, CSV export and corruption tests all start from the same data. The
 * raw tests show that untouched memory reads as 0xFF.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace HWIdentificationEditor.Tests
{
    /// <summary>
    /// HWIdentification as FrmMain uses it, over the stand-in with its EEPROM in a fresh
    /// GEK_HAL_HOME folder per test.
    /// </summary>
    public class HWIdentificationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit creates one instance per test, so no two tests share
        /// a folder.
        /// </summary>
        readonly string home = Path.Combine(Path.GetTempPath(), "hwid-" + Guid.NewGuid());
        readonly HWIdentification hwId;
        readonly CfgProducts cfg;

        public HWIdentificationTests()
        {
            Directory.CreateDirectory(home);
            // Set before new HWIdentification, which throws when the folder is missing, as
            // Initialize_FailsWithoutHalHomeFolder shows.
            Environment.SetEnvironmentVariable("GEK_HAL_HOME", home);
            hwId = new HWIdentification();
            cfg = hwId.GetAllProductAvailable();
        }

        public void Dispose()
        {
            // Released before the folder holding its memory is deleted.
            hwId.Dispose();
            Directory.Delete(home, true);
        }

        // Product 2 with its free-format card, a numeric card, a card and an accessory not fitted.
        Product NewProduct()
        {
            CfgProduct p = cfg.GetCfgProduct(2);
            Product product = new Product
            {
                CfgProduct = p,
                CfgRevision = p.GetCfgRevision(2),
                SN = 4242,
                ProductionDate = new DateTime(2024, 5, 6, 7, 8, 9),
                CalibrationDate = new DateTime(2024, 6, 1, 10, 0, 0),
                Cards = p.Cards.Select(c => new Card { CfgCard = c }).ToArray(),
                Accessories = p.Accessories.Select(a => new Accessory { CfgAccessory = a }).ToArray(),
            };
            // Card 0 gets a free-format revision and serial, card 1 a catalogue revision and a
            // numeric serial. Card 2 and accessory 1 get no revision, and the read-back reports
            // them as null.
            product.Cards[0].CfgRevision = new CfgRevision(0, "B2", true);
            product.Cards[0].FreeSN = "FS-123";
            product.Cards[1].CfgRevision = p.Cards[1].GetCfgRevision(1);
            product.Cards[1].SN = 77;
            product.Accessories[0].CfgRevision = p.Accessories[0].GetCfgRevision(1);
            product.Accessories[0].SN = 5;
            return product;
        }

        [Fact]
        public void Catalogue_IsRead()
        {
            // The catalogue holds products 1 and 2; only product 1 has FormatGen1Only set.
            Assert.Equal(new uint[] { 1, 2 }, cfg.Products.Select(p => p.Value));
            Assert.True(cfg.GetCfgProduct(1).FormatGen1Only);
            Assert.False(cfg.GetCfgProduct(2).FormatGen1Only);
            Assert.Equal("Rev C", cfg.GetCfgProduct(2).GetCfgRevision(2).Description);
        }

        [Fact]
        public void Product_WrittenIsReadBackEqualAndValid()
        {
            hwId.SetProduct(NewProduct());
            Product read = hwId.GetProduct(cfg);

            Assert.True(read.Valid);
            // The same instance: GetProduct hands back the CfgProduct from the catalogue passed
            // in.
            Assert.Same(cfg.GetCfgProduct(2), read.CfgProduct);
            Assert.Equal(new object[] { 2, 4242, new DateTime(2024, 5, 6, 7, 8, 9), new DateTime(2024, 6, 1, 10, 0, 0) },
                new object[] { read.CfgRevision.Value, read.SN, read.ProductionDate, read.CalibrationDate });
            Assert.Equal(new object[] { "B2", "FS-123", 1, 77, null },
                new object[] { read.Cards[0].CfgRevision.Description, read.Cards[0].FreeSN, read.Cards[1].CfgRevision.Value, read.Cards[1].SN, read.Cards[2].CfgRevision });
            Assert.Equal(new object[] { 1, 5, null },
                new object[] { read.Accessories[0].CfgRevision.Value, read.Accessories[0].SN, read.Accessories[1].CfgRevision });
        }

        [Fact]
        public void ReadBackProduct_IsExportedToCsv()
        {
            hwId.SetProduct(NewProduct());
            Product read = hwId.GetProduct(cfg);
            // as updateLayout marks them
            foreach (Card card in read.Cards.Where(c => c.CfgRevision == null))
                card.Present = false;
            string csv = Path.Combine(home, "product.csv");

            // Card 2, marked not present, and accessory 1, with no revision, get no row. Dates are
            // written as year-month-day hour:minute:second.
            Assert.True(hwId.ExportProductToCSV(read, csv));
            Assert.Equal(new[] {
                "Item;Value;Name;Revision;SN",
                "Product;2;DP-GEN2;Rev C;4242",
                "ProductionDate;2024-05-06 07:08:09",
                "CalibrationDate;2024-06-01 10:00:00",
                "Card;16;MAIN2;B2;FS-123",
                "Card;17;ADC2;Rev B;77",
                "Accessory;1;PSU;Rev B;5" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void CorruptedRecord_IsReadAsInvalid()
        {
            hwId.SetProduct(NewProduct());
            // the product serial's low byte: after nType, tcRevision, nRevision and tcSN
            Assert.True(hwId.WriteData(27, new byte[] { 0x93 }));

            // 4242 is 0x1092, so writing 0x93 over its low byte makes the stored serial 4243. The
            // record must then read as not valid while still returning the altered serial.
            Product read = hwId.GetProduct(cfg);
            Assert.False(read.Valid);
            Assert.Equal(4243, read.SN);
        }

        [Fact]
        public void RawData_WrittenAtOffsetIsReadBack()
        {
            Assert.True(hwId.WriteData(100, new byte[] { 0x1F, 0xA0, 0x00 }));
            byte[] read = new byte[5];

            // Reading one byte either side shows untouched memory as 0xFF around the three written
            // bytes.
            Assert.True(hwId.ReadData(99, read));
            Assert.Equal(new byte[] { 0xFF, 0x1F, 0xA0, 0x00, 0xFF }, read);
        }

        [Fact]
        public void Dump_WritesTheMemory()
        {
            hwId.WriteData(0, new byte[] { 1, 2, 3 });
            string raw = Path.Combine(home, "hwid.raw");

            // The dump starts at offset 0, so the file begins with the three written bytes, then
            // erased 0xFF.
            Assert.True(hwId.DumpRawToFile(raw));
            Assert.Equal(new byte[] { 1, 2, 3, 0xFF }, File.ReadAllBytes(raw).Take(4));
        }

        [Fact]
        public void EraseAll_LeavesNoProductToRead()
        {
            hwId.SetProduct(NewProduct());

            // After the erase, GetProduct throws rather than returning an invalid product.
            Assert.True(hwId.EraseAllData());
            // FrmMain catches this and shows the need-fix state
            Assert.ThrowsAny<Exception>(() => hwId.GetProduct(cfg));
        }

        [Fact]
        public void Initialize_FailsWithoutHalHomeFolder()
        {
            Environment.SetEnvironmentVariable("GEK_HAL_HOME", Path.Combine(home, "missing"));

            Assert.Throws<Exception>(() => new HWIdentification());
        }

        // The program's start with that failure: an error box, then the form closes.
        [Fact]
        public void Start_WithoutHalHomeFolder_ShowsErrorAndCloses()
        {
            Environment.SetEnvironmentVariable("GEK_HAL_HOME", Path.Combine(home, "missing"));
            int errors = 0;
            // A WinForms timer ticks on the UI thread that Application.Run drives; it closes and
            // counts every open form titled Error. The form must then close by itself, and exactly
            // one box must have appeared.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error").ToArray())
                {
                    ++errors;
                    box.Close();
                }
            };
            timer.Start();

            Application.Run(new FrmMain());
            timer.Dispose();
            Assert.Equal(1, errors);
        }
    }

    public class RuleTests
    {
        [Theory]
        [InlineData(-1, false, false)]
        [InlineData(3, false, true)]
        [InlineData(-1, true, false)]
        public void CfgItem_RevisionsLimitedUnlessAll26Enabled(int disabled, bool freeFormat, bool limited)
        {
            // Twenty-six revisions with one disabled at the given index, where -1 disables none;
            // free format passes no list at all. Only the second case, with revision 3 disabled,
            // is limited.
            CfgRevision[] revisions = freeFormat ? null : Enumerable.Range(0, 26).Select(v => new CfgRevision(v, "", v != disabled)).ToArray();

            Assert.Equal(limited, new CfgItem(1, "n", "", true, false, revisions, freeFormat).RevisionsLimited);
        }

        /// <summary>
        /// Invokes a private static FrmMain helper with a single argument by reflection.
        /// </summary>
        static object Call(string name, object arg)
        {
            return typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { arg });
        }

        [Theory]
        [InlineData("1F A0 ")]
        [InlineData("1fa0")]
        [InlineData("1F A0 5")]
        public void Hex_TextToBytesAndBack(string text)
        {
            // Spaces and letter case do not matter, and a trailing lone digit such as the 5 in "1F
            // A0 5" is dropped. All three inputs must give 0x1F, 0xA0, which ToHex prints as "1F
            // A0 " with a trailing space.
            byte[] bytes = (byte[])Call("StringToByteArrayFastest", text);

            Assert.Equal("1F A0 ", Call("ToHex", bytes));
        }
    }
}
