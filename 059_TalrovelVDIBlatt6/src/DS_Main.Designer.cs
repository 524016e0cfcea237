namespace Talrovel.VDI_Blatt6 {
    
    
    public partial class DS_Main : global::System.Data.DataSet {
        
        #pragma warning disable 0067

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SA710_05DataTable SA710_05 {
            get {
                return this.tableSA710_05;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SA350DataTable SA350 {
            get {
                return this.tableSA350;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SA350_01DataTable SA350_01 {
            get {
                return this.tableSA350_01;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SA730DataTable SA730 {
            get {
                return this.tableSA730;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DS_Main cln = ((DS_Main)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["SA010"] != null)) {
                    base.Tables.Add(new SA010DataTable(ds.Tables["SA010"]));
                }
                if ((ds.Tables["SA100"] != null)) {
                    base.Tables.Add(new SA100DataTable(ds.Tables["SA100"]));
                }
                if ((ds.Tables["SA110"] != null)) {
                    base.Tables.Add(new SA110DataTable(ds.Tables["SA110"]));
                }
                if ((ds.Tables["SA700"] != null)) {
                    base.Tables.Add(new SA700DataTable(ds.Tables["SA700"]));
                }
                if ((ds.Tables["SA710_01"] != null)) {
                    base.Tables.Add(new SA710_01DataTable(ds.Tables["SA710_01"]));
                }
                if ((ds.Tables["SA710_02"] != null)) {
                    base.Tables.Add(new SA710_02DataTable(ds.Tables["SA710_02"]));
                }
                if ((ds.Tables["SA710_03"] != null)) {
                    base.Tables.Add(new SA710_03DataTable(ds.Tables["SA710_03"]));
                }
                if ((ds.Tables["SA710_04"] != null)) {
                    base.Tables.Add(new SA710_04DataTable(ds.Tables["SA710_04"]));
                }
                if ((ds.Tables["SA710_11"] != null)) {
                    base.Tables.Add(new SA710_11DataTable(ds.Tables["SA710_11"]));
                }
                if ((ds.Tables["SA710_12"] != null)) {
                    base.Tables.Add(new SA710_12DataTable(ds.Tables["SA710_12"]));
                }
                if ((ds.Tables["SA200"] != null)) {
                    base.Tables.Add(new SA200DataTable(ds.Tables["SA200"]));
                }
                if ((ds.Tables["SA200_01"] != null)) {
                    base.Tables.Add(new SA200_01DataTable(ds.Tables["SA200_01"]));
                }
                if ((ds.Tables["SA300"] != null)) {
                    base.Tables.Add(new SA300DataTable(ds.Tables["SA300"]));
                }
                if ((ds.Tables["SA300_01"] != null)) {
                    base.Tables.Add(new SA300_01DataTable(ds.Tables["SA300_01"]));
                }
                if ((ds.Tables["SA400"] != null)) {
                    base.Tables.Add(new SA400DataTable(ds.Tables["SA400"]));
                }
                if ((ds.Tables["SA450"] != null)) {
                    base.Tables.Add(new SA450DataTable(ds.Tables["SA450"]));
                }
                if ((ds.Tables["SA450_01"] != null)) {
                    base.Tables.Add(new SA450_01DataTable(ds.Tables["SA450_01"]));
                }
                if ((ds.Tables["SA400_01"] != null)) {
                    base.Tables.Add(new SA400_01DataTable(ds.Tables["SA400_01"]));
                }
                if ((ds.Tables["SA500"] != null)) {
                    base.Tables.Add(new SA500DataTable(ds.Tables["SA500"]));
                }
                if ((ds.Tables["SA800"] != null)) {
                    base.Tables.Add(new SA800DataTable(ds.Tables["SA800"]));
                }
                if ((ds.Tables["SA810"] != null)) {
                    base.Tables.Add(new SA810DataTable(ds.Tables["SA810"]));
                }
                if ((ds.Tables["SA850"] != null)) {
                    base.Tables.Add(new SA850DataTable(ds.Tables["SA850"]));
                }
                if ((ds.Tables["SA860"] != null)) {
                    base.Tables.Add(new SA860DataTable(ds.Tables["SA860"]));
                }
                if ((ds.Tables["SA160"] != null)) {
                    base.Tables.Add(new SA160DataTable(ds.Tables["SA160"]));
                }
                if ((ds.Tables["SA160_01"] != null)) {
                    base.Tables.Add(new SA160_01DataTable(ds.Tables["SA160_01"]));
                }
                if ((ds.Tables["SA760"] != null)) {
                    base.Tables.Add(new SA760DataTable(ds.Tables["SA760"]));
                }
                if ((ds.Tables["SA760_01"] != null)) {
                    base.Tables.Add(new SA760_01DataTable(ds.Tables["SA760_01"]));
                }
                if ((ds.Tables["SA900"] != null)) {
                    base.Tables.Add(new SA900DataTable(ds.Tables["SA900"]));
                }
                if ((ds.Tables["Abfrage_BLZubehoer"] != null)) {
                    base.Tables.Add(new Abfrage_BLZubehoerDataTable(ds.Tables["Abfrage_BLZubehoer"]));
                }
                if ((ds.Tables["Abfrage_Zubehoer760"] != null)) {
                    base.Tables.Add(new Abfrage_Zubehoer760DataTable(ds.Tables["Abfrage_Zubehoer760"]));
                }
                if ((ds.Tables["Abfrage_TD_02"] != null)) {
                    base.Tables.Add(new Abfrage_TD_02DataTable(ds.Tables["Abfrage_TD_02"]));
                }
                if ((ds.Tables["Abfrage_TD_03"] != null)) {
                    base.Tables.Add(new Abfrage_TD_03DataTable(ds.Tables["Abfrage_TD_03"]));
                }
                if ((ds.Tables["Abfrage_TD_04"] != null)) {
                    base.Tables.Add(new Abfrage_TD_04DataTable(ds.Tables["Abfrage_TD_04"]));
                }
                if ((ds.Tables["Abfrage_TD_01"] != null)) {
                    base.Tables.Add(new Abfrage_TD_01DataTable(ds.Tables["Abfrage_TD_01"]));
                }
                if ((ds.Tables["SA600"] != null)) {
                    base.Tables.Add(new SA600DataTable(ds.Tables["SA600"]));
                }
                if ((ds.Tables["SA610"] != null)) {
                    base.Tables.Add(new SA610DataTable(ds.Tables["SA610"]));
                }
                if ((ds.Tables["SA710_05"] != null)) {
                    base.Tables.Add(new SA710_05DataTable(ds.Tables["SA710_05"]));
                }
                if ((ds.Tables["SA350"] != null)) {
                    base.Tables.Add(new SA350DataTable(ds.Tables["SA350"]));
                }
                if ((ds.Tables["SA350_01"] != null)) {
                    base.Tables.Add(new SA350_01DataTable(ds.Tables["SA350_01"]));
                }
                if ((ds.Tables["SA730"] != null)) {
                    base.Tables.Add(new SA730DataTable(ds.Tables["SA730"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableSA010 = ((SA010DataTable)(base.Tables["SA010"]));
            if ((initTable && (this.tableSA010 != null))) {
                this.tableSA010.InitVars();
            }
            this.tableSA100 = ((SA100DataTable)(base.Tables["SA100"]));
            if ((initTable && (this.tableSA100 != null))) {
                this.tableSA100.InitVars();
            }
            this.tableSA110 = ((SA110DataTable)(base.Tables["SA110"]));
            if ((initTable && (this.tableSA110 != null))) {
                this.tableSA110.InitVars();
            }
            this.tableSA700 = ((SA700DataTable)(base.Tables["SA700"]));
            if ((initTable && (this.tableSA700 != null))) {
                this.tableSA700.InitVars();
            }
            this.tableSA710_01 = ((SA710_01DataTable)(base.Tables["SA710_01"]));
            if ((initTable && (this.tableSA710_01 != null))) {
                this.tableSA710_01.InitVars();
            }
            this.tableSA710_02 = ((SA710_02DataTable)(base.Tables["SA710_02"]));
            if ((initTable && (this.tableSA710_02 != null))) {
                this.tableSA710_02.InitVars();
            }
            this.tableSA710_03 = ((SA710_03DataTable)(base.Tables["SA710_03"]));
            if ((initTable && (this.tableSA710_03 != null))) {
                this.tableSA710_03.InitVars();
            }
            this.tableSA710_04 = ((SA710_04DataTable)(base.Tables["SA710_04"]));
            if ((initTable && (this.tableSA710_04 != null))) {
                this.tableSA710_04.InitVars();
            }
            this.tableSA710_11 = ((SA710_11DataTable)(base.Tables["SA710_11"]));
            if ((initTable && (this.tableSA710_11 != null))) {
                this.tableSA710_11.InitVars();
            }
            this.tableSA710_12 = ((SA710_12DataTable)(base.Tables["SA710_12"]));
            if ((initTable && (this.tableSA710_12 != null))) {
                this.tableSA710_12.InitVars();
            }
            this.tableSA200 = ((SA200DataTable)(base.Tables["SA200"]));
            if ((initTable && (this.tableSA200 != null))) {
                this.tableSA200.InitVars();
            }
            this.tableSA200_01 = ((SA200_01DataTable)(base.Tables["SA200_01"]));
            if ((initTable && (this.tableSA200_01 != null))) {
                this.tableSA200_01.InitVars();
            }
            this.tableSA300 = ((SA300DataTable)(base.Tables["SA300"]));
            if ((initTable && (this.tableSA300 != null))) {
                this.tableSA300.InitVars();
            }
            this.tableSA300_01 = ((SA300_01DataTable)(base.Tables["SA300_01"]));
            if ((initTable && (this.tableSA300_01 != null))) {
                this.tableSA300_01.InitVars();
            }
            this.tableSA400 = ((SA400DataTable)(base.Tables["SA400"]));
            if ((initTable && (this.tableSA400 != null))) {
                this.tableSA400.InitVars();
            }
            this.tableSA450 = ((SA450DataTable)(base.Tables["SA450"]));
            if ((initTable && (this.tableSA450 != null))) {
                this.tableSA450.InitVars();
            }
            this.tableSA450_01 = ((SA450_01DataTable)(base.Tables["SA450_01"]));
            if ((initTable && (this.tableSA450_01 != null))) {
                this.tableSA450_01.InitVars();
            }
            this.tableSA400_01 = ((SA400_01DataTable)(base.Tables["SA400_01"]));
            if ((initTable && (this.tableSA400_01 != null))) {
                this.tableSA400_01.InitVars();
            }
            this.tableSA500 = ((SA500DataTable)(base.Tables["SA500"]));
            if ((initTable && (this.tableSA500 != null))) {
                this.tableSA500.InitVars();
            }
            this.tableSA800 = ((SA800DataTable)(base.Tables["SA800"]));
            if ((initTable && (this.tableSA800 != null))) {
                this.tableSA800.InitVars();
            }
            this.tableSA810 = ((SA810DataTable)(base.Tables["SA810"]));
            if ((initTable && (this.tableSA810 != null))) {
                this.tableSA810.InitVars();
            }
            this.tableSA850 = ((SA850DataTable)(base.Tables["SA850"]));
            if ((initTable && (this.tableSA850 != null))) {
                this.tableSA850.InitVars();
            }
            this.tableSA860 = ((SA860DataTable)(base.Tables["SA860"]));
            if ((initTable && (this.tableSA860 != null))) {
                this.tableSA860.InitVars();
            }
            this.tableSA160 = ((SA160DataTable)(base.Tables["SA160"]));
            if ((initTable && (this.tableSA160 != null))) {
                this.tableSA160.InitVars();
            }
            this.tableSA160_01 = ((SA160_01DataTable)(base.Tables["SA160_01"]));
            if ((initTable && (this.tableSA160_01 != null))) {
                this.tableSA160_01.InitVars();
            }
            this.tableSA760 = ((SA760DataTable)(base.Tables["SA760"]));
            if ((initTable && (this.tableSA760 != null))) {
                this.tableSA760.InitVars();
            }
            this.tableSA760_01 = ((SA760_01DataTable)(base.Tables["SA760_01"]));
            if ((initTable && (this.tableSA760_01 != null))) {
                this.tableSA760_01.InitVars();
            }
            this.tableSA900 = ((SA900DataTable)(base.Tables["SA900"]));
            if ((initTable && (this.tableSA900 != null))) {
                this.tableSA900.InitVars();
            }
            this.tableAbfrage_BLZubehoer = ((Abfrage_BLZubehoerDataTable)(base.Tables["Abfrage_BLZubehoer"]));
            if ((initTable && (this.tableAbfrage_BLZubehoer != null))) {
                this.tableAbfrage_BLZubehoer.InitVars();
            }
            this.tableAbfrage_Zubehoer760 = ((Abfrage_Zubehoer760DataTable)(base.Tables["Abfrage_Zubehoer760"]));
            if ((initTable && (this.tableAbfrage_Zubehoer760 != null))) {
                this.tableAbfrage_Zubehoer760.InitVars();
            }
            this.tableAbfrage_TD_02 = ((Abfrage_TD_02DataTable)(base.Tables["Abfrage_TD_02"]));
            if ((initTable && (this.tableAbfrage_TD_02 != null))) {
                this.tableAbfrage_TD_02.InitVars();
            }
            this.tableAbfrage_TD_03 = ((Abfrage_TD_03DataTable)(base.Tables["Abfrage_TD_03"]));
            if ((initTable && (this.tableAbfrage_TD_03 != null))) {
                this.tableAbfrage_TD_03.InitVars();
            }
            this.tableAbfrage_TD_04 = ((Abfrage_TD_04DataTable)(base.Tables["Abfrage_TD_04"]));
            if ((initTable && (this.tableAbfrage_TD_04 != null))) {
                this.tableAbfrage_TD_04.InitVars();
            }
            this.tableAbfrage_TD_01 = ((Abfrage_TD_01DataTable)(base.Tables["Abfrage_TD_01"]));
            if ((initTable && (this.tableAbfrage_TD_01 != null))) {
                this.tableAbfrage_TD_01.InitVars();
            }
            this.tableSA600 = ((SA600DataTable)(base.Tables["SA600"]));
            if ((initTable && (this.tableSA600 != null))) {
                this.tableSA600.InitVars();
            }
            this.tableSA610 = ((SA610DataTable)(base.Tables["SA610"]));
            if ((initTable && (this.tableSA610 != null))) {
                this.tableSA610.InitVars();
            }
            this.tableSA710_05 = ((SA710_05DataTable)(base.Tables["SA710_05"]));
            if ((initTable && (this.tableSA710_05 != null))) {
                this.tableSA710_05.InitVars();
            }
            this.tableSA350 = ((SA350DataTable)(base.Tables["SA350"]));
            if ((initTable && (this.tableSA350 != null))) {
                this.tableSA350.InitVars();
            }
            this.tableSA350_01 = ((SA350_01DataTable)(base.Tables["SA350_01"]));
            if ((initTable && (this.tableSA350_01 != null))) {
                this.tableSA350_01.InitVars();
            }
            this.tableSA730 = ((SA730DataTable)(base.Tables["SA730"]));
            if ((initTable && (this.tableSA730 != null))) {
                this.tableSA730.InitVars();
            }
            this.relationSA010SA100 = this.Relations["SA010SA100"];
            this.relationSA100SA110 = this.Relations["SA100SA110"];
            this.relationSA110SA700 = this.Relations["SA110SA700"];
            this.relationSA700SA710_01 = this.Relations["SA700SA710_01"];
            this.relationSA700SA710_02 = this.Relations["SA700SA710_02"];
            this.relationSA700SA710_03 = this.Relations["SA700SA710_03"];
            this.relationSA700SA710_04 = this.Relations["SA700SA710_04"];
            this.relationSA710_01SA710_11 = this.Relations["SA710_01SA710_11"];
            this.relationSA710_01SA710_12 = this.Relations["SA710_01SA710_12"];
            this.relationSA110SA200 = this.Relations["SA110SA200"];
            this.relationSA200SA200_01 = this.Relations["SA200SA200_01"];
            this.relationSA110SA300 = this.Relations["SA110SA300"];
            this.relationSA300SA300_01 = this.Relations["SA300SA300_01"];
            this.relationSA110SA400 = this.Relations["SA110SA400"];
            this.relationSA400SA450 = this.Relations["SA400SA450"];
            this.relationSA450SA450_01 = this.Relations["SA450SA450_01"];
            this.relationSA400SA400_01 = this.Relations["SA400SA400_01"];
            this.relationSA110SA500 = this.Relations["SA110SA500"];
            this.relationSA110SA800 = this.Relations["SA110SA800"];
            this.relationSA800SA810 = this.Relations["SA800SA810"];
            this.relationSA110SA850 = this.Relations["SA110SA850"];
            this.relationSA850SA860 = this.Relations["SA850SA860"];
            this.relationSA110SA160 = this.Relations["SA110SA160"];
            this.relationSA160SA160_01 = this.Relations["SA160SA160_01"];
            this.relationSA700SA760 = this.Relations["SA700SA760"];
            this.relationSA760SA760_01 = this.Relations["SA760SA760_01"];
            this.relationSA010SA900 = this.Relations["SA010SA900"];
            this.relationSA110_SA600 = this.Relations["SA110SA600"];
            this.relationSA600SA610 = this.Relations["SA600SA610"];
            this.relationSA700SA710_05 = this.Relations["SA700SA710_05"];
            this.relationSA300SA350 = this.Relations["SA300SA350"];
            this.relationSA350SA350_01 = this.Relations["SA350SA350_01"];
            this.relationSA700SA730 = this.Relations["SA700SA730"];
        }
    }
}

#pragma warning restore 1591
