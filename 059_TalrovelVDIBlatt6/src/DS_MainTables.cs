// The rest of the typed DataSet DS_Main (DS_Main.Designer.cs and DS_MainA.cs hold InitClass, InitVars,
// the relations and four table properties): constructor, fields, table properties, and the typed
// DataTable and DataRow classes of every table and query of the data set.
namespace Talrovel.VDI_Blatt6 {

    public partial class DS_Main {

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        private SA010DataTable tableSA010;
        private SA100DataTable tableSA100;
        private SA110DataTable tableSA110;
        private SA160DataTable tableSA160;
        private SA160_01DataTable tableSA160_01;
        private SA200DataTable tableSA200;
        private SA200_01DataTable tableSA200_01;
        private SA300DataTable tableSA300;
        private SA300_01DataTable tableSA300_01;
        private SA350DataTable tableSA350;
        private SA350_01DataTable tableSA350_01;
        private SA400DataTable tableSA400;
        private SA400_01DataTable tableSA400_01;
        private SA450DataTable tableSA450;
        private SA450_01DataTable tableSA450_01;
        private SA500DataTable tableSA500;
        private SA600DataTable tableSA600;
        private SA610DataTable tableSA610;
        private SA700DataTable tableSA700;
        private SA710_01DataTable tableSA710_01;
        private SA710_11DataTable tableSA710_11;
        private SA710_12DataTable tableSA710_12;
        private SA710_02DataTable tableSA710_02;
        private SA710_03DataTable tableSA710_03;
        private SA710_04DataTable tableSA710_04;
        private SA710_05DataTable tableSA710_05;
        private SA730DataTable tableSA730;
        private SA760DataTable tableSA760;
        private SA760_01DataTable tableSA760_01;
        private SA800DataTable tableSA800;
        private SA810DataTable tableSA810;
        private SA850DataTable tableSA850;
        private SA860DataTable tableSA860;
        private SA900DataTable tableSA900;
        private Abfrage_BLZubehoerDataTable tableAbfrage_BLZubehoer;
        private Abfrage_Zubehoer760DataTable tableAbfrage_Zubehoer760;
        private Abfrage_TD_01DataTable tableAbfrage_TD_01;
        private Abfrage_TD_02DataTable tableAbfrage_TD_02;
        private Abfrage_TD_03DataTable tableAbfrage_TD_03;
        private Abfrage_TD_04DataTable tableAbfrage_TD_04;
        private global::System.Data.DataRelation relationSA010SA100;
        private global::System.Data.DataRelation relationSA100SA110;
        private global::System.Data.DataRelation relationSA110SA700;
        private global::System.Data.DataRelation relationSA700SA710_01;
        private global::System.Data.DataRelation relationSA700SA710_02;
        private global::System.Data.DataRelation relationSA700SA710_03;
        private global::System.Data.DataRelation relationSA700SA710_04;
        private global::System.Data.DataRelation relationSA710_01SA710_11;
        private global::System.Data.DataRelation relationSA710_01SA710_12;
        private global::System.Data.DataRelation relationSA110SA200;
        private global::System.Data.DataRelation relationSA200SA200_01;
        private global::System.Data.DataRelation relationSA110SA300;
        private global::System.Data.DataRelation relationSA300SA300_01;
        private global::System.Data.DataRelation relationSA110SA400;
        private global::System.Data.DataRelation relationSA400SA450;
        private global::System.Data.DataRelation relationSA450SA450_01;
        private global::System.Data.DataRelation relationSA400SA400_01;
        private global::System.Data.DataRelation relationSA110SA500;
        private global::System.Data.DataRelation relationSA110SA800;
        private global::System.Data.DataRelation relationSA800SA810;
        private global::System.Data.DataRelation relationSA110SA850;
        private global::System.Data.DataRelation relationSA850SA860;
        private global::System.Data.DataRelation relationSA110SA160;
        private global::System.Data.DataRelation relationSA160SA160_01;
        private global::System.Data.DataRelation relationSA700SA760;
        private global::System.Data.DataRelation relationSA760SA760_01;
        private global::System.Data.DataRelation relationSA010SA900;
        private global::System.Data.DataRelation relationSA110_SA600;
        private global::System.Data.DataRelation relationSA600SA610;
        private global::System.Data.DataRelation relationSA700SA710_05;
        private global::System.Data.DataRelation relationSA300SA350;
        private global::System.Data.DataRelation relationSA350SA350_01;
        private global::System.Data.DataRelation relationSA700SA730;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DS_Main() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA010DataTable SA010 {
            get { return this.tableSA010; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA100DataTable SA100 {
            get { return this.tableSA100; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA110DataTable SA110 {
            get { return this.tableSA110; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA160DataTable SA160 {
            get { return this.tableSA160; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA160_01DataTable SA160_01 {
            get { return this.tableSA160_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA200DataTable SA200 {
            get { return this.tableSA200; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA200_01DataTable SA200_01 {
            get { return this.tableSA200_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA300DataTable SA300 {
            get { return this.tableSA300; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA300_01DataTable SA300_01 {
            get { return this.tableSA300_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA400DataTable SA400 {
            get { return this.tableSA400; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA400_01DataTable SA400_01 {
            get { return this.tableSA400_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA450DataTable SA450 {
            get { return this.tableSA450; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA450_01DataTable SA450_01 {
            get { return this.tableSA450_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA500DataTable SA500 {
            get { return this.tableSA500; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA600DataTable SA600 {
            get { return this.tableSA600; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA610DataTable SA610 {
            get { return this.tableSA610; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA700DataTable SA700 {
            get { return this.tableSA700; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_01DataTable SA710_01 {
            get { return this.tableSA710_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_11DataTable SA710_11 {
            get { return this.tableSA710_11; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_12DataTable SA710_12 {
            get { return this.tableSA710_12; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_02DataTable SA710_02 {
            get { return this.tableSA710_02; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_03DataTable SA710_03 {
            get { return this.tableSA710_03; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA710_04DataTable SA710_04 {
            get { return this.tableSA710_04; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA760DataTable SA760 {
            get { return this.tableSA760; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA760_01DataTable SA760_01 {
            get { return this.tableSA760_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA800DataTable SA800 {
            get { return this.tableSA800; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA810DataTable SA810 {
            get { return this.tableSA810; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA850DataTable SA850 {
            get { return this.tableSA850; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA860DataTable SA860 {
            get { return this.tableSA860; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public SA900DataTable SA900 {
            get { return this.tableSA900; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_BLZubehoerDataTable Abfrage_BLZubehoer {
            get { return this.tableAbfrage_BLZubehoer; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_Zubehoer760DataTable Abfrage_Zubehoer760 {
            get { return this.tableAbfrage_Zubehoer760; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_TD_01DataTable Abfrage_TD_01 {
            get { return this.tableAbfrage_TD_01; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_TD_02DataTable Abfrage_TD_02 {
            get { return this.tableAbfrage_TD_02; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_TD_03DataTable Abfrage_TD_03 {
            get { return this.tableAbfrage_TD_03; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public Abfrage_TD_04DataTable Abfrage_TD_04 {
            get { return this.tableAbfrage_TD_04; }
        }

        public partial class SA010DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnBlattNr;
            private global::System.Data.DataColumn columnAusgabedatum;
            private global::System.Data.DataColumn columnHerstellername;
            private global::System.Data.DataColumn columnRevisionsdatum;
            private global::System.Data.DataColumn columnWebAdresse;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnKuerzel;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA010DataTable() {
                this.TableName = "SA010";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA010DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn BlattNrColumn { get { return this.columnBlattNr; } }
            public global::System.Data.DataColumn AusgabedatumColumn { get { return this.columnAusgabedatum; } }
            public global::System.Data.DataColumn HerstellernameColumn { get { return this.columnHerstellername; } }
            public global::System.Data.DataColumn RevisionsdatumColumn { get { return this.columnRevisionsdatum; } }
            public global::System.Data.DataColumn WebAdresseColumn { get { return this.columnWebAdresse; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn KuerzelColumn { get { return this.columnKuerzel; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA010Row this[int index] {
                get { return ((SA010Row)(this.Rows[index])); }
            }

            public SA010Row FindByInd(int Ind) {
                return ((SA010Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA010Row NewSA010Row() {
                return ((SA010Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA010DataTable cln = ((SA010DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA010DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnBlattNr = base.Columns["BlattNr"];
                this.columnAusgabedatum = base.Columns["Ausgabedatum"];
                this.columnHerstellername = base.Columns["Herstellername"];
                this.columnRevisionsdatum = base.Columns["Revisionsdatum"];
                this.columnWebAdresse = base.Columns["WebAdresse"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnKuerzel = base.Columns["Kuerzel"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnBlattNr = new global::System.Data.DataColumn("BlattNr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBlattNr);
                this.columnAusgabedatum = new global::System.Data.DataColumn("Ausgabedatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAusgabedatum);
                this.columnHerstellername = new global::System.Data.DataColumn("Herstellername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHerstellername);
                this.columnRevisionsdatum = new global::System.Data.DataColumn("Revisionsdatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRevisionsdatum);
                this.columnWebAdresse = new global::System.Data.DataColumn("WebAdresse", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWebAdresse);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnKuerzel = new global::System.Data.DataColumn("Kuerzel", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKuerzel);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA010Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA010Row);
            }
        }

        public partial class SA010Row : global::System.Data.DataRow {

            private SA010DataTable tableSA010;

            internal SA010Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA010 = ((SA010DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA010.IndColumn])); }
                set { this[this.tableSA010.IndColumn] = value; }
            }

            public int BlattNr {
                get { return ((int)(this[this.tableSA010.BlattNrColumn])); }
                set { this[this.tableSA010.BlattNrColumn] = value; }
            }

            public string Ausgabedatum {
                get { return ((string)(this[this.tableSA010.AusgabedatumColumn])); }
                set { this[this.tableSA010.AusgabedatumColumn] = value; }
            }

            public string Herstellername {
                get { return ((string)(this[this.tableSA010.HerstellernameColumn])); }
                set { this[this.tableSA010.HerstellernameColumn] = value; }
            }

            public string Revisionsdatum {
                get { return ((string)(this[this.tableSA010.RevisionsdatumColumn])); }
                set { this[this.tableSA010.RevisionsdatumColumn] = value; }
            }

            public string WebAdresse {
                get { return ((string)(this[this.tableSA010.WebAdresseColumn])); }
                set { this[this.tableSA010.WebAdresseColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA010.KommentarColumn])); }
                set { this[this.tableSA010.KommentarColumn] = value; }
            }

            public string Kuerzel {
                get { return ((string)(this[this.tableSA010.KuerzelColumn])); }
                set { this[this.tableSA010.KuerzelColumn] = value; }
            }
        }

        public partial class SA100DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnSort;
            private global::System.Data.DataColumn columnProduktbezeichnung;
            private global::System.Data.DataColumn columnWarenhauptgruppe;
            private global::System.Data.DataColumn columnProduktklassifikation;
            private global::System.Data.DataColumn columnErstellungsdatum;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd010;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA100DataTable() {
                this.TableName = "SA100";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA100DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn SortColumn { get { return this.columnSort; } }
            public global::System.Data.DataColumn ProduktbezeichnungColumn { get { return this.columnProduktbezeichnung; } }
            public global::System.Data.DataColumn WarenhauptgruppeColumn { get { return this.columnWarenhauptgruppe; } }
            public global::System.Data.DataColumn ProduktklassifikationColumn { get { return this.columnProduktklassifikation; } }
            public global::System.Data.DataColumn ErstellungsdatumColumn { get { return this.columnErstellungsdatum; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind010Column { get { return this.columnInd010; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA100Row this[int index] {
                get { return ((SA100Row)(this.Rows[index])); }
            }

            public SA100Row FindByInd(int Ind) {
                return ((SA100Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA100Row NewSA100Row() {
                return ((SA100Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA100DataTable cln = ((SA100DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA100DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnSort = base.Columns["Sort"];
                this.columnProduktbezeichnung = base.Columns["Produktbezeichnung"];
                this.columnWarenhauptgruppe = base.Columns["Warenhauptgruppe"];
                this.columnProduktklassifikation = base.Columns["Produktklassifikation"];
                this.columnErstellungsdatum = base.Columns["Erstellungsdatum"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd010 = base.Columns["Ind010"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnSort = new global::System.Data.DataColumn("Sort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSort);
                this.columnProduktbezeichnung = new global::System.Data.DataColumn("Produktbezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProduktbezeichnung);
                this.columnWarenhauptgruppe = new global::System.Data.DataColumn("Warenhauptgruppe", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarenhauptgruppe);
                this.columnProduktklassifikation = new global::System.Data.DataColumn("Produktklassifikation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProduktklassifikation);
                this.columnErstellungsdatum = new global::System.Data.DataColumn("Erstellungsdatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErstellungsdatum);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd010 = new global::System.Data.DataColumn("Ind010", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd010);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA100Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA100Row);
            }
        }

        public partial class SA100Row : global::System.Data.DataRow {

            private SA100DataTable tableSA100;

            internal SA100Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA100 = ((SA100DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA100.IndColumn])); }
                set { this[this.tableSA100.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA100.Index_Column])); }
                set { this[this.tableSA100.Index_Column] = value; }
            }

            public int Sort {
                get { return ((int)(this[this.tableSA100.SortColumn])); }
                set { this[this.tableSA100.SortColumn] = value; }
            }

            public string Produktbezeichnung {
                get { return ((string)(this[this.tableSA100.ProduktbezeichnungColumn])); }
                set { this[this.tableSA100.ProduktbezeichnungColumn] = value; }
            }

            public string Warenhauptgruppe {
                get { return ((string)(this[this.tableSA100.WarenhauptgruppeColumn])); }
                set { this[this.tableSA100.WarenhauptgruppeColumn] = value; }
            }

            public string Produktklassifikation {
                get { return ((string)(this[this.tableSA100.ProduktklassifikationColumn])); }
                set { this[this.tableSA100.ProduktklassifikationColumn] = value; }
            }

            public string Erstellungsdatum {
                get { return ((string)(this[this.tableSA100.ErstellungsdatumColumn])); }
                set { this[this.tableSA100.ErstellungsdatumColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA100.KommentarColumn])); }
                set { this[this.tableSA100.KommentarColumn] = value; }
            }

            public int Ind010 {
                get { return ((int)(this[this.tableSA100.Ind010Column])); }
                set { this[this.tableSA100.Ind010Column] = value; }
            }
        }

        public partial class SA110DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnSort;
            private global::System.Data.DataColumn columnProduktbezeichnung;
            private global::System.Data.DataColumn columnWarenhauptgruppe;
            private global::System.Data.DataColumn columnProduktklassifikation;
            private global::System.Data.DataColumn columnErstellungsdatum;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnTyp;
            private global::System.Data.DataColumn columnInd100;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA110DataTable() {
                this.TableName = "SA110";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA110DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn SortColumn { get { return this.columnSort; } }
            public global::System.Data.DataColumn ProduktbezeichnungColumn { get { return this.columnProduktbezeichnung; } }
            public global::System.Data.DataColumn WarenhauptgruppeColumn { get { return this.columnWarenhauptgruppe; } }
            public global::System.Data.DataColumn ProduktklassifikationColumn { get { return this.columnProduktklassifikation; } }
            public global::System.Data.DataColumn ErstellungsdatumColumn { get { return this.columnErstellungsdatum; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn TypColumn { get { return this.columnTyp; } }
            public global::System.Data.DataColumn Ind100Column { get { return this.columnInd100; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA110Row this[int index] {
                get { return ((SA110Row)(this.Rows[index])); }
            }

            public SA110Row FindByInd(int Ind) {
                return ((SA110Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA110Row NewSA110Row() {
                return ((SA110Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA110DataTable cln = ((SA110DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA110DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnSort = base.Columns["Sort"];
                this.columnProduktbezeichnung = base.Columns["Produktbezeichnung"];
                this.columnWarenhauptgruppe = base.Columns["Warenhauptgruppe"];
                this.columnProduktklassifikation = base.Columns["Produktklassifikation"];
                this.columnErstellungsdatum = base.Columns["Erstellungsdatum"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnTyp = base.Columns["Typ"];
                this.columnInd100 = base.Columns["Ind100"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnSort = new global::System.Data.DataColumn("Sort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSort);
                this.columnProduktbezeichnung = new global::System.Data.DataColumn("Produktbezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProduktbezeichnung);
                this.columnWarenhauptgruppe = new global::System.Data.DataColumn("Warenhauptgruppe", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarenhauptgruppe);
                this.columnProduktklassifikation = new global::System.Data.DataColumn("Produktklassifikation", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProduktklassifikation);
                this.columnErstellungsdatum = new global::System.Data.DataColumn("Erstellungsdatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnErstellungsdatum);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnTyp = new global::System.Data.DataColumn("Typ", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTyp);
                this.columnInd100 = new global::System.Data.DataColumn("Ind100", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd100);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA110Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA110Row);
            }
        }

        public partial class SA110Row : global::System.Data.DataRow {

            private SA110DataTable tableSA110;

            internal SA110Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA110 = ((SA110DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA110.IndColumn])); }
                set { this[this.tableSA110.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA110.Index_Column])); }
                set { this[this.tableSA110.Index_Column] = value; }
            }

            public int Sort {
                get { return ((int)(this[this.tableSA110.SortColumn])); }
                set { this[this.tableSA110.SortColumn] = value; }
            }

            public string Produktbezeichnung {
                get { return ((string)(this[this.tableSA110.ProduktbezeichnungColumn])); }
                set { this[this.tableSA110.ProduktbezeichnungColumn] = value; }
            }

            public string Warenhauptgruppe {
                get { return ((string)(this[this.tableSA110.WarenhauptgruppeColumn])); }
                set { this[this.tableSA110.WarenhauptgruppeColumn] = value; }
            }

            public string Produktklassifikation {
                get { return ((string)(this[this.tableSA110.ProduktklassifikationColumn])); }
                set { this[this.tableSA110.ProduktklassifikationColumn] = value; }
            }

            public string Erstellungsdatum {
                get { return ((string)(this[this.tableSA110.ErstellungsdatumColumn])); }
                set { this[this.tableSA110.ErstellungsdatumColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA110.KommentarColumn])); }
                set { this[this.tableSA110.KommentarColumn] = value; }
            }

            public int Typ {
                get { return ((int)(this[this.tableSA110.TypColumn])); }
                set { this[this.tableSA110.TypColumn] = value; }
            }

            public int Ind100 {
                get { return ((int)(this[this.tableSA110.Ind100Column])); }
                set { this[this.tableSA110.Ind100Column] = value; }
            }
        }

        public partial class SA160DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnZubehörbezeichnung;
            private global::System.Data.DataColumn columnBLVerweise;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA160DataTable() {
                this.TableName = "SA160";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA160DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn ZubehörbezeichnungColumn { get { return this.columnZubehörbezeichnung; } }
            public global::System.Data.DataColumn BLVerweiseColumn { get { return this.columnBLVerweise; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA160Row this[int index] {
                get { return ((SA160Row)(this.Rows[index])); }
            }

            public SA160Row FindByInd(int Ind) {
                return ((SA160Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA160Row NewSA160Row() {
                return ((SA160Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA160DataTable cln = ((SA160DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA160DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnZubehörbezeichnung = base.Columns["Zubehörbezeichnung"];
                this.columnBLVerweise = base.Columns["BLVerweise"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnZubehörbezeichnung = new global::System.Data.DataColumn("Zubehörbezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZubehörbezeichnung);
                this.columnBLVerweise = new global::System.Data.DataColumn("BLVerweise", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBLVerweise);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA160Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA160Row);
            }
        }

        public partial class SA160Row : global::System.Data.DataRow {

            private SA160DataTable tableSA160;

            internal SA160Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA160 = ((SA160DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA160.IndColumn])); }
                set { this[this.tableSA160.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA160.Index_Column])); }
                set { this[this.tableSA160.Index_Column] = value; }
            }

            public string Zubehörbezeichnung {
                get { return ((string)(this[this.tableSA160.ZubehörbezeichnungColumn])); }
                set { this[this.tableSA160.ZubehörbezeichnungColumn] = value; }
            }

            public bool BLVerweise {
                get { return ((bool)(this[this.tableSA160.BLVerweiseColumn])); }
                set { this[this.tableSA160.BLVerweiseColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA160.Ind110Column])); }
                set { this[this.tableSA160.Ind110Column] = value; }
            }
        }

        public partial class SA160_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd160;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA160_01DataTable() {
                this.TableName = "SA160_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA160_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind160Column { get { return this.columnInd160; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA160_01Row this[int index] {
                get { return ((SA160_01Row)(this.Rows[index])); }
            }

            public SA160_01Row FindByInd(int Ind) {
                return ((SA160_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA160_01Row NewSA160_01Row() {
                return ((SA160_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA160_01DataTable cln = ((SA160_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA160_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd160 = base.Columns["Ind160"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd160 = new global::System.Data.DataColumn("Ind160", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd160);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA160_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA160_01Row);
            }
        }

        public partial class SA160_01Row : global::System.Data.DataRow {

            private SA160_01DataTable tableSA160_01;

            internal SA160_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA160_01 = ((SA160_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA160_01.IndColumn])); }
                set { this[this.tableSA160_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA160_01.Index_Column])); }
                set { this[this.tableSA160_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA160_01.Index900Column])); }
                set { this[this.tableSA160_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA160_01.MengeColumn])); }
                set { this[this.tableSA160_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA160_01.FestOptColumn])); }
                set { this[this.tableSA160_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA160_01.ZuordZubColumn])); }
                set { this[this.tableSA160_01.ZuordZubColumn] = value; }
            }

            public int Ind160 {
                get { return ((int)(this[this.tableSA160_01.Ind160Column])); }
                set { this[this.tableSA160_01.Ind160Column] = value; }
            }
        }

        public partial class SA200DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariante;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA200DataTable() {
                this.TableName = "SA200";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA200DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VarianteColumn { get { return this.columnVariante; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA200Row this[int index] {
                get { return ((SA200Row)(this.Rows[index])); }
            }

            public SA200Row FindByInd(int Ind) {
                return ((SA200Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA200Row NewSA200Row() {
                return ((SA200Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA200DataTable cln = ((SA200DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA200DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariante = base.Columns["Variante"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariante = new global::System.Data.DataColumn("Variante", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariante);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA200Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA200Row);
            }
        }

        public partial class SA200Row : global::System.Data.DataRow {

            private SA200DataTable tableSA200;

            internal SA200Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA200 = ((SA200DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA200.IndColumn])); }
                set { this[this.tableSA200.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA200.Index_Column])); }
                set { this[this.tableSA200.Index_Column] = value; }
            }

            public string Variante {
                get { return ((string)(this[this.tableSA200.VarianteColumn])); }
                set { this[this.tableSA200.VarianteColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA200.Ind110Column])); }
                set { this[this.tableSA200.Ind110Column] = value; }
            }
        }

        public partial class SA200_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd200;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA200_01DataTable() {
                this.TableName = "SA200_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA200_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind200Column { get { return this.columnInd200; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA200_01Row this[int index] {
                get { return ((SA200_01Row)(this.Rows[index])); }
            }

            public SA200_01Row FindByInd(int Ind) {
                return ((SA200_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA200_01Row NewSA200_01Row() {
                return ((SA200_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA200_01DataTable cln = ((SA200_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA200_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd200 = base.Columns["Ind200"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd200 = new global::System.Data.DataColumn("Ind200", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd200);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA200_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA200_01Row);
            }
        }

        public partial class SA200_01Row : global::System.Data.DataRow {

            private SA200_01DataTable tableSA200_01;

            internal SA200_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA200_01 = ((SA200_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA200_01.IndColumn])); }
                set { this[this.tableSA200_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA200_01.Index_Column])); }
                set { this[this.tableSA200_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA200_01.Index900Column])); }
                set { this[this.tableSA200_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA200_01.MengeColumn])); }
                set { this[this.tableSA200_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA200_01.FestOptColumn])); }
                set { this[this.tableSA200_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA200_01.ZuordZubColumn])); }
                set { this[this.tableSA200_01.ZuordZubColumn] = value; }
            }

            public int Ind200 {
                get { return ((int)(this[this.tableSA200_01.Ind200Column])); }
                set { this[this.tableSA200_01.Ind200Column] = value; }
            }
        }

        public partial class SA300DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariante;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA300DataTable() {
                this.TableName = "SA300";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA300DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VarianteColumn { get { return this.columnVariante; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA300Row this[int index] {
                get { return ((SA300Row)(this.Rows[index])); }
            }

            public SA300Row FindByInd(int Ind) {
                return ((SA300Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA300Row NewSA300Row() {
                return ((SA300Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA300DataTable cln = ((SA300DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA300DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariante = base.Columns["Variante"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariante = new global::System.Data.DataColumn("Variante", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariante);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA300Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA300Row);
            }
        }

        public partial class SA300Row : global::System.Data.DataRow {

            private SA300DataTable tableSA300;

            internal SA300Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA300 = ((SA300DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA300.IndColumn])); }
                set { this[this.tableSA300.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA300.Index_Column])); }
                set { this[this.tableSA300.Index_Column] = value; }
            }

            public string Variante {
                get { return ((string)(this[this.tableSA300.VarianteColumn])); }
                set { this[this.tableSA300.VarianteColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA300.Ind110Column])); }
                set { this[this.tableSA300.Ind110Column] = value; }
            }
        }

        public partial class SA300_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd300;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA300_01DataTable() {
                this.TableName = "SA300_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA300_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind300Column { get { return this.columnInd300; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA300_01Row this[int index] {
                get { return ((SA300_01Row)(this.Rows[index])); }
            }

            public SA300_01Row FindByInd(int Ind) {
                return ((SA300_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA300_01Row NewSA300_01Row() {
                return ((SA300_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA300_01DataTable cln = ((SA300_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA300_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd300 = base.Columns["Ind300"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd300 = new global::System.Data.DataColumn("Ind300", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd300);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA300_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA300_01Row);
            }
        }

        public partial class SA300_01Row : global::System.Data.DataRow {

            private SA300_01DataTable tableSA300_01;

            internal SA300_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA300_01 = ((SA300_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA300_01.IndColumn])); }
                set { this[this.tableSA300_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA300_01.Index_Column])); }
                set { this[this.tableSA300_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA300_01.Index900Column])); }
                set { this[this.tableSA300_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA300_01.MengeColumn])); }
                set { this[this.tableSA300_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA300_01.FestOptColumn])); }
                set { this[this.tableSA300_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA300_01.ZuordZubColumn])); }
                set { this[this.tableSA300_01.ZuordZubColumn] = value; }
            }

            public int Ind300 {
                get { return ((int)(this[this.tableSA300_01.Ind300Column])); }
                set { this[this.tableSA300_01.Ind300Column] = value; }
            }
        }

        public partial class SA350DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariantenArt;
            private global::System.Data.DataColumn columnInd300;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA350DataTable() {
                this.TableName = "SA350";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA350DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VariantenArtColumn { get { return this.columnVariantenArt; } }
            public global::System.Data.DataColumn Ind300Column { get { return this.columnInd300; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA350Row this[int index] {
                get { return ((SA350Row)(this.Rows[index])); }
            }

            public SA350Row FindByInd(int Ind) {
                return ((SA350Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA350Row NewSA350Row() {
                return ((SA350Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA350DataTable cln = ((SA350DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA350DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariantenArt = base.Columns["VariantenArt"];
                this.columnInd300 = base.Columns["Ind300"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariantenArt = new global::System.Data.DataColumn("VariantenArt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariantenArt);
                this.columnInd300 = new global::System.Data.DataColumn("Ind300", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd300);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA350Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA350Row);
            }
        }

        public partial class SA350Row : global::System.Data.DataRow {

            private SA350DataTable tableSA350;

            internal SA350Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA350 = ((SA350DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA350.IndColumn])); }
                set { this[this.tableSA350.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA350.Index_Column])); }
                set { this[this.tableSA350.Index_Column] = value; }
            }

            public string VariantenArt {
                get { return ((string)(this[this.tableSA350.VariantenArtColumn])); }
                set { this[this.tableSA350.VariantenArtColumn] = value; }
            }

            public int Ind300 {
                get { return ((int)(this[this.tableSA350.Ind300Column])); }
                set { this[this.tableSA350.Ind300Column] = value; }
            }
        }

        public partial class SA350_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd350;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA350_01DataTable() {
                this.TableName = "SA350_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA350_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind350Column { get { return this.columnInd350; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA350_01Row this[int index] {
                get { return ((SA350_01Row)(this.Rows[index])); }
            }

            public SA350_01Row FindByInd(int Ind) {
                return ((SA350_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA350_01Row NewSA350_01Row() {
                return ((SA350_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA350_01DataTable cln = ((SA350_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA350_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd350 = base.Columns["Ind350"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd350 = new global::System.Data.DataColumn("Ind350", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd350);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA350_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA350_01Row);
            }
        }

        public partial class SA350_01Row : global::System.Data.DataRow {

            private SA350_01DataTable tableSA350_01;

            internal SA350_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA350_01 = ((SA350_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA350_01.IndColumn])); }
                set { this[this.tableSA350_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA350_01.Index_Column])); }
                set { this[this.tableSA350_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA350_01.Index900Column])); }
                set { this[this.tableSA350_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA350_01.MengeColumn])); }
                set { this[this.tableSA350_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA350_01.FestOptColumn])); }
                set { this[this.tableSA350_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA350_01.ZuordZubColumn])); }
                set { this[this.tableSA350_01.ZuordZubColumn] = value; }
            }

            public int Ind350 {
                get { return ((int)(this[this.tableSA350_01.Ind350Column])); }
                set { this[this.tableSA350_01.Ind350Column] = value; }
            }
        }

        public partial class SA400DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariante;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA400DataTable() {
                this.TableName = "SA400";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA400DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VarianteColumn { get { return this.columnVariante; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA400Row this[int index] {
                get { return ((SA400Row)(this.Rows[index])); }
            }

            public SA400Row FindByInd(int Ind) {
                return ((SA400Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA400Row NewSA400Row() {
                return ((SA400Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA400DataTable cln = ((SA400DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA400DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariante = base.Columns["Variante"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariante = new global::System.Data.DataColumn("Variante", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariante);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA400Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA400Row);
            }
        }

        public partial class SA400Row : global::System.Data.DataRow {

            private SA400DataTable tableSA400;

            internal SA400Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA400 = ((SA400DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA400.IndColumn])); }
                set { this[this.tableSA400.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA400.Index_Column])); }
                set { this[this.tableSA400.Index_Column] = value; }
            }

            public string Variante {
                get { return ((string)(this[this.tableSA400.VarianteColumn])); }
                set { this[this.tableSA400.VarianteColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA400.Ind110Column])); }
                set { this[this.tableSA400.Ind110Column] = value; }
            }
        }

        public partial class SA400_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd400;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA400_01DataTable() {
                this.TableName = "SA400_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA400_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind400Column { get { return this.columnInd400; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA400_01Row this[int index] {
                get { return ((SA400_01Row)(this.Rows[index])); }
            }

            public SA400_01Row FindByInd(int Ind) {
                return ((SA400_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA400_01Row NewSA400_01Row() {
                return ((SA400_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA400_01DataTable cln = ((SA400_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA400_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd400 = base.Columns["Ind400"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd400 = new global::System.Data.DataColumn("Ind400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd400);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA400_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA400_01Row);
            }
        }

        public partial class SA400_01Row : global::System.Data.DataRow {

            private SA400_01DataTable tableSA400_01;

            internal SA400_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA400_01 = ((SA400_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA400_01.IndColumn])); }
                set { this[this.tableSA400_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA400_01.Index_Column])); }
                set { this[this.tableSA400_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA400_01.Index900Column])); }
                set { this[this.tableSA400_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA400_01.MengeColumn])); }
                set { this[this.tableSA400_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA400_01.FestOptColumn])); }
                set { this[this.tableSA400_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA400_01.ZuordZubColumn])); }
                set { this[this.tableSA400_01.ZuordZubColumn] = value; }
            }

            public int Ind400 {
                get { return ((int)(this[this.tableSA400_01.Ind400Column])); }
                set { this[this.tableSA400_01.Ind400Column] = value; }
            }
        }

        public partial class SA450DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariantenArt;
            private global::System.Data.DataColumn columnInd400;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA450DataTable() {
                this.TableName = "SA450";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA450DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VariantenArtColumn { get { return this.columnVariantenArt; } }
            public global::System.Data.DataColumn Ind400Column { get { return this.columnInd400; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA450Row this[int index] {
                get { return ((SA450Row)(this.Rows[index])); }
            }

            public SA450Row FindByInd(int Ind) {
                return ((SA450Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA450Row NewSA450Row() {
                return ((SA450Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA450DataTable cln = ((SA450DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA450DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariantenArt = base.Columns["VariantenArt"];
                this.columnInd400 = base.Columns["Ind400"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariantenArt = new global::System.Data.DataColumn("VariantenArt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariantenArt);
                this.columnInd400 = new global::System.Data.DataColumn("Ind400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd400);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA450Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA450Row);
            }
        }

        public partial class SA450Row : global::System.Data.DataRow {

            private SA450DataTable tableSA450;

            internal SA450Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA450 = ((SA450DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA450.IndColumn])); }
                set { this[this.tableSA450.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA450.Index_Column])); }
                set { this[this.tableSA450.Index_Column] = value; }
            }

            public string VariantenArt {
                get { return ((string)(this[this.tableSA450.VariantenArtColumn])); }
                set { this[this.tableSA450.VariantenArtColumn] = value; }
            }

            public int Ind400 {
                get { return ((int)(this[this.tableSA450.Ind400Column])); }
                set { this[this.tableSA450.Ind400Column] = value; }
            }
        }

        public partial class SA450_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd450;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA450_01DataTable() {
                this.TableName = "SA450_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA450_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind450Column { get { return this.columnInd450; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA450_01Row this[int index] {
                get { return ((SA450_01Row)(this.Rows[index])); }
            }

            public SA450_01Row FindByInd(int Ind) {
                return ((SA450_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA450_01Row NewSA450_01Row() {
                return ((SA450_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA450_01DataTable cln = ((SA450_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA450_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd450 = base.Columns["Ind450"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd450 = new global::System.Data.DataColumn("Ind450", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd450);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA450_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA450_01Row);
            }
        }

        public partial class SA450_01Row : global::System.Data.DataRow {

            private SA450_01DataTable tableSA450_01;

            internal SA450_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA450_01 = ((SA450_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA450_01.IndColumn])); }
                set { this[this.tableSA450_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA450_01.Index_Column])); }
                set { this[this.tableSA450_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA450_01.Index900Column])); }
                set { this[this.tableSA450_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA450_01.MengeColumn])); }
                set { this[this.tableSA450_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA450_01.FestOptColumn])); }
                set { this[this.tableSA450_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA450_01.ZuordZubColumn])); }
                set { this[this.tableSA450_01.ZuordZubColumn] = value; }
            }

            public int Ind450 {
                get { return ((int)(this[this.tableSA450_01.Ind450Column])); }
                set { this[this.tableSA450_01.Ind450Column] = value; }
            }
        }

        public partial class SA500DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnVariante;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA500DataTable() {
                this.TableName = "SA500";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA500DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn VarianteColumn { get { return this.columnVariante; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA500Row this[int index] {
                get { return ((SA500Row)(this.Rows[index])); }
            }

            public SA500Row FindByInd(int Ind) {
                return ((SA500Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA500Row NewSA500Row() {
                return ((SA500Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA500DataTable cln = ((SA500DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA500DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnVariante = base.Columns["Variante"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnVariante = new global::System.Data.DataColumn("Variante", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVariante);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA500Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA500Row);
            }
        }

        public partial class SA500Row : global::System.Data.DataRow {

            private SA500DataTable tableSA500;

            internal SA500Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA500 = ((SA500DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA500.IndColumn])); }
                set { this[this.tableSA500.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA500.Index_Column])); }
                set { this[this.tableSA500.Index_Column] = value; }
            }

            public string Variante {
                get { return ((string)(this[this.tableSA500.VarianteColumn])); }
                set { this[this.tableSA500.VarianteColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA500.Ind110Column])); }
                set { this[this.tableSA500.Ind110Column] = value; }
            }
        }

        public partial class SA600DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnDeklarationen;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA600DataTable() {
                this.TableName = "SA600";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA600DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn DeklarationenColumn { get { return this.columnDeklarationen; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA600Row this[int index] {
                get { return ((SA600Row)(this.Rows[index])); }
            }

            public SA600Row FindByInd(int Ind) {
                return ((SA600Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA600Row NewSA600Row() {
                return ((SA600Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA600DataTable cln = ((SA600DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA600DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnDeklarationen = base.Columns["Deklarationen"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnDeklarationen = new global::System.Data.DataColumn("Deklarationen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeklarationen);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA600Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA600Row);
            }
        }

        public partial class SA600Row : global::System.Data.DataRow {

            private SA600DataTable tableSA600;

            internal SA600Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA600 = ((SA600DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA600.IndColumn])); }
                set { this[this.tableSA600.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA600.Index_Column])); }
                set { this[this.tableSA600.Index_Column] = value; }
            }

            public string Deklarationen {
                get { return ((string)(this[this.tableSA600.DeklarationenColumn])); }
                set { this[this.tableSA600.DeklarationenColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA600.KommentarColumn])); }
                set { this[this.tableSA600.KommentarColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA600.Ind110Column])); }
                set { this[this.tableSA600.Ind110Column] = value; }
            }
        }

        public partial class SA610DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnDeklarationen;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd600;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA610DataTable() {
                this.TableName = "SA610";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA610DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn DeklarationenColumn { get { return this.columnDeklarationen; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind600Column { get { return this.columnInd600; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA610Row this[int index] {
                get { return ((SA610Row)(this.Rows[index])); }
            }

            public SA610Row FindByInd(int Ind) {
                return ((SA610Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA610Row NewSA610Row() {
                return ((SA610Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA610DataTable cln = ((SA610DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA610DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnDeklarationen = base.Columns["Deklarationen"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd600 = base.Columns["Ind600"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnDeklarationen = new global::System.Data.DataColumn("Deklarationen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDeklarationen);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd600 = new global::System.Data.DataColumn("Ind600", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd600);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA610Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA610Row);
            }
        }

        public partial class SA610Row : global::System.Data.DataRow {

            private SA610DataTable tableSA610;

            internal SA610Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA610 = ((SA610DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA610.IndColumn])); }
                set { this[this.tableSA610.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA610.Index_Column])); }
                set { this[this.tableSA610.Index_Column] = value; }
            }

            public string Deklarationen {
                get { return ((string)(this[this.tableSA610.DeklarationenColumn])); }
                set { this[this.tableSA610.DeklarationenColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA610.KommentarColumn])); }
                set { this[this.tableSA610.KommentarColumn] = value; }
            }

            public int Ind600 {
                get { return ((int)(this[this.tableSA610.Ind600Column])); }
                set { this[this.tableSA610.Ind600Column] = value; }
            }
        }

        public partial class SA700DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnSort;
            private global::System.Data.DataColumn columnBauhöhe;
            private global::System.Data.DataColumn columnBautiefe;
            private global::System.Data.DataColumn columnTyp;
            private global::System.Data.DataColumn columnRegistriernummer;
            private global::System.Data.DataColumn columnKennung_Leistg;
            private global::System.Data.DataColumn columnSektionslänge;
            private global::System.Data.DataColumn columnDifferenzlänge;
            private global::System.Data.DataColumn columnBlindlänge;
            private global::System.Data.DataColumn columnMinderleistg_BlLg;
            private global::System.Data.DataColumn columnStrahlungsanteil;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA700DataTable() {
                this.TableName = "SA700";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA700DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn SortColumn { get { return this.columnSort; } }
            public global::System.Data.DataColumn BauhöheColumn { get { return this.columnBauhöhe; } }
            public global::System.Data.DataColumn BautiefeColumn { get { return this.columnBautiefe; } }
            public global::System.Data.DataColumn TypColumn { get { return this.columnTyp; } }
            public global::System.Data.DataColumn RegistriernummerColumn { get { return this.columnRegistriernummer; } }
            public global::System.Data.DataColumn Kennung_LeistgColumn { get { return this.columnKennung_Leistg; } }
            public global::System.Data.DataColumn SektionslängeColumn { get { return this.columnSektionslänge; } }
            public global::System.Data.DataColumn DifferenzlängeColumn { get { return this.columnDifferenzlänge; } }
            public global::System.Data.DataColumn BlindlängeColumn { get { return this.columnBlindlänge; } }
            public global::System.Data.DataColumn Minderleistg_BlLgColumn { get { return this.columnMinderleistg_BlLg; } }
            public global::System.Data.DataColumn StrahlungsanteilColumn { get { return this.columnStrahlungsanteil; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA700Row this[int index] {
                get { return ((SA700Row)(this.Rows[index])); }
            }

            public SA700Row FindByInd(int Ind) {
                return ((SA700Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA700Row NewSA700Row() {
                return ((SA700Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA700DataTable cln = ((SA700DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA700DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnSort = base.Columns["Sort"];
                this.columnBauhöhe = base.Columns["Bauhöhe"];
                this.columnBautiefe = base.Columns["Bautiefe"];
                this.columnTyp = base.Columns["Typ"];
                this.columnRegistriernummer = base.Columns["Registriernummer"];
                this.columnKennung_Leistg = base.Columns["Kennung_Leistg"];
                this.columnSektionslänge = base.Columns["Sektionslänge"];
                this.columnDifferenzlänge = base.Columns["Differenzlänge"];
                this.columnBlindlänge = base.Columns["Blindlänge"];
                this.columnMinderleistg_BlLg = base.Columns["Minderleistg_BlLg"];
                this.columnStrahlungsanteil = base.Columns["Strahlungsanteil"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnSort = new global::System.Data.DataColumn("Sort", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSort);
                this.columnBauhöhe = new global::System.Data.DataColumn("Bauhöhe", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBauhöhe);
                this.columnBautiefe = new global::System.Data.DataColumn("Bautiefe", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBautiefe);
                this.columnTyp = new global::System.Data.DataColumn("Typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTyp);
                this.columnRegistriernummer = new global::System.Data.DataColumn("Registriernummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegistriernummer);
                this.columnKennung_Leistg = new global::System.Data.DataColumn("Kennung_Leistg", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKennung_Leistg);
                this.columnSektionslänge = new global::System.Data.DataColumn("Sektionslänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSektionslänge);
                this.columnDifferenzlänge = new global::System.Data.DataColumn("Differenzlänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDifferenzlänge);
                this.columnBlindlänge = new global::System.Data.DataColumn("Blindlänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBlindlänge);
                this.columnMinderleistg_BlLg = new global::System.Data.DataColumn("Minderleistg_BlLg", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinderleistg_BlLg);
                this.columnStrahlungsanteil = new global::System.Data.DataColumn("Strahlungsanteil", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStrahlungsanteil);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA700Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA700Row);
            }
        }

        public partial class SA700Row : global::System.Data.DataRow {

            private SA700DataTable tableSA700;

            internal SA700Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA700 = ((SA700DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA700.IndColumn])); }
                set { this[this.tableSA700.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA700.Index_Column])); }
                set { this[this.tableSA700.Index_Column] = value; }
            }

            public int Sort {
                get { return ((int)(this[this.tableSA700.SortColumn])); }
                set { this[this.tableSA700.SortColumn] = value; }
            }

            public double Bauhöhe {
                get { return ((double)(this[this.tableSA700.BauhöheColumn])); }
                set { this[this.tableSA700.BauhöheColumn] = value; }
            }

            public double Bautiefe {
                get { return ((double)(this[this.tableSA700.BautiefeColumn])); }
                set { this[this.tableSA700.BautiefeColumn] = value; }
            }

            public string Typ {
                get { return ((string)(this[this.tableSA700.TypColumn])); }
                set { this[this.tableSA700.TypColumn] = value; }
            }

            public string Registriernummer {
                get { return ((string)(this[this.tableSA700.RegistriernummerColumn])); }
                set { this[this.tableSA700.RegistriernummerColumn] = value; }
            }

            public string Kennung_Leistg {
                get { return ((string)(this[this.tableSA700.Kennung_LeistgColumn])); }
                set { this[this.tableSA700.Kennung_LeistgColumn] = value; }
            }

            public double Sektionslänge {
                get { return ((double)(this[this.tableSA700.SektionslängeColumn])); }
                set { this[this.tableSA700.SektionslängeColumn] = value; }
            }

            public double Differenzlänge {
                get { return ((double)(this[this.tableSA700.DifferenzlängeColumn])); }
                set { this[this.tableSA700.DifferenzlängeColumn] = value; }
            }

            public double Blindlänge {
                get { return ((double)(this[this.tableSA700.BlindlängeColumn])); }
                set { this[this.tableSA700.BlindlängeColumn] = value; }
            }

            public double Minderleistg_BlLg {
                get { return ((double)(this[this.tableSA700.Minderleistg_BlLgColumn])); }
                set { this[this.tableSA700.Minderleistg_BlLgColumn] = value; }
            }

            public double Strahlungsanteil {
                get { return ((double)(this[this.tableSA700.StrahlungsanteilColumn])); }
                set { this[this.tableSA700.StrahlungsanteilColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA700.Ind110Column])); }
                set { this[this.tableSA700.Ind110Column] = value; }
            }
        }

        public partial class SA710_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnGesamtbaulänge;
            private global::System.Data.DataColumn columnInd700;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_01DataTable() {
                this.TableName = "SA710_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn GesamtbaulängeColumn { get { return this.columnGesamtbaulänge; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_01Row this[int index] {
                get { return ((SA710_01Row)(this.Rows[index])); }
            }

            public SA710_01Row FindByInd(int Ind) {
                return ((SA710_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_01Row NewSA710_01Row() {
                return ((SA710_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_01DataTable cln = ((SA710_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnGesamtbaulänge = base.Columns["Gesamtbaulänge"];
                this.columnInd700 = base.Columns["Ind700"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnGesamtbaulänge = new global::System.Data.DataColumn("Gesamtbaulänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGesamtbaulänge);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_01Row);
            }
        }

        public partial class SA710_01Row : global::System.Data.DataRow {

            private SA710_01DataTable tableSA710_01;

            internal SA710_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_01 = ((SA710_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_01.IndColumn])); }
                set { this[this.tableSA710_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_01.Index_Column])); }
                set { this[this.tableSA710_01.Index_Column] = value; }
            }

            public double Gesamtbaulänge {
                get { return ((double)(this[this.tableSA710_01.GesamtbaulängeColumn])); }
                set { this[this.tableSA710_01.GesamtbaulängeColumn] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA710_01.Ind700Column])); }
                set { this[this.tableSA710_01.Ind700Column] = value; }
            }
        }

        public partial class SA710_11DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex160;
            private global::System.Data.DataColumn columnIndex160_01;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnInd710_01;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_11DataTable() {
                this.TableName = "SA710_11";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_11DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index160Column { get { return this.columnIndex160; } }
            public global::System.Data.DataColumn Index160_01Column { get { return this.columnIndex160_01; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn Ind710_01Column { get { return this.columnInd710_01; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_11Row this[int index] {
                get { return ((SA710_11Row)(this.Rows[index])); }
            }

            public SA710_11Row FindByInd(int Ind) {
                return ((SA710_11Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_11Row NewSA710_11Row() {
                return ((SA710_11Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_11DataTable cln = ((SA710_11DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_11DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex160 = base.Columns["Index160"];
                this.columnIndex160_01 = base.Columns["Index160_01"];
                this.columnMenge = base.Columns["Menge"];
                this.columnInd710_01 = base.Columns["Ind710_01"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex160 = new global::System.Data.DataColumn("Index160", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex160);
                this.columnIndex160_01 = new global::System.Data.DataColumn("Index160_01", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex160_01);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnInd710_01 = new global::System.Data.DataColumn("Ind710_01", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd710_01);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_11Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_11Row);
            }
        }

        public partial class SA710_11Row : global::System.Data.DataRow {

            private SA710_11DataTable tableSA710_11;

            internal SA710_11Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_11 = ((SA710_11DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_11.IndColumn])); }
                set { this[this.tableSA710_11.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_11.Index_Column])); }
                set { this[this.tableSA710_11.Index_Column] = value; }
            }

            public int Index160 {
                get { return ((int)(this[this.tableSA710_11.Index160Column])); }
                set { this[this.tableSA710_11.Index160Column] = value; }
            }

            public int Index160_01 {
                get { return ((int)(this[this.tableSA710_11.Index160_01Column])); }
                set { this[this.tableSA710_11.Index160_01Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA710_11.MengeColumn])); }
                set { this[this.tableSA710_11.MengeColumn] = value; }
            }

            public int Ind710_01 {
                get { return ((int)(this[this.tableSA710_11.Ind710_01Column])); }
                set { this[this.tableSA710_11.Ind710_01Column] = value; }
            }
        }

        public partial class SA710_12DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnInd710_01;
            private global::System.Data.DataColumn columnHerstellername;
            private global::System.Data.DataColumn columnRevisionsdatum;
            private global::System.Data.DataColumn columnKennung;
            private global::System.Data.DataColumn columnIndex100;
            private global::System.Data.DataColumn columnIndex110;
            private global::System.Data.DataColumn columnIndex700;
            private global::System.Data.DataColumn columnIndex710_01;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_12DataTable() {
                this.TableName = "SA710_12";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_12DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Ind710_01Column { get { return this.columnInd710_01; } }
            public global::System.Data.DataColumn HerstellernameColumn { get { return this.columnHerstellername; } }
            public global::System.Data.DataColumn RevisionsdatumColumn { get { return this.columnRevisionsdatum; } }
            public global::System.Data.DataColumn KennungColumn { get { return this.columnKennung; } }
            public global::System.Data.DataColumn Index100Column { get { return this.columnIndex100; } }
            public global::System.Data.DataColumn Index110Column { get { return this.columnIndex110; } }
            public global::System.Data.DataColumn Index700Column { get { return this.columnIndex700; } }
            public global::System.Data.DataColumn Index710_01Column { get { return this.columnIndex710_01; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_12Row this[int index] {
                get { return ((SA710_12Row)(this.Rows[index])); }
            }

            public SA710_12Row FindByInd(int Ind) {
                return ((SA710_12Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_12Row NewSA710_12Row() {
                return ((SA710_12Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_12DataTable cln = ((SA710_12DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_12DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnInd710_01 = base.Columns["Ind710_01"];
                this.columnHerstellername = base.Columns["Herstellername"];
                this.columnRevisionsdatum = base.Columns["Revisionsdatum"];
                this.columnKennung = base.Columns["Kennung"];
                this.columnIndex100 = base.Columns["Index100"];
                this.columnIndex110 = base.Columns["Index110"];
                this.columnIndex700 = base.Columns["Index700"];
                this.columnIndex710_01 = base.Columns["Index710_01"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnInd710_01 = new global::System.Data.DataColumn("Ind710_01", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd710_01);
                this.columnHerstellername = new global::System.Data.DataColumn("Herstellername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHerstellername);
                this.columnRevisionsdatum = new global::System.Data.DataColumn("Revisionsdatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRevisionsdatum);
                this.columnKennung = new global::System.Data.DataColumn("Kennung", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKennung);
                this.columnIndex100 = new global::System.Data.DataColumn("Index100", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex100);
                this.columnIndex110 = new global::System.Data.DataColumn("Index110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex110);
                this.columnIndex700 = new global::System.Data.DataColumn("Index700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex700);
                this.columnIndex710_01 = new global::System.Data.DataColumn("Index710_01", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex710_01);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_12Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_12Row);
            }
        }

        public partial class SA710_12Row : global::System.Data.DataRow {

            private SA710_12DataTable tableSA710_12;

            internal SA710_12Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_12 = ((SA710_12DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_12.IndColumn])); }
                set { this[this.tableSA710_12.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_12.Index_Column])); }
                set { this[this.tableSA710_12.Index_Column] = value; }
            }

            public int Ind710_01 {
                get { return ((int)(this[this.tableSA710_12.Ind710_01Column])); }
                set { this[this.tableSA710_12.Ind710_01Column] = value; }
            }

            public string Herstellername {
                get { return ((string)(this[this.tableSA710_12.HerstellernameColumn])); }
                set { this[this.tableSA710_12.HerstellernameColumn] = value; }
            }

            public string Revisionsdatum {
                get { return ((string)(this[this.tableSA710_12.RevisionsdatumColumn])); }
                set { this[this.tableSA710_12.RevisionsdatumColumn] = value; }
            }

            public int Kennung {
                get { return ((int)(this[this.tableSA710_12.KennungColumn])); }
                set { this[this.tableSA710_12.KennungColumn] = value; }
            }

            public int Index100 {
                get { return ((int)(this[this.tableSA710_12.Index100Column])); }
                set { this[this.tableSA710_12.Index100Column] = value; }
            }

            public int Index110 {
                get { return ((int)(this[this.tableSA710_12.Index110Column])); }
                set { this[this.tableSA710_12.Index110Column] = value; }
            }

            public int Index700 {
                get { return ((int)(this[this.tableSA710_12.Index700Column])); }
                set { this[this.tableSA710_12.Index700Column] = value; }
            }

            public int Index710_01 {
                get { return ((int)(this[this.tableSA710_12.Index710_01Column])); }
                set { this[this.tableSA710_12.Index710_01Column] = value; }
            }
        }

        public partial class SA710_02DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnNormWärmeleistung;
            private global::System.Data.DataColumn columnHeizkörperexponent;
            private global::System.Data.DataColumn columnAnstrichfläche;
            private global::System.Data.DataColumn columnWasserinhalt;
            private global::System.Data.DataColumn columnMindestMassenstrom;
            private global::System.Data.DataColumn columnGewicht;
            private global::System.Data.DataColumn columnZusatzgewicht;
            private global::System.Data.DataColumn columnIndex200;
            private global::System.Data.DataColumn columnInd700;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_02DataTable() {
                this.TableName = "SA710_02";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_02DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn NormWärmeleistungColumn { get { return this.columnNormWärmeleistung; } }
            public global::System.Data.DataColumn HeizkörperexponentColumn { get { return this.columnHeizkörperexponent; } }
            public global::System.Data.DataColumn AnstrichflächeColumn { get { return this.columnAnstrichfläche; } }
            public global::System.Data.DataColumn WasserinhaltColumn { get { return this.columnWasserinhalt; } }
            public global::System.Data.DataColumn MindestMassenstromColumn { get { return this.columnMindestMassenstrom; } }
            public global::System.Data.DataColumn GewichtColumn { get { return this.columnGewicht; } }
            public global::System.Data.DataColumn ZusatzgewichtColumn { get { return this.columnZusatzgewicht; } }
            public global::System.Data.DataColumn Index200Column { get { return this.columnIndex200; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_02Row this[int index] {
                get { return ((SA710_02Row)(this.Rows[index])); }
            }

            public SA710_02Row FindByInd(int Ind) {
                return ((SA710_02Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_02Row NewSA710_02Row() {
                return ((SA710_02Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_02DataTable cln = ((SA710_02DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_02DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnNormWärmeleistung = base.Columns["NormWärmeleistung"];
                this.columnHeizkörperexponent = base.Columns["Heizkörperexponent"];
                this.columnAnstrichfläche = base.Columns["Anstrichfläche"];
                this.columnWasserinhalt = base.Columns["Wasserinhalt"];
                this.columnMindestMassenstrom = base.Columns["MindestMassenstrom"];
                this.columnGewicht = base.Columns["Gewicht"];
                this.columnZusatzgewicht = base.Columns["Zusatzgewicht"];
                this.columnIndex200 = base.Columns["Index200"];
                this.columnInd700 = base.Columns["Ind700"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnNormWärmeleistung = new global::System.Data.DataColumn("NormWärmeleistung", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNormWärmeleistung);
                this.columnHeizkörperexponent = new global::System.Data.DataColumn("Heizkörperexponent", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHeizkörperexponent);
                this.columnAnstrichfläche = new global::System.Data.DataColumn("Anstrichfläche", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnstrichfläche);
                this.columnWasserinhalt = new global::System.Data.DataColumn("Wasserinhalt", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWasserinhalt);
                this.columnMindestMassenstrom = new global::System.Data.DataColumn("MindestMassenstrom", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMindestMassenstrom);
                this.columnGewicht = new global::System.Data.DataColumn("Gewicht", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGewicht);
                this.columnZusatzgewicht = new global::System.Data.DataColumn("Zusatzgewicht", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZusatzgewicht);
                this.columnIndex200 = new global::System.Data.DataColumn("Index200", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex200);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_02Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_02Row);
            }
        }

        public partial class SA710_02Row : global::System.Data.DataRow {

            private SA710_02DataTable tableSA710_02;

            internal SA710_02Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_02 = ((SA710_02DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_02.IndColumn])); }
                set { this[this.tableSA710_02.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_02.Index_Column])); }
                set { this[this.tableSA710_02.Index_Column] = value; }
            }

            public double NormWärmeleistung {
                get { return ((double)(this[this.tableSA710_02.NormWärmeleistungColumn])); }
                set { this[this.tableSA710_02.NormWärmeleistungColumn] = value; }
            }

            public double Heizkörperexponent {
                get { return ((double)(this[this.tableSA710_02.HeizkörperexponentColumn])); }
                set { this[this.tableSA710_02.HeizkörperexponentColumn] = value; }
            }

            public double Anstrichfläche {
                get { return ((double)(this[this.tableSA710_02.AnstrichflächeColumn])); }
                set { this[this.tableSA710_02.AnstrichflächeColumn] = value; }
            }

            public double Wasserinhalt {
                get { return ((double)(this[this.tableSA710_02.WasserinhaltColumn])); }
                set { this[this.tableSA710_02.WasserinhaltColumn] = value; }
            }

            public double MindestMassenstrom {
                get { return ((double)(this[this.tableSA710_02.MindestMassenstromColumn])); }
                set { this[this.tableSA710_02.MindestMassenstromColumn] = value; }
            }

            public double Gewicht {
                get { return ((double)(this[this.tableSA710_02.GewichtColumn])); }
                set { this[this.tableSA710_02.GewichtColumn] = value; }
            }

            public double Zusatzgewicht {
                get { return ((double)(this[this.tableSA710_02.ZusatzgewichtColumn])); }
                set { this[this.tableSA710_02.ZusatzgewichtColumn] = value; }
            }

            public int Index200 {
                get { return ((int)(this[this.tableSA710_02.Index200Column])); }
                set { this[this.tableSA710_02.Index200Column] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA710_02.Ind700Column])); }
                set { this[this.tableSA710_02.Ind700Column] = value; }
            }
        }

        public partial class SA710_03DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex400;
            private global::System.Data.DataColumn columnIndex450;
            private global::System.Data.DataColumn columnZeta;
            private global::System.Data.DataColumn columnDruckabfall;
            private global::System.Data.DataColumn columnkV_Anschluss;
            private global::System.Data.DataColumn columnkV_Wert;
            private global::System.Data.DataColumn columnInd700;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_03DataTable() {
                this.TableName = "SA710_03";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_03DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index400Column { get { return this.columnIndex400; } }
            public global::System.Data.DataColumn Index450Column { get { return this.columnIndex450; } }
            public global::System.Data.DataColumn ZetaColumn { get { return this.columnZeta; } }
            public global::System.Data.DataColumn DruckabfallColumn { get { return this.columnDruckabfall; } }
            public global::System.Data.DataColumn kV_AnschlussColumn { get { return this.columnkV_Anschluss; } }
            public global::System.Data.DataColumn kV_WertColumn { get { return this.columnkV_Wert; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_03Row this[int index] {
                get { return ((SA710_03Row)(this.Rows[index])); }
            }

            public SA710_03Row FindByInd(int Ind) {
                return ((SA710_03Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_03Row NewSA710_03Row() {
                return ((SA710_03Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_03DataTable cln = ((SA710_03DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_03DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex400 = base.Columns["Index400"];
                this.columnIndex450 = base.Columns["Index450"];
                this.columnZeta = base.Columns["Zeta"];
                this.columnDruckabfall = base.Columns["Druckabfall"];
                this.columnkV_Anschluss = base.Columns["kV_Anschluss"];
                this.columnkV_Wert = base.Columns["kV_Wert"];
                this.columnInd700 = base.Columns["Ind700"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex400 = new global::System.Data.DataColumn("Index400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex400);
                this.columnIndex450 = new global::System.Data.DataColumn("Index450", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex450);
                this.columnZeta = new global::System.Data.DataColumn("Zeta", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZeta);
                this.columnDruckabfall = new global::System.Data.DataColumn("Druckabfall", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDruckabfall);
                this.columnkV_Anschluss = new global::System.Data.DataColumn("kV_Anschluss", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkV_Anschluss);
                this.columnkV_Wert = new global::System.Data.DataColumn("kV_Wert", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnkV_Wert);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_03Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_03Row);
            }
        }

        public partial class SA710_03Row : global::System.Data.DataRow {

            private SA710_03DataTable tableSA710_03;

            internal SA710_03Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_03 = ((SA710_03DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_03.IndColumn])); }
                set { this[this.tableSA710_03.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_03.Index_Column])); }
                set { this[this.tableSA710_03.Index_Column] = value; }
            }

            public int Index400 {
                get { return ((int)(this[this.tableSA710_03.Index400Column])); }
                set { this[this.tableSA710_03.Index400Column] = value; }
            }

            public int Index450 {
                get { return ((int)(this[this.tableSA710_03.Index450Column])); }
                set { this[this.tableSA710_03.Index450Column] = value; }
            }

            public double Zeta {
                get { return ((double)(this[this.tableSA710_03.ZetaColumn])); }
                set { this[this.tableSA710_03.ZetaColumn] = value; }
            }

            public double Druckabfall {
                get { return ((double)(this[this.tableSA710_03.DruckabfallColumn])); }
                set { this[this.tableSA710_03.DruckabfallColumn] = value; }
            }

            public double kV_Anschluss {
                get { return ((double)(this[this.tableSA710_03.kV_AnschlussColumn])); }
                set { this[this.tableSA710_03.kV_AnschlussColumn] = value; }
            }

            public double kV_Wert {
                get { return ((double)(this[this.tableSA710_03.kV_WertColumn])); }
                set { this[this.tableSA710_03.kV_WertColumn] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA710_03.Ind700Column])); }
                set { this[this.tableSA710_03.Ind700Column] = value; }
            }
        }

        public partial class SA710_04DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex160;
            private global::System.Data.DataColumn columnMinderlstg160;
            private global::System.Data.DataColumn columnIndex300;
            private global::System.Data.DataColumn columnMinderlstg300;
            private global::System.Data.DataColumn columnIndex400;
            private global::System.Data.DataColumn columnIndex450;
            private global::System.Data.DataColumn columnMinderlstg400450;
            private global::System.Data.DataColumn columnInd700;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_04DataTable() {
                this.TableName = "SA710_04";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_04DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index160Column { get { return this.columnIndex160; } }
            public global::System.Data.DataColumn Minderlstg160Column { get { return this.columnMinderlstg160; } }
            public global::System.Data.DataColumn Index300Column { get { return this.columnIndex300; } }
            public global::System.Data.DataColumn Minderlstg300Column { get { return this.columnMinderlstg300; } }
            public global::System.Data.DataColumn Index400Column { get { return this.columnIndex400; } }
            public global::System.Data.DataColumn Index450Column { get { return this.columnIndex450; } }
            public global::System.Data.DataColumn Minderlstg400450Column { get { return this.columnMinderlstg400450; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_04Row this[int index] {
                get { return ((SA710_04Row)(this.Rows[index])); }
            }

            public SA710_04Row FindByInd(int Ind) {
                return ((SA710_04Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_04Row NewSA710_04Row() {
                return ((SA710_04Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_04DataTable cln = ((SA710_04DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_04DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex160 = base.Columns["Index160"];
                this.columnMinderlstg160 = base.Columns["Minderlstg160"];
                this.columnIndex300 = base.Columns["Index300"];
                this.columnMinderlstg300 = base.Columns["Minderlstg300"];
                this.columnIndex400 = base.Columns["Index400"];
                this.columnIndex450 = base.Columns["Index450"];
                this.columnMinderlstg400450 = base.Columns["Minderlstg400450"];
                this.columnInd700 = base.Columns["Ind700"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex160 = new global::System.Data.DataColumn("Index160", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex160);
                this.columnMinderlstg160 = new global::System.Data.DataColumn("Minderlstg160", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinderlstg160);
                this.columnIndex300 = new global::System.Data.DataColumn("Index300", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex300);
                this.columnMinderlstg300 = new global::System.Data.DataColumn("Minderlstg300", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinderlstg300);
                this.columnIndex400 = new global::System.Data.DataColumn("Index400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex400);
                this.columnIndex450 = new global::System.Data.DataColumn("Index450", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex450);
                this.columnMinderlstg400450 = new global::System.Data.DataColumn("Minderlstg400450", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinderlstg400450);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_04Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_04Row);
            }
        }

        public partial class SA710_04Row : global::System.Data.DataRow {

            private SA710_04DataTable tableSA710_04;

            internal SA710_04Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_04 = ((SA710_04DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_04.IndColumn])); }
                set { this[this.tableSA710_04.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_04.Index_Column])); }
                set { this[this.tableSA710_04.Index_Column] = value; }
            }

            public int Index160 {
                get { return ((int)(this[this.tableSA710_04.Index160Column])); }
                set { this[this.tableSA710_04.Index160Column] = value; }
            }

            public double Minderlstg160 {
                get { return ((double)(this[this.tableSA710_04.Minderlstg160Column])); }
                set { this[this.tableSA710_04.Minderlstg160Column] = value; }
            }

            public int Index300 {
                get { return ((int)(this[this.tableSA710_04.Index300Column])); }
                set { this[this.tableSA710_04.Index300Column] = value; }
            }

            public double Minderlstg300 {
                get { return ((double)(this[this.tableSA710_04.Minderlstg300Column])); }
                set { this[this.tableSA710_04.Minderlstg300Column] = value; }
            }

            public int Index400 {
                get { return ((int)(this[this.tableSA710_04.Index400Column])); }
                set { this[this.tableSA710_04.Index400Column] = value; }
            }

            public int Index450 {
                get { return ((int)(this[this.tableSA710_04.Index450Column])); }
                set { this[this.tableSA710_04.Index450Column] = value; }
            }

            public double Minderlstg400450 {
                get { return ((double)(this[this.tableSA710_04.Minderlstg400450Column])); }
                set { this[this.tableSA710_04.Minderlstg400450Column] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA710_04.Ind700Column])); }
                set { this[this.tableSA710_04.Ind700Column] = value; }
            }
        }

        public partial class SA710_05DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnAnzahlFelder;
            private global::System.Data.DataColumn columnInd700;
            private global::System.Data.DataColumn columnDefinitionen;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA710_05DataTable() {
                this.TableName = "SA710_05";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA710_05DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn AnzahlFelderColumn { get { return this.columnAnzahlFelder; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }
            public global::System.Data.DataColumn DefinitionenColumn { get { return this.columnDefinitionen; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA710_05Row this[int index] {
                get { return ((SA710_05Row)(this.Rows[index])); }
            }

            public SA710_05Row FindByInd(int Ind) {
                return ((SA710_05Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA710_05Row NewSA710_05Row() {
                return ((SA710_05Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA710_05DataTable cln = ((SA710_05DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA710_05DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnAnzahlFelder = base.Columns["AnzahlFelder"];
                this.columnInd700 = base.Columns["Ind700"];
                this.columnDefinitionen = base.Columns["Definitionen"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnAnzahlFelder = new global::System.Data.DataColumn("AnzahlFelder", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnzahlFelder);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.columnDefinitionen = new global::System.Data.DataColumn("Definitionen", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDefinitionen);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA710_05Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA710_05Row);
            }
        }

        public partial class SA710_05Row : global::System.Data.DataRow {

            private SA710_05DataTable tableSA710_05;

            internal SA710_05Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA710_05 = ((SA710_05DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA710_05.IndColumn])); }
                set { this[this.tableSA710_05.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA710_05.Index_Column])); }
                set { this[this.tableSA710_05.Index_Column] = value; }
            }

            public int AnzahlFelder {
                get { return ((int)(this[this.tableSA710_05.AnzahlFelderColumn])); }
                set { this[this.tableSA710_05.AnzahlFelderColumn] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA710_05.Ind700Column])); }
                set { this[this.tableSA710_05.Ind700Column] = value; }
            }

            public string Definitionen {
                get { return ((string)(this[this.tableSA710_05.DefinitionenColumn])); }
                set { this[this.tableSA710_05.DefinitionenColumn] = value; }
            }
        }

        public partial class SA730DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnAnzahl;
            private global::System.Data.DataColumn columnInd700;
            private global::System.Data.DataColumn columnWerte;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA730DataTable() {
                this.TableName = "SA730";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA730DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn AnzahlColumn { get { return this.columnAnzahl; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }
            public global::System.Data.DataColumn WerteColumn { get { return this.columnWerte; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA730Row this[int index] {
                get { return ((SA730Row)(this.Rows[index])); }
            }

            public SA730Row FindByInd(int Ind) {
                return ((SA730Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA730Row NewSA730Row() {
                return ((SA730Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA730DataTable cln = ((SA730DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA730DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnAnzahl = base.Columns["Anzahl"];
                this.columnInd700 = base.Columns["Ind700"];
                this.columnWerte = base.Columns["Werte"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnAnzahl = new global::System.Data.DataColumn("Anzahl", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAnzahl);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.columnWerte = new global::System.Data.DataColumn("Werte", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWerte);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA730Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA730Row);
            }
        }

        public partial class SA730Row : global::System.Data.DataRow {

            private SA730DataTable tableSA730;

            internal SA730Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA730 = ((SA730DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA730.IndColumn])); }
                set { this[this.tableSA730.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA730.Index_Column])); }
                set { this[this.tableSA730.Index_Column] = value; }
            }

            public int Anzahl {
                get { return ((int)(this[this.tableSA730.AnzahlColumn])); }
                set { this[this.tableSA730.AnzahlColumn] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA730.Ind700Column])); }
                set { this[this.tableSA730.Ind700Column] = value; }
            }

            public string Werte {
                get { return ((string)(this[this.tableSA730.WerteColumn])); }
                set { this[this.tableSA730.WerteColumn] = value; }
            }
        }

        public partial class SA760DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnZubehörbezeichnung;
            private global::System.Data.DataColumn columnInd700;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA760DataTable() {
                this.TableName = "SA760";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA760DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn ZubehörbezeichnungColumn { get { return this.columnZubehörbezeichnung; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA760Row this[int index] {
                get { return ((SA760Row)(this.Rows[index])); }
            }

            public SA760Row FindByInd(int Ind) {
                return ((SA760Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA760Row NewSA760Row() {
                return ((SA760Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA760DataTable cln = ((SA760DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA760DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnZubehörbezeichnung = base.Columns["Zubehörbezeichnung"];
                this.columnInd700 = base.Columns["Ind700"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnZubehörbezeichnung = new global::System.Data.DataColumn("Zubehörbezeichnung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZubehörbezeichnung);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA760Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA760Row);
            }
        }

        public partial class SA760Row : global::System.Data.DataRow {

            private SA760DataTable tableSA760;

            internal SA760Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA760 = ((SA760DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA760.IndColumn])); }
                set { this[this.tableSA760.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA760.Index_Column])); }
                set { this[this.tableSA760.Index_Column] = value; }
            }

            public string Zubehörbezeichnung {
                get { return ((string)(this[this.tableSA760.ZubehörbezeichnungColumn])); }
                set { this[this.tableSA760.ZubehörbezeichnungColumn] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableSA760.Ind700Column])); }
                set { this[this.tableSA760.Ind700Column] = value; }
            }
        }

        public partial class SA760_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnMenge;
            private global::System.Data.DataColumn columnFestOpt;
            private global::System.Data.DataColumn columnZuordZub;
            private global::System.Data.DataColumn columnInd760;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA760_01DataTable() {
                this.TableName = "SA760_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA760_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn MengeColumn { get { return this.columnMenge; } }
            public global::System.Data.DataColumn FestOptColumn { get { return this.columnFestOpt; } }
            public global::System.Data.DataColumn ZuordZubColumn { get { return this.columnZuordZub; } }
            public global::System.Data.DataColumn Ind760Column { get { return this.columnInd760; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA760_01Row this[int index] {
                get { return ((SA760_01Row)(this.Rows[index])); }
            }

            public SA760_01Row FindByInd(int Ind) {
                return ((SA760_01Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA760_01Row NewSA760_01Row() {
                return ((SA760_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA760_01DataTable cln = ((SA760_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA760_01DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnMenge = base.Columns["Menge"];
                this.columnFestOpt = base.Columns["FestOpt"];
                this.columnZuordZub = base.Columns["ZuordZub"];
                this.columnInd760 = base.Columns["Ind760"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnMenge = new global::System.Data.DataColumn("Menge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge);
                this.columnFestOpt = new global::System.Data.DataColumn("FestOpt", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFestOpt);
                this.columnZuordZub = new global::System.Data.DataColumn("ZuordZub", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZuordZub);
                this.columnInd760 = new global::System.Data.DataColumn("Ind760", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd760);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA760_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA760_01Row);
            }
        }

        public partial class SA760_01Row : global::System.Data.DataRow {

            private SA760_01DataTable tableSA760_01;

            internal SA760_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA760_01 = ((SA760_01DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA760_01.IndColumn])); }
                set { this[this.tableSA760_01.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA760_01.Index_Column])); }
                set { this[this.tableSA760_01.Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableSA760_01.Index900Column])); }
                set { this[this.tableSA760_01.Index900Column] = value; }
            }

            public double Menge {
                get { return ((double)(this[this.tableSA760_01.MengeColumn])); }
                set { this[this.tableSA760_01.MengeColumn] = value; }
            }

            public string FestOpt {
                get { return ((string)(this[this.tableSA760_01.FestOptColumn])); }
                set { this[this.tableSA760_01.FestOptColumn] = value; }
            }

            public string ZuordZub {
                get { return ((string)(this[this.tableSA760_01.ZuordZubColumn])); }
                set { this[this.tableSA760_01.ZuordZubColumn] = value; }
            }

            public int Ind760 {
                get { return ((int)(this[this.tableSA760_01.Ind760Column])); }
                set { this[this.tableSA760_01.Ind760Column] = value; }
            }
        }

        public partial class SA800DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnTGA_Nummer;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA800DataTable() {
                this.TableName = "SA800";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA800DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn TGA_NummerColumn { get { return this.columnTGA_Nummer; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA800Row this[int index] {
                get { return ((SA800Row)(this.Rows[index])); }
            }

            public SA800Row FindByInd(int Ind) {
                return ((SA800Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA800Row NewSA800Row() {
                return ((SA800Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA800DataTable cln = ((SA800DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA800DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnTGA_Nummer = base.Columns["TGA_Nummer"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnTGA_Nummer = new global::System.Data.DataColumn("TGA_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTGA_Nummer);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA800Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA800Row);
            }
        }

        public partial class SA800Row : global::System.Data.DataRow {

            private SA800DataTable tableSA800;

            internal SA800Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA800 = ((SA800DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA800.IndColumn])); }
                set { this[this.tableSA800.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA800.Index_Column])); }
                set { this[this.tableSA800.Index_Column] = value; }
            }

            public string TGA_Nummer {
                get { return ((string)(this[this.tableSA800.TGA_NummerColumn])); }
                set { this[this.tableSA800.TGA_NummerColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA800.KommentarColumn])); }
                set { this[this.tableSA800.KommentarColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA800.Ind110Column])); }
                set { this[this.tableSA800.Ind110Column] = value; }
            }

            public SA810Row[] GetSA810Rows() {
                if ((this.Table.ChildRelations["SA800SA810"] == null)) {
                    return new SA810Row[0];
                }
                return ((SA810Row[])(base.GetChildRows(this.Table.ChildRelations["SA800SA810"])));
            }
        }

        public partial class SA810DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnHersteller_Bestellnummer;
            private global::System.Data.DataColumn columnDATANORM_Nummer;
            private global::System.Data.DataColumn columnSTLB_Nummer;
            private global::System.Data.DataColumn columnEAN_Nummer;
            private global::System.Data.DataColumn columnGrafik_Anbindenummer;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd800;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA810DataTable() {
                this.TableName = "SA810";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA810DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Hersteller_BestellnummerColumn { get { return this.columnHersteller_Bestellnummer; } }
            public global::System.Data.DataColumn DATANORM_NummerColumn { get { return this.columnDATANORM_Nummer; } }
            public global::System.Data.DataColumn STLB_NummerColumn { get { return this.columnSTLB_Nummer; } }
            public global::System.Data.DataColumn EAN_NummerColumn { get { return this.columnEAN_Nummer; } }
            public global::System.Data.DataColumn Grafik_AnbindenummerColumn { get { return this.columnGrafik_Anbindenummer; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind800Column { get { return this.columnInd800; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA810Row this[int index] {
                get { return ((SA810Row)(this.Rows[index])); }
            }

            public SA810Row FindByInd(int Ind) {
                return ((SA810Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA810Row NewSA810Row() {
                return ((SA810Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA810DataTable cln = ((SA810DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA810DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnHersteller_Bestellnummer = base.Columns["Hersteller_Bestellnummer"];
                this.columnDATANORM_Nummer = base.Columns["DATANORM_Nummer"];
                this.columnSTLB_Nummer = base.Columns["STLB_Nummer"];
                this.columnEAN_Nummer = base.Columns["EAN_Nummer"];
                this.columnGrafik_Anbindenummer = base.Columns["Grafik_Anbindenummer"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd800 = base.Columns["Ind800"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnHersteller_Bestellnummer = new global::System.Data.DataColumn("Hersteller_Bestellnummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHersteller_Bestellnummer);
                this.columnDATANORM_Nummer = new global::System.Data.DataColumn("DATANORM_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATANORM_Nummer);
                this.columnSTLB_Nummer = new global::System.Data.DataColumn("STLB_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTLB_Nummer);
                this.columnEAN_Nummer = new global::System.Data.DataColumn("EAN_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEAN_Nummer);
                this.columnGrafik_Anbindenummer = new global::System.Data.DataColumn("Grafik_Anbindenummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrafik_Anbindenummer);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd800 = new global::System.Data.DataColumn("Ind800", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd800);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA810Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA810Row);
            }
        }

        public partial class SA810Row : global::System.Data.DataRow {

            private SA810DataTable tableSA810;

            internal SA810Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA810 = ((SA810DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA810.IndColumn])); }
                set { this[this.tableSA810.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA810.Index_Column])); }
                set { this[this.tableSA810.Index_Column] = value; }
            }

            public string Hersteller_Bestellnummer {
                get { return ((string)(this[this.tableSA810.Hersteller_BestellnummerColumn])); }
                set { this[this.tableSA810.Hersteller_BestellnummerColumn] = value; }
            }

            public string DATANORM_Nummer {
                get { return ((string)(this[this.tableSA810.DATANORM_NummerColumn])); }
                set { this[this.tableSA810.DATANORM_NummerColumn] = value; }
            }

            public string STLB_Nummer {
                get { return ((string)(this[this.tableSA810.STLB_NummerColumn])); }
                set { this[this.tableSA810.STLB_NummerColumn] = value; }
            }

            public string EAN_Nummer {
                get { return ((string)(this[this.tableSA810.EAN_NummerColumn])); }
                set { this[this.tableSA810.EAN_NummerColumn] = value; }
            }

            public string Grafik_Anbindenummer {
                get { return ((string)(this[this.tableSA810.Grafik_AnbindenummerColumn])); }
                set { this[this.tableSA810.Grafik_AnbindenummerColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA810.KommentarColumn])); }
                set { this[this.tableSA810.KommentarColumn] = value; }
            }

            public int Ind800 {
                get { return ((int)(this[this.tableSA810.Ind800Column])); }
                set { this[this.tableSA810.Ind800Column] = value; }
            }
        }

        public partial class SA850DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnSA_1H;
            private global::System.Data.DataColumn columnIndex_SA_1H;
            private global::System.Data.DataColumn columnSA_2H;
            private global::System.Data.DataColumn columnIndex_SA_2H;
            private global::System.Data.DataColumn columnSA_3H;
            private global::System.Data.DataColumn columnIndex_SA_3H;
            private global::System.Data.DataColumn columnKennung_AW1;
            private global::System.Data.DataColumn columnKennung_AW2;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd110;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA850DataTable() {
                this.TableName = "SA850";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA850DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn SA_1HColumn { get { return this.columnSA_1H; } }
            public global::System.Data.DataColumn Index_SA_1HColumn { get { return this.columnIndex_SA_1H; } }
            public global::System.Data.DataColumn SA_2HColumn { get { return this.columnSA_2H; } }
            public global::System.Data.DataColumn Index_SA_2HColumn { get { return this.columnIndex_SA_2H; } }
            public global::System.Data.DataColumn SA_3HColumn { get { return this.columnSA_3H; } }
            public global::System.Data.DataColumn Index_SA_3HColumn { get { return this.columnIndex_SA_3H; } }
            public global::System.Data.DataColumn Kennung_AW1Column { get { return this.columnKennung_AW1; } }
            public global::System.Data.DataColumn Kennung_AW2Column { get { return this.columnKennung_AW2; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA850Row this[int index] {
                get { return ((SA850Row)(this.Rows[index])); }
            }

            public SA850Row FindByInd(int Ind) {
                return ((SA850Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA850Row NewSA850Row() {
                return ((SA850Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA850DataTable cln = ((SA850DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA850DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnSA_1H = base.Columns["SA_1H"];
                this.columnIndex_SA_1H = base.Columns["Index_SA_1H"];
                this.columnSA_2H = base.Columns["SA_2H"];
                this.columnIndex_SA_2H = base.Columns["Index_SA_2H"];
                this.columnSA_3H = base.Columns["SA_3H"];
                this.columnIndex_SA_3H = base.Columns["Index_SA_3H"];
                this.columnKennung_AW1 = base.Columns["Kennung_AW1"];
                this.columnKennung_AW2 = base.Columns["Kennung_AW2"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd110 = base.Columns["Ind110"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnSA_1H = new global::System.Data.DataColumn("SA_1H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_1H);
                this.columnIndex_SA_1H = new global::System.Data.DataColumn("Index_SA_1H", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_1H);
                this.columnSA_2H = new global::System.Data.DataColumn("SA_2H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_2H);
                this.columnIndex_SA_2H = new global::System.Data.DataColumn("Index_SA_2H", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_2H);
                this.columnSA_3H = new global::System.Data.DataColumn("SA_3H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_3H);
                this.columnIndex_SA_3H = new global::System.Data.DataColumn("Index_SA_3H", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_3H);
                this.columnKennung_AW1 = new global::System.Data.DataColumn("Kennung_AW1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKennung_AW1);
                this.columnKennung_AW2 = new global::System.Data.DataColumn("Kennung_AW2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKennung_AW2);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA850Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA850Row);
            }
        }

        public partial class SA850Row : global::System.Data.DataRow {

            private SA850DataTable tableSA850;

            internal SA850Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA850 = ((SA850DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA850.IndColumn])); }
                set { this[this.tableSA850.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA850.Index_Column])); }
                set { this[this.tableSA850.Index_Column] = value; }
            }

            public string SA_1H {
                get { return ((string)(this[this.tableSA850.SA_1HColumn])); }
                set { this[this.tableSA850.SA_1HColumn] = value; }
            }

            public int Index_SA_1H {
                get { return ((int)(this[this.tableSA850.Index_SA_1HColumn])); }
                set { this[this.tableSA850.Index_SA_1HColumn] = value; }
            }

            public string SA_2H {
                get { return ((string)(this[this.tableSA850.SA_2HColumn])); }
                set { this[this.tableSA850.SA_2HColumn] = value; }
            }

            public int Index_SA_2H {
                get { return ((int)(this[this.tableSA850.Index_SA_2HColumn])); }
                set { this[this.tableSA850.Index_SA_2HColumn] = value; }
            }

            public string SA_3H {
                get { return ((string)(this[this.tableSA850.SA_3HColumn])); }
                set { this[this.tableSA850.SA_3HColumn] = value; }
            }

            public int Index_SA_3H {
                get { return ((int)(this[this.tableSA850.Index_SA_3HColumn])); }
                set { this[this.tableSA850.Index_SA_3HColumn] = value; }
            }

            public string Kennung_AW1 {
                get { return ((string)(this[this.tableSA850.Kennung_AW1Column])); }
                set { this[this.tableSA850.Kennung_AW1Column] = value; }
            }

            public string Kennung_AW2 {
                get { return ((string)(this[this.tableSA850.Kennung_AW2Column])); }
                set { this[this.tableSA850.Kennung_AW2Column] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA850.KommentarColumn])); }
                set { this[this.tableSA850.KommentarColumn] = value; }
            }

            public int Ind110 {
                get { return ((int)(this[this.tableSA850.Ind110Column])); }
                set { this[this.tableSA850.Ind110Column] = value; }
            }
        }

        public partial class SA860DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnSA_1H;
            private global::System.Data.DataColumn columnIndex_SA_1H_First;
            private global::System.Data.DataColumn columnIndex_SA_1H_Last;
            private global::System.Data.DataColumn columnSA_2H;
            private global::System.Data.DataColumn columnIndex_SA_2H_First;
            private global::System.Data.DataColumn columnIndex_SA_2H_Last;
            private global::System.Data.DataColumn columnSA_3H;
            private global::System.Data.DataColumn columnIndex_SA_3H_First;
            private global::System.Data.DataColumn columnIndex_SA_3H_Last;
            private global::System.Data.DataColumn columnKommentar;
            private global::System.Data.DataColumn columnInd850;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA860DataTable() {
                this.TableName = "SA860";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA860DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn SA_1HColumn { get { return this.columnSA_1H; } }
            public global::System.Data.DataColumn Index_SA_1H_FirstColumn { get { return this.columnIndex_SA_1H_First; } }
            public global::System.Data.DataColumn Index_SA_1H_LastColumn { get { return this.columnIndex_SA_1H_Last; } }
            public global::System.Data.DataColumn SA_2HColumn { get { return this.columnSA_2H; } }
            public global::System.Data.DataColumn Index_SA_2H_FirstColumn { get { return this.columnIndex_SA_2H_First; } }
            public global::System.Data.DataColumn Index_SA_2H_LastColumn { get { return this.columnIndex_SA_2H_Last; } }
            public global::System.Data.DataColumn SA_3HColumn { get { return this.columnSA_3H; } }
            public global::System.Data.DataColumn Index_SA_3H_FirstColumn { get { return this.columnIndex_SA_3H_First; } }
            public global::System.Data.DataColumn Index_SA_3H_LastColumn { get { return this.columnIndex_SA_3H_Last; } }
            public global::System.Data.DataColumn KommentarColumn { get { return this.columnKommentar; } }
            public global::System.Data.DataColumn Ind850Column { get { return this.columnInd850; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA860Row this[int index] {
                get { return ((SA860Row)(this.Rows[index])); }
            }

            public SA860Row FindByInd(int Ind) {
                return ((SA860Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA860Row NewSA860Row() {
                return ((SA860Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA860DataTable cln = ((SA860DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA860DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnSA_1H = base.Columns["SA_1H"];
                this.columnIndex_SA_1H_First = base.Columns["Index_SA_1H_First"];
                this.columnIndex_SA_1H_Last = base.Columns["Index_SA_1H_Last"];
                this.columnSA_2H = base.Columns["SA_2H"];
                this.columnIndex_SA_2H_First = base.Columns["Index_SA_2H_First"];
                this.columnIndex_SA_2H_Last = base.Columns["Index_SA_2H_Last"];
                this.columnSA_3H = base.Columns["SA_3H"];
                this.columnIndex_SA_3H_First = base.Columns["Index_SA_3H_First"];
                this.columnIndex_SA_3H_Last = base.Columns["Index_SA_3H_Last"];
                this.columnKommentar = base.Columns["Kommentar"];
                this.columnInd850 = base.Columns["Ind850"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnSA_1H = new global::System.Data.DataColumn("SA_1H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_1H);
                this.columnIndex_SA_1H_First = new global::System.Data.DataColumn("Index_SA_1H_First", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_1H_First);
                this.columnIndex_SA_1H_Last = new global::System.Data.DataColumn("Index_SA_1H_Last", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_1H_Last);
                this.columnSA_2H = new global::System.Data.DataColumn("SA_2H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_2H);
                this.columnIndex_SA_2H_First = new global::System.Data.DataColumn("Index_SA_2H_First", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_2H_First);
                this.columnIndex_SA_2H_Last = new global::System.Data.DataColumn("Index_SA_2H_Last", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_2H_Last);
                this.columnSA_3H = new global::System.Data.DataColumn("SA_3H", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSA_3H);
                this.columnIndex_SA_3H_First = new global::System.Data.DataColumn("Index_SA_3H_First", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_3H_First);
                this.columnIndex_SA_3H_Last = new global::System.Data.DataColumn("Index_SA_3H_Last", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_SA_3H_Last);
                this.columnKommentar = new global::System.Data.DataColumn("Kommentar", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKommentar);
                this.columnInd850 = new global::System.Data.DataColumn("Ind850", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd850);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA860Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA860Row);
            }
        }

        public partial class SA860Row : global::System.Data.DataRow {

            private SA860DataTable tableSA860;

            internal SA860Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA860 = ((SA860DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA860.IndColumn])); }
                set { this[this.tableSA860.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA860.Index_Column])); }
                set { this[this.tableSA860.Index_Column] = value; }
            }

            public string SA_1H {
                get { return ((string)(this[this.tableSA860.SA_1HColumn])); }
                set { this[this.tableSA860.SA_1HColumn] = value; }
            }

            public int Index_SA_1H_First {
                get { return ((int)(this[this.tableSA860.Index_SA_1H_FirstColumn])); }
                set { this[this.tableSA860.Index_SA_1H_FirstColumn] = value; }
            }

            public int Index_SA_1H_Last {
                get { return ((int)(this[this.tableSA860.Index_SA_1H_LastColumn])); }
                set { this[this.tableSA860.Index_SA_1H_LastColumn] = value; }
            }

            public string SA_2H {
                get { return ((string)(this[this.tableSA860.SA_2HColumn])); }
                set { this[this.tableSA860.SA_2HColumn] = value; }
            }

            public int Index_SA_2H_First {
                get { return ((int)(this[this.tableSA860.Index_SA_2H_FirstColumn])); }
                set { this[this.tableSA860.Index_SA_2H_FirstColumn] = value; }
            }

            public int Index_SA_2H_Last {
                get { return ((int)(this[this.tableSA860.Index_SA_2H_LastColumn])); }
                set { this[this.tableSA860.Index_SA_2H_LastColumn] = value; }
            }

            public string SA_3H {
                get { return ((string)(this[this.tableSA860.SA_3HColumn])); }
                set { this[this.tableSA860.SA_3HColumn] = value; }
            }

            public int Index_SA_3H_First {
                get { return ((int)(this[this.tableSA860.Index_SA_3H_FirstColumn])); }
                set { this[this.tableSA860.Index_SA_3H_FirstColumn] = value; }
            }

            public int Index_SA_3H_Last {
                get { return ((int)(this[this.tableSA860.Index_SA_3H_LastColumn])); }
                set { this[this.tableSA860.Index_SA_3H_LastColumn] = value; }
            }

            public string Kommentar {
                get { return ((string)(this[this.tableSA860.KommentarColumn])); }
                set { this[this.tableSA860.KommentarColumn] = value; }
            }

            public int Ind850 {
                get { return ((int)(this[this.tableSA860.Ind850Column])); }
                set { this[this.tableSA860.Ind850Column] = value; }
            }
        }

        public partial class SA900DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd;
            private global::System.Data.DataColumn columnIndex_;
            private global::System.Data.DataColumn columnRichtliniennummer_Zubehör;
            private global::System.Data.DataColumn columnHerstellername_Zubehör;
            private global::System.Data.DataColumn columnRevisionsdatum;
            private global::System.Data.DataColumn columnTGA_Nummer_Zubehör;
            private global::System.Data.DataColumn columnHersteller_Bestellnummer;
            private global::System.Data.DataColumn columnDATANORM_Nummer;
            private global::System.Data.DataColumn columnSTLB_Nummer;
            private global::System.Data.DataColumn columnEAN_Nummer;
            private global::System.Data.DataColumn columnZubehörbeschreibung;
            private global::System.Data.DataColumn columnMengeneinheit;
            private global::System.Data.DataColumn columnMenge_pro_Verpackungseinheit;
            private global::System.Data.DataColumn columnName_der_Verpackungseinheit;
            private global::System.Data.DataColumn columnGrafik_Anbindenummer;
            private global::System.Data.DataColumn columnInd010;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SA900DataTable() {
                this.TableName = "SA900";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SA900DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }
            public global::System.Data.DataColumn Index_Column { get { return this.columnIndex_; } }
            public global::System.Data.DataColumn Richtliniennummer_ZubehörColumn { get { return this.columnRichtliniennummer_Zubehör; } }
            public global::System.Data.DataColumn Herstellername_ZubehörColumn { get { return this.columnHerstellername_Zubehör; } }
            public global::System.Data.DataColumn RevisionsdatumColumn { get { return this.columnRevisionsdatum; } }
            public global::System.Data.DataColumn TGA_Nummer_ZubehörColumn { get { return this.columnTGA_Nummer_Zubehör; } }
            public global::System.Data.DataColumn Hersteller_BestellnummerColumn { get { return this.columnHersteller_Bestellnummer; } }
            public global::System.Data.DataColumn DATANORM_NummerColumn { get { return this.columnDATANORM_Nummer; } }
            public global::System.Data.DataColumn STLB_NummerColumn { get { return this.columnSTLB_Nummer; } }
            public global::System.Data.DataColumn EAN_NummerColumn { get { return this.columnEAN_Nummer; } }
            public global::System.Data.DataColumn ZubehörbeschreibungColumn { get { return this.columnZubehörbeschreibung; } }
            public global::System.Data.DataColumn MengeneinheitColumn { get { return this.columnMengeneinheit; } }
            public global::System.Data.DataColumn Menge_pro_VerpackungseinheitColumn { get { return this.columnMenge_pro_Verpackungseinheit; } }
            public global::System.Data.DataColumn Name_der_VerpackungseinheitColumn { get { return this.columnName_der_Verpackungseinheit; } }
            public global::System.Data.DataColumn Grafik_AnbindenummerColumn { get { return this.columnGrafik_Anbindenummer; } }
            public global::System.Data.DataColumn Ind010Column { get { return this.columnInd010; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public SA900Row this[int index] {
                get { return ((SA900Row)(this.Rows[index])); }
            }

            public SA900Row FindByInd(int Ind) {
                return ((SA900Row)(this.Rows.Find(new object[] { Ind })));
            }

            public SA900Row NewSA900Row() {
                return ((SA900Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                SA900DataTable cln = ((SA900DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new SA900DataTable();
            }

            internal void InitVars() {
                this.columnInd = base.Columns["Ind"];
                this.columnIndex_ = base.Columns["Index_"];
                this.columnRichtliniennummer_Zubehör = base.Columns["Richtliniennummer_Zubehör"];
                this.columnHerstellername_Zubehör = base.Columns["Herstellername_Zubehör"];
                this.columnRevisionsdatum = base.Columns["Revisionsdatum"];
                this.columnTGA_Nummer_Zubehör = base.Columns["TGA_Nummer_Zubehör"];
                this.columnHersteller_Bestellnummer = base.Columns["Hersteller_Bestellnummer"];
                this.columnDATANORM_Nummer = base.Columns["DATANORM_Nummer"];
                this.columnSTLB_Nummer = base.Columns["STLB_Nummer"];
                this.columnEAN_Nummer = base.Columns["EAN_Nummer"];
                this.columnZubehörbeschreibung = base.Columns["Zubehörbeschreibung"];
                this.columnMengeneinheit = base.Columns["Mengeneinheit"];
                this.columnMenge_pro_Verpackungseinheit = base.Columns["Menge_pro_Verpackungseinheit"];
                this.columnName_der_Verpackungseinheit = base.Columns["Name_der_Verpackungseinheit"];
                this.columnGrafik_Anbindenummer = base.Columns["Grafik_Anbindenummer"];
                this.columnInd010 = base.Columns["Ind010"];
            }

            private void InitClass() {
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
                this.columnIndex_ = new global::System.Data.DataColumn("Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex_);
                this.columnRichtliniennummer_Zubehör = new global::System.Data.DataColumn("Richtliniennummer_Zubehör", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRichtliniennummer_Zubehör);
                this.columnHerstellername_Zubehör = new global::System.Data.DataColumn("Herstellername_Zubehör", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHerstellername_Zubehör);
                this.columnRevisionsdatum = new global::System.Data.DataColumn("Revisionsdatum", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRevisionsdatum);
                this.columnTGA_Nummer_Zubehör = new global::System.Data.DataColumn("TGA_Nummer_Zubehör", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTGA_Nummer_Zubehör);
                this.columnHersteller_Bestellnummer = new global::System.Data.DataColumn("Hersteller_Bestellnummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHersteller_Bestellnummer);
                this.columnDATANORM_Nummer = new global::System.Data.DataColumn("DATANORM_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATANORM_Nummer);
                this.columnSTLB_Nummer = new global::System.Data.DataColumn("STLB_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTLB_Nummer);
                this.columnEAN_Nummer = new global::System.Data.DataColumn("EAN_Nummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEAN_Nummer);
                this.columnZubehörbeschreibung = new global::System.Data.DataColumn("Zubehörbeschreibung", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZubehörbeschreibung);
                this.columnMengeneinheit = new global::System.Data.DataColumn("Mengeneinheit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMengeneinheit);
                this.columnMenge_pro_Verpackungseinheit = new global::System.Data.DataColumn("Menge_pro_Verpackungseinheit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMenge_pro_Verpackungseinheit);
                this.columnName_der_Verpackungseinheit = new global::System.Data.DataColumn("Name_der_Verpackungseinheit", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName_der_Verpackungseinheit);
                this.columnGrafik_Anbindenummer = new global::System.Data.DataColumn("Grafik_Anbindenummer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrafik_Anbindenummer);
                this.columnInd010 = new global::System.Data.DataColumn("Ind010", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd010);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                            this.columnInd}, true));
                this.columnInd.AutoIncrement = true;
                this.columnInd.AutoIncrementSeed = 1;
                this.columnInd.AutoIncrementStep = 1;
                this.columnInd.AllowDBNull = false;
                this.columnInd.Unique = true;
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SA900Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SA900Row);
            }
        }

        public partial class SA900Row : global::System.Data.DataRow {

            private SA900DataTable tableSA900;

            internal SA900Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableSA900 = ((SA900DataTable)(this.Table));
            }

            public int Ind {
                get { return ((int)(this[this.tableSA900.IndColumn])); }
                set { this[this.tableSA900.IndColumn] = value; }
            }

            public int Index_ {
                get { return ((int)(this[this.tableSA900.Index_Column])); }
                set { this[this.tableSA900.Index_Column] = value; }
            }

            public int Richtliniennummer_Zubehör {
                get { return ((int)(this[this.tableSA900.Richtliniennummer_ZubehörColumn])); }
                set { this[this.tableSA900.Richtliniennummer_ZubehörColumn] = value; }
            }

            public string Herstellername_Zubehör {
                get { return ((string)(this[this.tableSA900.Herstellername_ZubehörColumn])); }
                set { this[this.tableSA900.Herstellername_ZubehörColumn] = value; }
            }

            public string Revisionsdatum {
                get { return ((string)(this[this.tableSA900.RevisionsdatumColumn])); }
                set { this[this.tableSA900.RevisionsdatumColumn] = value; }
            }

            public string TGA_Nummer_Zubehör {
                get { return ((string)(this[this.tableSA900.TGA_Nummer_ZubehörColumn])); }
                set { this[this.tableSA900.TGA_Nummer_ZubehörColumn] = value; }
            }

            public string Hersteller_Bestellnummer {
                get { return ((string)(this[this.tableSA900.Hersteller_BestellnummerColumn])); }
                set { this[this.tableSA900.Hersteller_BestellnummerColumn] = value; }
            }

            public string DATANORM_Nummer {
                get { return ((string)(this[this.tableSA900.DATANORM_NummerColumn])); }
                set { this[this.tableSA900.DATANORM_NummerColumn] = value; }
            }

            public string STLB_Nummer {
                get { return ((string)(this[this.tableSA900.STLB_NummerColumn])); }
                set { this[this.tableSA900.STLB_NummerColumn] = value; }
            }

            public string EAN_Nummer {
                get { return ((string)(this[this.tableSA900.EAN_NummerColumn])); }
                set { this[this.tableSA900.EAN_NummerColumn] = value; }
            }

            public string Zubehörbeschreibung {
                get { return ((string)(this[this.tableSA900.ZubehörbeschreibungColumn])); }
                set { this[this.tableSA900.ZubehörbeschreibungColumn] = value; }
            }

            public string Mengeneinheit {
                get { return ((string)(this[this.tableSA900.MengeneinheitColumn])); }
                set { this[this.tableSA900.MengeneinheitColumn] = value; }
            }

            public double Menge_pro_Verpackungseinheit {
                get { return ((double)(this[this.tableSA900.Menge_pro_VerpackungseinheitColumn])); }
                set { this[this.tableSA900.Menge_pro_VerpackungseinheitColumn] = value; }
            }

            public string Name_der_Verpackungseinheit {
                get { return ((string)(this[this.tableSA900.Name_der_VerpackungseinheitColumn])); }
                set { this[this.tableSA900.Name_der_VerpackungseinheitColumn] = value; }
            }

            public string Grafik_Anbindenummer {
                get { return ((string)(this[this.tableSA900.Grafik_AnbindenummerColumn])); }
                set { this[this.tableSA900.Grafik_AnbindenummerColumn] = value; }
            }

            public int Ind010 {
                get { return ((int)(this[this.tableSA900.Ind010Column])); }
                set { this[this.tableSA900.Ind010Column] = value; }
            }
        }

        public partial class Abfrage_BLZubehoerDataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn columnInd700;
            private global::System.Data.DataColumn columnGesamtbaulänge;
            private global::System.Data.DataColumn columnInd160;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnInd;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_BLZubehoerDataTable() {
                this.TableName = "Abfrage_BLZubehoer";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_BLZubehoerDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }
            public global::System.Data.DataColumn GesamtbaulängeColumn { get { return this.columnGesamtbaulänge; } }
            public global::System.Data.DataColumn Ind160Column { get { return this.columnInd160; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_BLZubehoerRow this[int index] {
                get { return ((Abfrage_BLZubehoerRow)(this.Rows[index])); }
            }

            public Abfrage_BLZubehoerRow NewAbfrage_BLZubehoerRow() {
                return ((Abfrage_BLZubehoerRow)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_BLZubehoerDataTable cln = ((Abfrage_BLZubehoerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_BLZubehoerDataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.columnInd700 = base.Columns["Ind700"];
                this.columnGesamtbaulänge = base.Columns["Gesamtbaulänge"];
                this.columnInd160 = base.Columns["Ind160"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnInd = base.Columns["Ind"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.columnGesamtbaulänge = new global::System.Data.DataColumn("Gesamtbaulänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGesamtbaulänge);
                this.columnInd160 = new global::System.Data.DataColumn("Ind160", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd160);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_BLZubehoerRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_BLZubehoerRow);
            }
        }

        public partial class Abfrage_BLZubehoerRow : global::System.Data.DataRow {

            private Abfrage_BLZubehoerDataTable tableAbfrage_BLZubehoer;

            internal Abfrage_BLZubehoerRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_BLZubehoer = ((Abfrage_BLZubehoerDataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_BLZubehoer.Ind110Column])); }
                set { this[this.tableAbfrage_BLZubehoer.Ind110Column] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableAbfrage_BLZubehoer.Ind700Column])); }
                set { this[this.tableAbfrage_BLZubehoer.Ind700Column] = value; }
            }

            public double Gesamtbaulänge {
                get { return ((double)(this[this.tableAbfrage_BLZubehoer.GesamtbaulängeColumn])); }
                set { this[this.tableAbfrage_BLZubehoer.GesamtbaulängeColumn] = value; }
            }

            public int Ind160 {
                get { return ((int)(this[this.tableAbfrage_BLZubehoer.Ind160Column])); }
                set { this[this.tableAbfrage_BLZubehoer.Ind160Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableAbfrage_BLZubehoer.Index900Column])); }
                set { this[this.tableAbfrage_BLZubehoer.Index900Column] = value; }
            }

            public int Ind {
                get { return ((int)(this[this.tableAbfrage_BLZubehoer.IndColumn])); }
                set { this[this.tableAbfrage_BLZubehoer.IndColumn] = value; }
            }
        }

        public partial class Abfrage_Zubehoer760DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn columnInd700;
            private global::System.Data.DataColumn column_SA760_Index_;
            private global::System.Data.DataColumn column_SA760_01_Index_;
            private global::System.Data.DataColumn columnIndex900;
            private global::System.Data.DataColumn columnInd;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_Zubehoer760DataTable() {
                this.TableName = "Abfrage_Zubehoer760";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_Zubehoer760DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn Ind700Column { get { return this.columnInd700; } }
            public global::System.Data.DataColumn _SA760_Index_Column { get { return this.column_SA760_Index_; } }
            public global::System.Data.DataColumn _SA760_01_Index_Column { get { return this.column_SA760_01_Index_; } }
            public global::System.Data.DataColumn Index900Column { get { return this.columnIndex900; } }
            public global::System.Data.DataColumn IndColumn { get { return this.columnInd; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_Zubehoer760Row this[int index] {
                get { return ((Abfrage_Zubehoer760Row)(this.Rows[index])); }
            }

            public Abfrage_Zubehoer760Row NewAbfrage_Zubehoer760Row() {
                return ((Abfrage_Zubehoer760Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_Zubehoer760DataTable cln = ((Abfrage_Zubehoer760DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_Zubehoer760DataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.columnInd700 = base.Columns["Ind700"];
                this.column_SA760_Index_ = base.Columns["SA760.Index_"];
                this.column_SA760_01_Index_ = base.Columns["SA760_01.Index_"];
                this.columnIndex900 = base.Columns["Index900"];
                this.columnInd = base.Columns["Ind"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.columnInd700 = new global::System.Data.DataColumn("Ind700", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd700);
                this.column_SA760_Index_ = new global::System.Data.DataColumn("SA760.Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA760_Index_);
                this.column_SA760_01_Index_ = new global::System.Data.DataColumn("SA760_01.Index_", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA760_01_Index_);
                this.columnIndex900 = new global::System.Data.DataColumn("Index900", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex900);
                this.columnInd = new global::System.Data.DataColumn("Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_Zubehoer760Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_Zubehoer760Row);
            }
        }

        public partial class Abfrage_Zubehoer760Row : global::System.Data.DataRow {

            private Abfrage_Zubehoer760DataTable tableAbfrage_Zubehoer760;

            internal Abfrage_Zubehoer760Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_Zubehoer760 = ((Abfrage_Zubehoer760DataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760.Ind110Column])); }
                set { this[this.tableAbfrage_Zubehoer760.Ind110Column] = value; }
            }

            public int Ind700 {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760.Ind700Column])); }
                set { this[this.tableAbfrage_Zubehoer760.Ind700Column] = value; }
            }

            public int _SA760_Index_ {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760._SA760_Index_Column])); }
                set { this[this.tableAbfrage_Zubehoer760._SA760_Index_Column] = value; }
            }

            public int _SA760_01_Index_ {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760._SA760_01_Index_Column])); }
                set { this[this.tableAbfrage_Zubehoer760._SA760_01_Index_Column] = value; }
            }

            public int Index900 {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760.Index900Column])); }
                set { this[this.tableAbfrage_Zubehoer760.Index900Column] = value; }
            }

            public int Ind {
                get { return ((int)(this[this.tableAbfrage_Zubehoer760.IndColumn])); }
                set { this[this.tableAbfrage_Zubehoer760.IndColumn] = value; }
            }
        }

        public partial class Abfrage_TD_01DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn column_SA700_Ind;
            private global::System.Data.DataColumn column_SA710_01_Ind;
            private global::System.Data.DataColumn columnTyp;
            private global::System.Data.DataColumn columnBauhöhe;
            private global::System.Data.DataColumn columnBautiefe;
            private global::System.Data.DataColumn columnGesamtbaulänge;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_TD_01DataTable() {
                this.TableName = "Abfrage_TD_01";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_TD_01DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn _SA700_IndColumn { get { return this.column_SA700_Ind; } }
            public global::System.Data.DataColumn _SA710_01_IndColumn { get { return this.column_SA710_01_Ind; } }
            public global::System.Data.DataColumn TypColumn { get { return this.columnTyp; } }
            public global::System.Data.DataColumn BauhöheColumn { get { return this.columnBauhöhe; } }
            public global::System.Data.DataColumn BautiefeColumn { get { return this.columnBautiefe; } }
            public global::System.Data.DataColumn GesamtbaulängeColumn { get { return this.columnGesamtbaulänge; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_TD_01Row this[int index] {
                get { return ((Abfrage_TD_01Row)(this.Rows[index])); }
            }

            public Abfrage_TD_01Row NewAbfrage_TD_01Row() {
                return ((Abfrage_TD_01Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_TD_01DataTable cln = ((Abfrage_TD_01DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_TD_01DataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.column_SA700_Ind = base.Columns["SA700.Ind"];
                this.column_SA710_01_Ind = base.Columns["SA710_01.Ind"];
                this.columnTyp = base.Columns["Typ"];
                this.columnBauhöhe = base.Columns["Bauhöhe"];
                this.columnBautiefe = base.Columns["Bautiefe"];
                this.columnGesamtbaulänge = base.Columns["Gesamtbaulänge"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.column_SA700_Ind = new global::System.Data.DataColumn("SA700.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA700_Ind);
                this.column_SA710_01_Ind = new global::System.Data.DataColumn("SA710_01.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA710_01_Ind);
                this.columnTyp = new global::System.Data.DataColumn("Typ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTyp);
                this.columnBauhöhe = new global::System.Data.DataColumn("Bauhöhe", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBauhöhe);
                this.columnBautiefe = new global::System.Data.DataColumn("Bautiefe", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBautiefe);
                this.columnGesamtbaulänge = new global::System.Data.DataColumn("Gesamtbaulänge", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGesamtbaulänge);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_TD_01Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_TD_01Row);
            }
        }

        public partial class Abfrage_TD_01Row : global::System.Data.DataRow {

            private Abfrage_TD_01DataTable tableAbfrage_TD_01;

            internal Abfrage_TD_01Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_TD_01 = ((Abfrage_TD_01DataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_TD_01.Ind110Column])); }
                set { this[this.tableAbfrage_TD_01.Ind110Column] = value; }
            }

            public int _SA700_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_01._SA700_IndColumn])); }
                set { this[this.tableAbfrage_TD_01._SA700_IndColumn] = value; }
            }

            public int _SA710_01_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_01._SA710_01_IndColumn])); }
                set { this[this.tableAbfrage_TD_01._SA710_01_IndColumn] = value; }
            }

            public string Typ {
                get { return ((string)(this[this.tableAbfrage_TD_01.TypColumn])); }
                set { this[this.tableAbfrage_TD_01.TypColumn] = value; }
            }

            public double Bauhöhe {
                get { return ((double)(this[this.tableAbfrage_TD_01.BauhöheColumn])); }
                set { this[this.tableAbfrage_TD_01.BauhöheColumn] = value; }
            }

            public double Bautiefe {
                get { return ((double)(this[this.tableAbfrage_TD_01.BautiefeColumn])); }
                set { this[this.tableAbfrage_TD_01.BautiefeColumn] = value; }
            }

            public double Gesamtbaulänge {
                get { return ((double)(this[this.tableAbfrage_TD_01.GesamtbaulängeColumn])); }
                set { this[this.tableAbfrage_TD_01.GesamtbaulängeColumn] = value; }
            }
        }

        public partial class Abfrage_TD_02DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn column_SA700_Ind;
            private global::System.Data.DataColumn columnIndex200;
            private global::System.Data.DataColumn column_SA710_02_Ind;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_TD_02DataTable() {
                this.TableName = "Abfrage_TD_02";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_TD_02DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn _SA700_IndColumn { get { return this.column_SA700_Ind; } }
            public global::System.Data.DataColumn Index200Column { get { return this.columnIndex200; } }
            public global::System.Data.DataColumn _SA710_02_IndColumn { get { return this.column_SA710_02_Ind; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_TD_02Row this[int index] {
                get { return ((Abfrage_TD_02Row)(this.Rows[index])); }
            }

            public Abfrage_TD_02Row NewAbfrage_TD_02Row() {
                return ((Abfrage_TD_02Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_TD_02DataTable cln = ((Abfrage_TD_02DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_TD_02DataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.column_SA700_Ind = base.Columns["SA700.Ind"];
                this.columnIndex200 = base.Columns["Index200"];
                this.column_SA710_02_Ind = base.Columns["SA710_02.Ind"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.column_SA700_Ind = new global::System.Data.DataColumn("SA700.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA700_Ind);
                this.columnIndex200 = new global::System.Data.DataColumn("Index200", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex200);
                this.column_SA710_02_Ind = new global::System.Data.DataColumn("SA710_02.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA710_02_Ind);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_TD_02Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_TD_02Row);
            }
        }

        public partial class Abfrage_TD_02Row : global::System.Data.DataRow {

            private Abfrage_TD_02DataTable tableAbfrage_TD_02;

            internal Abfrage_TD_02Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_TD_02 = ((Abfrage_TD_02DataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_TD_02.Ind110Column])); }
                set { this[this.tableAbfrage_TD_02.Ind110Column] = value; }
            }

            public int _SA700_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_02._SA700_IndColumn])); }
                set { this[this.tableAbfrage_TD_02._SA700_IndColumn] = value; }
            }

            public int Index200 {
                get { return ((int)(this[this.tableAbfrage_TD_02.Index200Column])); }
                set { this[this.tableAbfrage_TD_02.Index200Column] = value; }
            }

            public int _SA710_02_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_02._SA710_02_IndColumn])); }
                set { this[this.tableAbfrage_TD_02._SA710_02_IndColumn] = value; }
            }
        }

        public partial class Abfrage_TD_03DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn column_SA700_Ind;
            private global::System.Data.DataColumn columnIndex400;
            private global::System.Data.DataColumn columnIndex450;
            private global::System.Data.DataColumn column_SA710_03_Ind;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_TD_03DataTable() {
                this.TableName = "Abfrage_TD_03";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_TD_03DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn _SA700_IndColumn { get { return this.column_SA700_Ind; } }
            public global::System.Data.DataColumn Index400Column { get { return this.columnIndex400; } }
            public global::System.Data.DataColumn Index450Column { get { return this.columnIndex450; } }
            public global::System.Data.DataColumn _SA710_03_IndColumn { get { return this.column_SA710_03_Ind; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_TD_03Row this[int index] {
                get { return ((Abfrage_TD_03Row)(this.Rows[index])); }
            }

            public Abfrage_TD_03Row NewAbfrage_TD_03Row() {
                return ((Abfrage_TD_03Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_TD_03DataTable cln = ((Abfrage_TD_03DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_TD_03DataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.column_SA700_Ind = base.Columns["SA700.Ind"];
                this.columnIndex400 = base.Columns["Index400"];
                this.columnIndex450 = base.Columns["Index450"];
                this.column_SA710_03_Ind = base.Columns["SA710_03.Ind"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.column_SA700_Ind = new global::System.Data.DataColumn("SA700.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA700_Ind);
                this.columnIndex400 = new global::System.Data.DataColumn("Index400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex400);
                this.columnIndex450 = new global::System.Data.DataColumn("Index450", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex450);
                this.column_SA710_03_Ind = new global::System.Data.DataColumn("SA710_03.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA710_03_Ind);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_TD_03Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_TD_03Row);
            }
        }

        public partial class Abfrage_TD_03Row : global::System.Data.DataRow {

            private Abfrage_TD_03DataTable tableAbfrage_TD_03;

            internal Abfrage_TD_03Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_TD_03 = ((Abfrage_TD_03DataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_TD_03.Ind110Column])); }
                set { this[this.tableAbfrage_TD_03.Ind110Column] = value; }
            }

            public int _SA700_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_03._SA700_IndColumn])); }
                set { this[this.tableAbfrage_TD_03._SA700_IndColumn] = value; }
            }

            public int Index400 {
                get { return ((int)(this[this.tableAbfrage_TD_03.Index400Column])); }
                set { this[this.tableAbfrage_TD_03.Index400Column] = value; }
            }

            public int Index450 {
                get { return ((int)(this[this.tableAbfrage_TD_03.Index450Column])); }
                set { this[this.tableAbfrage_TD_03.Index450Column] = value; }
            }

            public int _SA710_03_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_03._SA710_03_IndColumn])); }
                set { this[this.tableAbfrage_TD_03._SA710_03_IndColumn] = value; }
            }
        }

        public partial class Abfrage_TD_04DataTable : global::System.Data.DataTable {

            private global::System.Data.DataColumn columnInd110;
            private global::System.Data.DataColumn column_SA700_Ind;
            private global::System.Data.DataColumn columnIndex160;
            private global::System.Data.DataColumn columnIndex300;
            private global::System.Data.DataColumn columnIndex400;
            private global::System.Data.DataColumn columnIndex450;
            private global::System.Data.DataColumn column_SA710_04_Ind;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Abfrage_TD_04DataTable() {
                this.TableName = "Abfrage_TD_04";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Abfrage_TD_04DataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Locale = table.Locale;
                this.Namespace = table.Namespace;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            public global::System.Data.DataColumn Ind110Column { get { return this.columnInd110; } }
            public global::System.Data.DataColumn _SA700_IndColumn { get { return this.column_SA700_Ind; } }
            public global::System.Data.DataColumn Index160Column { get { return this.columnIndex160; } }
            public global::System.Data.DataColumn Index300Column { get { return this.columnIndex300; } }
            public global::System.Data.DataColumn Index400Column { get { return this.columnIndex400; } }
            public global::System.Data.DataColumn Index450Column { get { return this.columnIndex450; } }
            public global::System.Data.DataColumn _SA710_04_IndColumn { get { return this.column_SA710_04_Ind; } }

            public int Count {
                get { return this.Rows.Count; }
            }

            public Abfrage_TD_04Row this[int index] {
                get { return ((Abfrage_TD_04Row)(this.Rows[index])); }
            }

            public Abfrage_TD_04Row NewAbfrage_TD_04Row() {
                return ((Abfrage_TD_04Row)(this.NewRow()));
            }

            public override global::System.Data.DataTable Clone() {
                Abfrage_TD_04DataTable cln = ((Abfrage_TD_04DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new Abfrage_TD_04DataTable();
            }

            internal void InitVars() {
                this.columnInd110 = base.Columns["Ind110"];
                this.column_SA700_Ind = base.Columns["SA700.Ind"];
                this.columnIndex160 = base.Columns["Index160"];
                this.columnIndex300 = base.Columns["Index300"];
                this.columnIndex400 = base.Columns["Index400"];
                this.columnIndex450 = base.Columns["Index450"];
                this.column_SA710_04_Ind = base.Columns["SA710_04.Ind"];
            }

            private void InitClass() {
                this.columnInd110 = new global::System.Data.DataColumn("Ind110", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInd110);
                this.column_SA700_Ind = new global::System.Data.DataColumn("SA700.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA700_Ind);
                this.columnIndex160 = new global::System.Data.DataColumn("Index160", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex160);
                this.columnIndex300 = new global::System.Data.DataColumn("Index300", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex300);
                this.columnIndex400 = new global::System.Data.DataColumn("Index400", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex400);
                this.columnIndex450 = new global::System.Data.DataColumn("Index450", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIndex450);
                this.column_SA710_04_Ind = new global::System.Data.DataColumn("SA710_04.Ind", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.column_SA710_04_Ind);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Abfrage_TD_04Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(Abfrage_TD_04Row);
            }
        }

        public partial class Abfrage_TD_04Row : global::System.Data.DataRow {

            private Abfrage_TD_04DataTable tableAbfrage_TD_04;

            internal Abfrage_TD_04Row(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAbfrage_TD_04 = ((Abfrage_TD_04DataTable)(this.Table));
            }

            public int Ind110 {
                get { return ((int)(this[this.tableAbfrage_TD_04.Ind110Column])); }
                set { this[this.tableAbfrage_TD_04.Ind110Column] = value; }
            }

            public int _SA700_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_04._SA700_IndColumn])); }
                set { this[this.tableAbfrage_TD_04._SA700_IndColumn] = value; }
            }

            public int Index160 {
                get { return ((int)(this[this.tableAbfrage_TD_04.Index160Column])); }
                set { this[this.tableAbfrage_TD_04.Index160Column] = value; }
            }

            public int Index300 {
                get { return ((int)(this[this.tableAbfrage_TD_04.Index300Column])); }
                set { this[this.tableAbfrage_TD_04.Index300Column] = value; }
            }

            public int Index400 {
                get { return ((int)(this[this.tableAbfrage_TD_04.Index400Column])); }
                set { this[this.tableAbfrage_TD_04.Index400Column] = value; }
            }

            public int Index450 {
                get { return ((int)(this[this.tableAbfrage_TD_04.Index450Column])); }
                set { this[this.tableAbfrage_TD_04.Index450Column] = value; }
            }

            public int _SA710_04_Ind {
                get { return ((int)(this[this.tableAbfrage_TD_04._SA710_04_IndColumn])); }
                set { this[this.tableAbfrage_TD_04._SA710_04_IndColumn] = value; }
            }
        }

    }
}
