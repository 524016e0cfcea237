/*
 * Checks the VDI 3805 Blatt 6 import, dimensioning, article numbers, TGA codes, product and
 * attribute choice, and the property grid against one imported test data set. xUnit builds a
 * single Datensatz for the "Datensatz" collection and hands it to every test through the
 * constructor, so all tests read the same record path and the same IF_Base. Tests that load a
 * series or choose a product make their own IF_Dimensioning or choice object on that shared base,
 * and each one sets its own series before it reads any results.
 */
using System.Data;
using System.IO;
using System.Linq;
using Talrovel.VDI_Blatt6;
using Xunit;

namespace VdiBlatt6.Tests
{
    [Collection("Datensatz")]
    public class VdiBlatt6Tests
    {
        /// <summary>
        /// The shared fixture: its import has already run, and its Basis already has the data set
        /// loaded.
        /// </summary>
        private readonly Datensatz d;

        public VdiBlatt6Tests(Datensatz d)
        {
            this.d = d;
        }

        [Fact]
        public void Import_legt_Hersteller_Gruppen_Serien_und_Typen_im_Datensatz_an()
        {
            // The message is shown only if the import failed. The checks below all need that
            // import to have succeeded.
            Assert.True(d.Ergebnis.Ok, d.Ergebnis.Message);
            VDI_DS ds = d.DS;
            Assert.NotNull(ds);
            Assert.True(ds.Loaded);
            DS_Main m = ds.Db.dS_Main;
            DS_Main.SA010Row r010 = m.SA010[0];
            Assert.Equal("Testwerk", r010.Herstellername);
            Assert.Equal(6, r010.BlattNr);
            Assert.Equal("Flachheizkörper", m.SA100[0].Produktbezeichnung);
            Assert.Equal(new[] { "Planheizkörper", "Röhrenradiator" }, m.SA110.Rows.Cast<DS_Main.SA110Row>().Select(r => r.Produktbezeichnung).ToArray());
            // Series 2 (Röhrenradiator) in product group 1. Its one type is R5, with lengths 600
            // and 1000 from its two 710.01 rows.
            DataRowView rv110 = ds.GetDA110ByIndex(ds.GetDA100ByIndex(1), 2);
            Assert.Equal("R5;", ds.GetVDI_Types_AsString(rv110, 0, 0, 0));
            Assert.Equal("600;1000;", ds.GetVDI_BLs_AsString(rv110, "", 0, 0));
            // The test file has eight 610 lines (the body of TGA_810), and each becomes one SA610
            // row.
            Assert.Equal(8, m.SA610.Count);
        }

        [Fact]
        public void Import_weist_andere_Blaetter_als_6_ab()
        {
            // The file goes in the fixture folder, so it is deleted together with the fixture.
            string datei = Path.Combine(d.Ordner, "blatt2.vdi");
            File.WriteAllLines(datei, new[] { "010;2;201410;Anderer;20200101;;" }, System.Text.Encoding.GetEncoding(28591));
            ImportResult r = Datensatz.Importiere(datei, Path.Combine(d.Ordner, "blatt2.mdb"));
            // Sheet number 2 in the 010 line makes the import in the child process report Ok as
            // False.
            Assert.False(r.Ok);
        }

        /// <summary>
        /// This is the design input shared by the dimensioning tests. Attributes pick series 1 with
        /// pressure stage 1, and the caller sets the VDI 6030 stage.
        /// </summary>
        private IF_DimensioningInfo Info(int vdi6030Stufe)
        {
            return new IF_DimensioningInfo
            {
                Attributes = "100=1;110=1;200=1;200_01=0",
                Q_Soll = 1000,
                DTH_Sys = 49.8329,
                DTH_Min = 5,
                DTH_Max = 50,
                T_V = 75,
                T_I = 20,
                A_U = 3,
                DT_U = 8,
                Vdi6030StufeAsInt = vdi6030Stufe,
            };
        }

        [Fact]
        public void Auslegung_waehlt_den_Heizkoerper_und_die_Komfortpruefung_nach_VDI_6030_verlaengert_ihn()
        {
            IF_Dimensioning dim = new IF_Dimensioning { IF_Base = d.Basis };
            Assert.True(dim.Load110(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=1"));

            // Do returns 0 on success. The list holds one entry for each of the four 710.01
            // lengths of type 22.
            Assert.Equal(0, dim.Do(Info(0)));
            Assert.Equal(4, dim.hzkdimlist.Count);
            IIF_HzkDim best = dim[0];
            // 400 mm gives 1500 W/m × 0.4 m = 600 W, which is below the 1000 W needed. 800 mm
            // gives 1200 W, so it ranks first.
            Assert.Equal(800, best.BL);
            Assert.Equal(1200, best.Q_Norm, 6);
            Assert.Equal("22", best.Typ);
            // The last five digits, 00002, are the second 710.01 row (800 mm). The 001 after the
            // product codes is pressure stage 1.
            Assert.Equal("001001" + "000" + "001" + new string('0', 33) + "00001" + "000" + "00002", best.TGA);

            // Stufe 2: the cold surface (3 m², 8 K) is compensated only from 1200 mm on
            Assert.Equal(0, dim.Do(Info(1)));
            Assert.Equal(1200, dim[0].BL);
            // 1500 W/m × 1.2 m = 1800 W normal output.
            Assert.Equal(1800, dim[0].Q_Norm, 6);
        }

        [Fact]
        public void Auslegung_rechnet_Zeta_aus_dem_Druckabfall_beim_Normvolumenstrom()
        {
            IF_Dimensioning dim = new IF_Dimensioning { IF_Base = d.Basis };
            // Series 2 gives no zeta value. Its 710.03 row carries the 50 Pa pressure drop
            // instead.
            Assert.True(dim.Load110(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=2"));
            IF_DimensioningInfo info = Info(0);
            info.Attributes = "100=1;110=2;200=1;200_01=0";
            info.Q_Soll = 800;

            Assert.Equal(0, dim.Do(info));
            // At 900 W/m, 600 mm gives only 540 W, which is below 800 W. So 1000 mm (900 W) is
            // chosen.
            Assert.Equal(1000, dim[0].BL);
            // 900 W at 75/65 °C is 0.0220 l/s, 0.166 m/s in the 13 mm connection: 50 Pa over 13.4 Pa
            Assert.Equal(3.73, dim[0].Zeta, 2);
        }

        [Fact]
        public void Auslegung_meldet_fehlenden_Waermebedarf_und_fehlende_Serie()
        {
            IF_Dimensioning dim = new IF_Dimensioning { IF_Base = d.Basis };
            // Series 110=9 does not exist, so Load110 fails and Do reports -1. After a valid
            // series is loaded, a heat demand of zero gives -3.
            Assert.False(dim.Load110(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=9"));
            Assert.Equal(-1, dim.Do(Info(0)));
            Assert.True(dim.Load110(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=1"));
            IF_DimensioningInfo info = Info(0);
            info.Q_Soll = 0;
            Assert.Equal(-3, dim.Do(info));
        }

        [Fact]
        public void Artikelnummern_aus_DA810_und_aus_der_Formelfunktion_TGA_810()
        {
            VDI_DS ds = d.DS;
            // This is Maske800 with ????? filled in as 00002. It matches series 2's DA-800 mask,
            // so the numbers come from its 810 row.
            string tga2 = "001002" + new string('0', 39) + "00001" + "000" + "00002";
            Assert.Equal(new[] { "ART-2-1" }, ds.GetArtikelNummern(tga2, NumberKind.Manufacturer));
            Assert.Equal(new[] { "4000000000011" }, ds.GetArtikelNummern(tga2, NumberKind.EAN));

            string tga1 = "001001" + new string('0', 39) + "00001" + "000" + "00002";
            // TGA_810 reads characters 46–50 (00001) as the type and 54–58 (00002) as the length
            // row. It then writes PK, the type name, a dash and the length from 710.01 row 2 as
            // four digits: 800 becomes 0800.
            Assert.Equal(new[] { "PK22-0800" }, ds.GetArtikelNummern(tga1, NumberKind.Manufacturer));
            string tga1lang = "001001" + new string('0', 39) + "00001" + "000" + "00004";
            // Length row 4 gives 1600.
            Assert.Equal(new[] { "PK22-1600" }, ds.GetArtikelNummern(tga1lang, NumberKind.Manufacturer));
        }

        [Fact]
        public void TGA_und_Auswahlcode_werden_zerlegt_und_gebildet()
        {
            string choise = "100=1;110=2;200=3;200_01=0;300=4;300_01=0;350=5;350_01=0;400=6;400_01=0;450=7;450_01=0;700=8;710_01=9";
            AttrZubhChoise a = new AttrZubhChoise(choise);
            Assert.Equal(4, a.Oberfläche.Index);
            Assert.Equal(6, a.Anschluss.Index);
            string tga = AttrZubhChoise.GetTGA(choise);
            // The indices appear in the choice order, each padded to three digits (five for 700
            // and 710_01). Record types that are not in the choice string are filled with zeros.
            Assert.Equal("001002" + "000" + "003" + "000000" + "004005" + "000" + "006007" + "000" + "000000000" + "00008" + "000" + "00009", tga);

            TGAParser p = new TGAParser(tga);
            Assert.Equal(2, p.GetIndex(DSTypeHzk.DS110));
            Assert.Equal(8, p.GetIndex(DSTypeHzk.DS700));
            Assert.Equal(9, p.GetIndex(DSTypeHzk.DS710_01));
            // Parsing the TGA and building it again gives back the same string.
            Assert.Equal(tga, p.TGA);
            Assert.Equal(DSTypeHzk.DS710_01, p.GetDSTypeHzk("710.01"));
            Assert.Equal(DSTypeHzk.DSNone, p.GetDSTypeHzk("999"));
        }

        [Fact]
        public void Auswahlcode_mit_unbekanntem_Satz_wird_abgewiesen()
        {
            // The constructor rejects record type 999, because it is not a known record type.
            Assert.Throws<VDIException>(() => new AttrZubhChoise("100=1;999=2"));
        }

        [Fact]
        public void Produkt_und_Typauswahl_liefern_Auswahl_TGA_und_Masslisten()
        {
            IF_ProductChoise prod = new IF_ProductChoise { IF_Base = d.Basis };
            IF_HzkTypeChoise typ = new IF_HzkTypeChoise();
            typ.ProdChoise = prod;
            // Product group 1, series 1.
            Assert.True(prod.ShowChoise(Datensatz.Hersteller, Datensatz.Datum, 1, 1));
            Assert.Equal("100=1;110=1", prod.GetChoise());
            Assert.Equal("001001", prod.GetTGA());
            Assert.Equal("Planheizkörper", prod.Heizkörpertypbezeichnung);
            Assert.Equal("400;800;1200;1600;", prod.GetVDI_BLs_AsString("22", 600, 100));

            // typ reads its lengths through ProdChoise, so it follows whatever prod has selected.
            Assert.Equal(new[] { "400", "800", "1200", "1600" }, typ.Hzk_Typen_Masse.Baulängen.Cast<object>().Select(e => e.ToString()).ToArray());
            Assert.True(typ.SetBLs("800;1600;", false));
            Assert.Equal("800;1600;", typ.GetBLs());
            // Only two of the four lengths are set, so AllBLs is false.
            Assert.False(typ.AllBLs());

            // Picking the series by name changes the choice and also the lengths that typ reports.
            prod.Heizkörpertypbezeichnung = "Röhrenradiator";
            Assert.Equal("100=1;110=2", prod.GetChoise());
            Assert.Equal(new[] { "600", "1000" }, typ.Hzk_Typen_Masse.Baulängen.Cast<object>().Select(e => e.ToString()).ToArray());
        }

        [Fact]
        public void Produktauswahl_eines_Herstellers_ohne_Datensatz_hat_keine_Auswahl()
        {
            IF_ProductChoise prod = new IF_ProductChoise { IF_Base = d.Basis };
            Assert.False(prod.ShowChoise("Unbekannt", Datensatz.Datum, 1, 1));
            Assert.Equal("", prod.GetChoise());

            Assert.True(prod.ShowChoise(Datensatz.Hersteller, Datensatz.Datum, 1, 1));
            // A failed choice also clears the choice that was there before, and the length list
            // becomes empty.
            Assert.False(prod.ShowChoise("Unbekannt", Datensatz.Datum, 1, 1));
            Assert.Equal("", prod.GetChoise());
            Assert.Equal("", prod.GetVDI_BLs_AsString("22", 600, 100));
        }

        [Fact]
        public void Attributauswahl_waehlt_Typ_Laenge_und_Druckstufe_der_Serie()
        {
            IF_AttributeChoise a = new IF_AttributeChoise { IF_Base = d.Basis };
            a.ShowChoise(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=1");
            // Each attribute and the length default to index 1, and the _01 entries default to 0.
            Assert.Equal("100=1;110=1;200=1;200_01=0;300=1;300_01=0;400=1;400_01=0;700=1;710_01=1", a.GetChoise());
        }

        [Fact]
        public void Attributauswahl_nimmt_Schreibschutz_vor_der_ersten_Auswahl_an()
        {
            IF_AttributeChoise a = new IF_AttributeChoise { IF_Base = d.Basis };
            a.ReadOnly = true;
            a.ShowChoise(Datensatz.Hersteller, Datensatz.Datum, "100=1;110=1");
            // Setting ReadOnly before the first ShowChoise still gives the same default choice.
            Assert.Equal("100=1;110=1;200=1;200_01=0;300=1;300_01=0;400=1;400_01=0;700=1;710_01=1", a.GetChoise());
        }

        /// <summary>An accessory tick as the attribute choice's grid edits it.</summary>
        private class Zubehoerauswahl : System.ComponentModel.CustomTypeDescriptor
        {
            /// <summary>
            /// The grid converts the typed text through this converter.
            /// </summary>
            [System.ComponentModel.TypeConverter(typeof(LocalizeableBooleanConverter))]
            public bool Gewaehlt { get; set; }

            /// <summary>
            /// Passing true skips this class's own descriptor, so GetProperties does not call
            /// itself.
            /// </summary>
            public override System.ComponentModel.PropertyDescriptorCollection GetProperties() => System.ComponentModel.TypeDescriptor.GetProperties(this, true);

            public override object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd) => this;
        }

        [Fact]
        public void Eigenschaftsgitter_uebernimmt_getippten_Text_erst_als_gueltigen_Wert()
        {
            Zubehoerauswahl auswahl = new Zubehoerauswahl();
            Talrovel.VDI_Blatt6.PropertyGrid.PropertyGrid grid = new Talrovel.VDI_Blatt6.PropertyGrid.PropertyGrid { Width = 380, Height = 200 };
            grid.SelectedObject = auswahl;
            // The grid is expected to hold exactly one ComboBox, which is the editor for Gewaehlt.
            System.Windows.Forms.ComboBox feld = grid.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => c.Controls.OfType<System.Windows.Forms.ComboBox>()).Single();

            // Empty text is not a valid boolean, so Gewaehlt keeps its default of false. Only
            // "True" changes it.
            feld.Text = "";
            Assert.False(auswahl.Gewaehlt);
            feld.Text = "True";
            Assert.True(auswahl.Gewaehlt);
        }
    }
}
