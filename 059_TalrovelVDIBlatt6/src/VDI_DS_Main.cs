/*
 * Gives access to a VDI 3814 data set held in a local Access database through a typed DataSet. It
 * also steers the lookup of related rows through the indices of a parsed TGA handover string. The
 * constructor opens the connection and loads only SA010, and LoadComplete loads the remaining
 * tables and then compiles the Fortran sources of SA600/SA610 into Functions. Lookups walk the
 * DataSet relations down from the root row rv010, which nothing in this class assigns, so it must
 * be set before they run. activeDAs caches the selected row per record type, and GetActiveDataRow,
 * SetFirstDS, SetLastDS and Choise.CreateZubh all read and update it according to ActiveTGA, so
 * ActiveTGA must be set before any of them run. Choise and VariantenChoise read and write
 * "type=n;type_01=m" pairs of the handover string.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Talrovel.VDI_Blatt6.Properties;

namespace Talrovel.VDI_Blatt6
{
    /// <summary>
    /// Stellt Zugriff auf die Datensatzdatenbank mit DescriptionID und der lokalen Access-DB als Datenquelle bereit.
    ///
    /// Kapselung der einzelnen Datentabellen
    /// (SA010, SA100, SA110, SA200, SA200=01, SA250, SA260, SA300, SA300_01, SA350, SA350_01, SA360,
    /// SA610, SA710=01, SA710=02, SA720, SA760, SA760_01, SA800, SA800, SA900, SA920);
    /// Bereitstellung von in der NVV verwendeten Methoden zur Inhaltsauswertung:
    ///    GetVDICWert,
    ///    GetVDIRWert,
    ///    GetVDIIWert;
    /// Bestimmung der kompletten VDI-Artikelnummer.
    /// </summary>
    public class VDI_DS
    {
        /// <summary>
        /// Placeholder that GetArtikelNummern puts first in its two-element error result, followed
        /// by a localized message.
        /// </summary>
        private const string UnbekannteArtikelId = "<Unbekannt>";

        /// <summary>
        /// Database file name relative to hzk_base.HzkPath; the constructor joins the two with a
        /// backslash.
        /// </summary>
        public string filename;
        /// <summary>
        /// Stays null when the object is built without an Hzk_Base, for example through the
        /// parameterless constructor; InitActiveDAs then leaves every cache entry null.
        /// </summary>
        public Database Db;
        internal OleDbConnection oleDbCon;
        /// <summary>
        /// Compiled functions keyed "Ind110;NAME" with the name upper-cased, e.g. SA600 Ind110 = 12
        /// and function tga_810 give "12;TGA_810". GetArtikelNummern builds the same key from the
        /// 110 row's Ind. A duplicate key makes Add throw, which LoadFunctions turns into a
        /// FortranParseException.
        /// </summary>
        internal SortedList<string, FortranFunction> Functions = new SortedList<string, FortranFunction>();
        /// <summary>
        /// One entry per DSTypeHzk value, holding the table and the row currently selected at that
        /// level; a null entry or a null row means nothing is selected there.
        /// </summary>
        internal SortedList<DSTypeHzk, DataTableWithActiveRow> activeDAs = new SortedList<DSTypeHzk, DataTableWithActiveRow>();

        /// <summary>
        /// Die wichtigsten einfachen RowView-Objekte sind hier implementiert.
        /// Die ausgefilterten Child-Objekte sind per Methodenaufruf zu bestimmen.
        /// </summary>
        public DataRowView rv010;

        /// <summary>
        /// Gibt an, ob die Daten schon eingeladen wurden.
        /// </summary>
        public bool Loaded;

        /// <summary>
        /// Verbindung zum Hz-K-Base-Objekt.
        /// Wird benötigt, um den Hz-K-Pfad zur lesen.
        /// </summary>
        internal Hzk_Base hzk_base;

        private TGAParser activeTGA;

        /// <summary>
        /// Caches the SA810 rows found for each TGA string, independent of NumberKind; a null entry
        /// is recomputed on the next call.
        /// </summary>
        private SortedList<string, DS_Main.SA810Row[]> tga_r810s_Buffer = new SortedList<string, DS_Main.SA810Row[]>();

        /// <summary>
        /// Initialisiert ein neues VDI-Datensatz-Objekt.
        /// </summary>
        public VDI_DS()
            : this("", null)
        {
        }
 
        /// <summary>
        /// Initialisiert ein neues VDI-Datensatz-Objekt.
        /// </summary>
        /// <param name="filename">File-Pfad der Access-Datenbank.</param>
        public VDI_DS(string filename, Hzk_Base hzk_base)
        {
            // The file name is kept even when no connection is made.
            this.filename = filename;
            if (hzk_base != null)
            {
                this.hzk_base = hzk_base;
                // The Jet OLE DB data source is HzkPath + "\" + filename.
                this.oleDbCon = new OleDbConnection(String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\\{1};Persist Security Info=True", hzk_base.HzkPath, filename));
                Db = new Database();
                Db.Connect(this.oleDbCon);
                // Only the root table is loaded here; the other tables follow in LoadComplete.
                Db.LoadData010();
            }
            // Runs even without a database, so that activeDAs has a key for every enum value and
            // indexer reads return null instead of throwing KeyNotFoundException.
            InitActiveDAs();
        }

        /// <summary>
        /// Löscht alle Verbundenen DS_Main-Rows, dies ist notwendig,
        /// wenn man erneut 911 auswerten will.
        /// </summary>
        internal void InitActiveDAs()
        {
            // Clearing and re-adding a null entry for every enum value discards all cached
            // selections, so later reads find null rather than stale rows.
            this.activeDAs.Clear();
            foreach (DSTypeHzk dsType in Enum.GetValues(typeof(DSTypeHzk)))
            {
                this.activeDAs.Add(dsType, null);
            }
            if (Db == null) 
                return;
            DataRow r010 = null;
            // With an empty SA010 view r010 stays null, so the DS010 entry has a null row and
            // IsActiveDA reports false for it.
            if (Db.dS_Main.SA010.DefaultView.Count > 0)
            {
                r010 = Db.dS_Main.SA010.DefaultView[0].Row;
            }
            // Only the root entry is filled here; GetActiveDataRow starts its walk from this row's
            // "Ind".
            this.activeDAs[DSTypeHzk.DS010] = new DataTableWithActiveRow(Db.dS_Main.SA010, r010);        
        }
 
        /// <summary>
        /// Ein VDI = 3814-Datensatz wird immer eingeladen,
        /// wenn TGA-Ausgewertet werden soll.
        /// </summary>
        public void LoadComplete(Infragistics.Win.UltraWinStatusBar.UltraStatusBar ustatusbar,bool ShowWaitDialog)
        {
            // A second call does nothing; Loaded only turns true after the loading steps have run
            // without throwing.
            if (!Loaded)
            {
                if (ShowWaitDialog)
                {
                    WaitDialog wd = new WaitDialog();
                    // The dialog text uses the manufacturer and revision date of rv010, so rv010
                    // must be set whenever ShowWaitDialog is true.
                    wd.Text = String.Format(Localization.LoadDS, ((DS_Main.SA010Row)this.rv010.Row).Herstellername,
                        this.hzk_base.ConvertVDIDateToShortDate(((DS_Main.SA010Row)this.rv010.Row).Revisionsdatum));
 
                    wd.Show();
                    wd.Refresh();
                    // Progress goes to the dialog's bar here, and to the status bar in the else
                    // branch.
                    Db.LoadData(wd.ultraProgressBar);
                    wd.Hide();
                }
                else
                {
                    Db.LoadData(ustatusbar);
                }
                // Functions are compiled only after the full load because they read SA600 and
                // SA610; the Loaded guard keeps this from running twice and adding the same keys
                // again.
                this.LoadFunctions();
            }
            Loaded = true;
        }

        private void LoadFunctions()
        {
            // Walks SA600 in table order. Variables parsed from its lines collect in vars until a
            // function appears, and that function takes them over together with all SA600 text
            // gathered since the previous function (Code600). Its body (Code610) is the SA610
            // lines of the same SA600 row sorted by Index_, and its parameters come from the first
            // body line that mentions its name.
            FortranParser fp = new FortranParser();
            FortranFunction aktFunc;
            // Makes sure only the first SA610 line that contains the function name is parsed for
            // parameters.
            bool paramGet = false;
            List<FortranVariable> vars = new List<FortranVariable>();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < Db.dS_Main.SA600.Count; i++)
            {
                DS_Main.SA600Row SA600Row = Db.dS_Main.SA600[i];
                ArrayList list = fp.ParseLine(SA600Row.Deklarationen);
                // The current row is appended before its elements are handled, so a function found
                // in this row includes this row's own text in Code600.
                sb.AppendLine(SA600Row.Deklarationen);

                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j] is FortranVariable)
                    {
                        vars.Add((FortranVariable)list[j]);
                    }
                    else if (list[j] is FortranFunction)
                    {
                        aktFunc = (FortranFunction)list[j];
                        // The function keeps this list object; vars is replaced at 186 so later
                        // functions do not share it.
                        aktFunc.Variables = vars;
                        paramGet = false;
                        try
                        {
                            // If one SA600 row declares several functions, sb has already been
                            // emptied for the second one, so its Code600 is "".
                            aktFunc.Code600 = sb.ToString();
                            // The {0:d} format writes Ind110 as a plain integer, e.g.
                            // "12;TGA_810".
                            string key = String.Format("{0:d};{1}", SA600Row.Ind110, aktFunc.Name.ToUpper());
                            this.Functions.Add(key, aktFunc);

                            // Selects the body lines of this SA600 row, sorted ascending by Index_
                            // through the Select sort argument.
                            DS_Main.SA610Row[] sar2810Neu = (@DS_Main.SA610Row[])Db.dS_Main.SA610.Select(
                              String.Format("Ind600 = '{0}'", SA600Row.Ind), "Index_");
                            // sb is reused to gather the body text once Code600 has been taken
                            // from it.
                            sb.Length = 0;
                            int idxOld = -1;
                            foreach (DS_Main.SA610Row IRow in sar2810Neu)
                            {
                                // idxOld keeps the first row's Index_ and is not updated
                                // afterwards. With the ascending sort, a later row fails this
                                // check only when it repeats the first Index_: for Index_ 1, 1, 2
                                // the second 1 throws.
                                if (idxOld == -1)
                                    idxOld = IRow.Index_;
                                else if (IRow.Index_ <= idxOld)
                                {
                                    throw new FortranParseException(Localization.Index_Error);
                                }
                                sb.AppendLine(IRow.Deklarationen);

                                if (!paramGet
                                    && IRow.Deklarationen.IndexOf(aktFunc.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    paramGet = true;
                                    ArrayList list2 = fp.ParseLine(IRow.Deklarationen);
                                    // The parameter list is expected as the second parsed element
                                    // of the header line; otherwise ParamNames is left unchanged.
                                    if (list2.Count > 1 && list2[1] is FortranParameters)
                                    {
                                        FortranParameters fpar = (FortranParameters)list2[1];
                                        aktFunc.ParamNames = fpar.Parameters;
                                    }
                                }
                            }
                            // Variables and text buffer are reset so the next function in SA600
                            // starts empty.
                            aktFunc.Code610 = sb.ToString();
                            vars = new List<FortranVariable>();
                            sb.Length = 0;

                        }
                        catch (ArgumentException)
                        {
                            // An ArgumentException, such as a duplicate key in Functions.Add, is
                            // reported as a Fortran parse error.
                            throw new FortranParseException(Localization.FortranParseException);
                        }
                    }
                }
            }
        }


        #region Daten aus dem DataSet lesen

        /// <summary>
        /// Sucht die erste DA100 mit einem bestimmten Index_100 aus den RowViews der DA10 heraus.
        /// Sollte nur in Sonderfällen genutzt werden, wenn man nur einen Index hat, z.B. aus dem 911.
        /// In allen anderen Fällen sollte man schnellere andere Methoden verwenden, z.B. GetDA100(TGAParser).
        /// </summary>
        public DataRowView GetDA100ByIndex(int Index100)
        {
            // Filters the SA100 children of the root row by Index_, the position number, unlike
            // the ByInd methods, which filter by the key column Ind; the first match wins and null
            // means none.
            DataView dv = rv010.CreateChildView("SA010SA100");
            string strFilter = string.Format("Index_ = {0:d}", Index100);
            dv.RowFilter = strFilter;
            if (dv.Count == 0)
                return null;
            return dv[0];
        }

        /// <summary>
        /// Sucht die DA100 aus den RowViews der DA10 heraus.
        /// </summary>
        public DataRowView GetDA100(TGAParser TGA)
        {
            // 100 auswählen
            int Index100 = TGA.GetIndex(DSTypeHzk.DS100);

            // 010 -> 100 //
            DataView dv100 = rv010.CreateChildView("SA010SA100");
            // Same lookup as GetDA100ByIndex, with the position number taken from the TGA for
            // DS100.
            string strFilter100 = string.Format("Index_ = {0:d}", Index100);
            dv100.RowFilter = strFilter100;
            if (dv100.Count == 0)
                return null;
            return dv100[0];
        }

        /// <summary>
        /// Sucht die erste DA100 aus den RowViews der DA10 heraus.
        /// </summary>
        public DataRowView GetDA100ByInd(int Ind100)
        {
            // 010 -> 100 //
            DataView dv010100 = rv010.CreateChildView("SA010SA100");
            // Matches on the key column Ind, not on the position Index_.
            string strFilter010100 = string.Format("Ind = {0:d}", Ind100);
            dv010100.RowFilter = strFilter010100;
            if (dv010100.Count == 0)
                return null;
            return dv010100[0];
        }
        
        /// <summary>
        /// Sucht die erste DA110 mit einem bestimmten Index_110 aus den RowViews der DA100 heraus.
        /// Sollte nur in Sonderfällen genutzt werden, wenn man nur einen Index hat, z.B. aus dem 911.
        /// </summary>
        public DataRowView GetDA110ByIndex(DataRowView RV100,int Index110)
        {
            // Works only below the given 100 row, not across the whole SA110 table.
            DataView dv = RV100.CreateChildView("SA100SA110");
            string strFilter = string.Format("Index_ = {0:d}", Index110);
            dv.RowFilter = strFilter;
            if (dv.Count == 0)
                return null;
            return dv[0];
        }

        /// <summary>
        /// Sucht die erste DA110 aus den RowViews der DA100 heraus.
        /// </summary>
        public DataRowView GetDA110ByInd(DataRowView RV100,int Ind110)
        {
            // 100 -> 110 //
            DataView dv = RV100.CreateChildView("SA100SA110");
            // Filters the 110 children of RV100 by key Ind; the first match or null is returned.
            string strFilter = string.Format("Ind = {0:d}", Ind110);
            dv.RowFilter = strFilter;
            if (dv.Count == 0)
                return null;
            return dv[0];
        }

        /// <summary>
        /// Sucht die erste DA110 aus den RowViews der DA10 heraus.
        /// Aufwendiger als über DatenTabellen, da erst 
        /// DA100 und dann DA110 rausgesucht werden.
        /// </summary>
        public DataRowView GetDA110ByInd(int Ind100,int Ind110)
        {
            // 010 -> 100 //
            DataView dv010100 = rv010.CreateChildView("SA010SA100");
            // Two steps: the first 100 child of rv010 with key Ind100, then its 110 child with key
            // Ind110; a miss at either step gives null.
            string strFilter010100 = string.Format("Ind = {0:d}", Ind100);
            dv010100.RowFilter = strFilter010100;
            if (dv010100.Count == 0)
                return null;
            // 100 -> 110 //
            DataView dv100110 = dv010100[0].CreateChildView("SA100SA110");
            strFilter010100 = string.Format("Ind = {0:d}", Ind110);
            dv100110.RowFilter = strFilter010100;
            if (dv100110.Count == 0)
                return null;
            return dv100110[0];
        }

        /// <summary>
        /// Sucht die erste DA110 aus den RowViews der DA10 heraus.
        /// </summary>
        public DataRowView GetDA110(TGAParser TGA)
        {
            // 100 auswählen
            int Index100 = TGA.GetIndex(DSTypeHzk.DS100);
            // Both position numbers come from the same TGA, so the 110 row is searched only below
            // the 100 row that the TGA selects.
            int Index110 = TGA.GetIndex(DSTypeHzk.DS110);

            // 010 -> 100 //
            DataView dv100 = rv010.CreateChildView("SA010SA100");
            string strFilter100 = string.Format("Index_ = {0:d}", Index100);
            dv100.RowFilter = strFilter100;
            if (dv100.Count == 0)
                return null;
            // 100 -> 110 //
            DataView dv110 = dv100[0].CreateChildView("SA100SA110");
            strFilter100 = string.Format("Index_ = {0:d}", Index110);
            dv110.RowFilter = strFilter100;
            if (dv110.Count == 0)
                return null;
            return dv110[0];
        }

        /// <summary>
        /// Sucht die erste DA110 aus den RowViews der DA10 heraus.
        /// </summary>
        public DataRowView GetDA110(String TGA)
        {
            // Parses the string on every call; callers holding a TGAParser can pass it to the
            // overload directly.
            TGAParser pTGA  = new TGAParser(TGA);
            return GetDA110(pTGA);
        }

        /// <summary>
        /// Gibt die RowView der entsprechenden DA700 zurück.
        /// 
        /// Wenn es mehr als einen Arbeitsschritt gibt, so muss bei PrimeArt = 'G'
        /// der Datensatz DA700 aufgrund des Parameter Sekundärteil bestimmt werden!?
        /// </summary>
        public DataRowView GetDA700ByInd(DataRowView Rv110,int Ind700)
        {
            // 110 -> 700 //
            DataView dv110 = Rv110.CreateChildView("SA110SA700");
            // Filters the 700 children of Rv110 by key Ind; the first match or null is returned.
            string strFilter110 = string.Format("Ind = {0:d}", Ind700);
            dv110.RowFilter = strFilter110;
            if (dv110.Count == 0)
                return null;
            return dv110[0];
        }

        /// <summary>
        /// Gibt die RowView der entsprechenden DA700 zurück.
        /// 
        /// Wenn es mehr als einen Arbeitsschritt gibt, so muss bei PrimeArt = 'G'
        /// der Datensatz DA700 aufgrund des Parameter Sekundärteil bestimmt werden!?
        /// </summary>
        public DataRowView GetDA700(TGAParser TGA)
        {
            // 700 auswählen
            int Index700 = TGA.GetIndex(DSTypeHzk.DS700);
            // 110 -> 700 //
            DataView dv110 = GetDA110(TGA).CreateChildView("SA110SA700");
            // The 110 row comes from GetDA110 with the same TGA, so the TGA's 100 and 110
            // positions must resolve before its 700 position is applied.
            string strFilter110 = string.Format("Index_ = {0:d}", Index700);
            dv110.RowFilter = strFilter110;
            if (dv110.Count == 0)
                return null;
            return dv110[0];
        }

        /// <summary>
        /// Gibt die RowView der entsprechenden DA700 zurück.
        /// 
        /// Wenn es mehr als einen Arbeitsschritt gibt, so muss bei PrimeArt = 'G'
        /// der Datensatz DA700 aufgrund des Parameter Sekundärteil bestimmt werden!?
        /// </summary>
        public DataRowView GetDA700(String TGA)
        {
            // Parses the handover string and delegates to GetDA700(TGAParser).
            TGAParser pTGA = new TGAParser(TGA);
            return GetDA700(pTGA);
        }

        /// <summary>
        /// Gibt die RowView der entsprechenden DA710_01 zurück.
        /// </summary>
        public DataRowView GetDA710_01(TGAParser TGA)
        {
            // 710_01 auswählen
            int Index710_01 = TGA.GetIndex(DSTypeHzk.DS710_01);
            // 700 -> 710_01 //
            DataView dv700 = GetDA700(TGA).CreateChildView("SA700SA710_01");
            // Position filter on the 710_01 children of the 700 row selected by the same TGA, so
            // the TGA's 100, 110 and 700 positions must all resolve first.
            dv700.RowFilter = string.Format("Index_ = {0:d}", Index710_01);
            if (dv700.Count == 0)
                return null;
            return dv700[0];
        }

        /// <summary>
        /// Gibt die RowView der entsprechenden DA710_01 zurück.
        /// </summary>
        public DataRowView GetDA710_01(String TGA)
        {
            // Parses the handover string and delegates to GetDA710_01(TGAParser).
            TGAParser pTGA = new TGAParser(TGA);
            return GetDA710_01(pTGA);
        }

        /// <summary>
        /// Uses the TGA_Nummer of the first 800 child of the 110 row as a mask. Each position
        /// holding '?' there is set to '?' in a copy of the query, and the view is then filtered
        /// with LIKE on that text. The query must be at least as long as the stored number.
        /// </summary>
        public DataRowView GetDA800(String TGA)
        {
            DataView dv110 = GetDA110(TGA).CreateChildView("SA110SA800");
            if (dv110.Count == 0)
                return null;

            // Example: stored "12?4" and query "1234" give the filter TGA_Nummer LIKE '12?4'. In
            // DataView expressions only * and % are wildcards, so '?' matches a stored '?'
            // literally.
            char[] QuryChars = TGA.ToCharArray();
            DS_Main.SA800Row Row800 = (DS_Main.SA800Row)dv110[0].Row;
            string RawChars = "";
            for (int i = 0; i < Row800.TGA_Nummer.Length; i++)
                if (Row800.TGA_Nummer[i] == '?')
                    QuryChars[i] = '?';
            for (int i = 0; i < QuryChars.Length; i++)
                RawChars += QuryChars[i].ToString();

            string strFilter = string.Format("TGA_Nummer LIKE '{0}'", RawChars);
            // The filter replaces the relation view's rows, so the result is the first 800 child
            // whose number equals the masked query, or null.
            dv110.RowFilter = strFilter;

            if (dv110.Count == 0)
                return null;
            else
                return dv110[0];
        }

        #endregion

        #region ActiveTGA

        /// <summary>
        /// Der aktuell ausgewertete TGA-Übergabestring.
        /// </summary>
        public TGAParser ActiveTGA
        {
            // Shared state: GetActiveDataRow, SetFirstDS, SetLastDS and Choise.CreateZubh read and
            // write the indices of this object.
            get { return this.activeTGA; }
            set { this.activeTGA = value; }
        }

        /// <summary>
        /// True only when the cached entry and its row exist and the row's Index_ equals index; the
        /// cast expects an Int32 column.
        /// </summary>
        private bool IsActiveDA(DSTypeHzk dsType, int index)
        {
            DataTableWithActiveRow aktiv = this.activeDAs[dsType];
            if (aktiv == null)
                return false;
            if (aktiv.row == null)
                return false;
            if ((int)aktiv.row["Index_"] == index)
                return true;
            return false;
        }

        /// <summary>
        ///  Liefert die zum aktuellen Eltern-Datensatz den aktuellen Datensatz vom Typ dstype
        ///  Achtung:  Wenn der Datensatz nicht existiert wird null geliefert
        /// </summary>
        /// <param name="dsType"></param>
        /// <returns></returns>
        internal DataRow GetActiveDataRow(DSTypeHzk dsType)
        {
            // Returns the row of dsType that matches ActiveTGA's indices along the whole ancestor
            // chain, reusing cached rows where they still fit and refreshing the cache otherwise.
            // The result is null as soon as one level has no match.
            DataRow da = null;
            // Erzeuge die Liste aller Vorfahren
            List<DSTypeHzk> dsListe = new List<DSTypeHzk>();
            DSTypeHzk aktDS = dsType;
            do
            {
                // The chain is built child first, e.g. DS710_01 gives DS710_01, DS700, DS110,
                // DS100, DS010, so the loop below reads it backwards from the root.
                dsListe.Add(aktDS);
                aktDS = GetParent(aktDS);
            } while (aktDS != DSTypeHzk.DSNone);
            // beginne beim Wurzel-Datensatz
            DataTable zieltable = this.Db.dS_Main.SA010;
            // laufe rückwärts zum Datensatz vom gesuchten Typ
            for (int i = dsListe.Count - 1; i > 0; i--)
            {
                // i stops at 1 so that every step has a parent (dsOben) and a child (dsUnten); for
                // DS010 itself the loop is skipped and the root row is returned.
                DSTypeHzk dsOben = dsListe[i];
                DSTypeHzk dsUnten = dsListe[i - 1];
                // den zu dsOben passenden Index
                int idxOben = ActiveTGA.GetIndex(dsUnten);
                // If the cached row for this level already has the index that ActiveTGA asks for
                // and belongs to the current parent row, it is reused. Then only the target table
                // moves down one level.
                if (IsActiveDA(dsUnten, idxOben)
                    && Equals(activeDAs[dsUnten].row[String.Format("Ind{0}", dsOben.ToString().Substring(2))], activeDAs[dsOben].row["Ind"]))
                {
                    // wenn es den gibt, die erste Datenzeile auswählen
                    // und das Ziel für die nächste Auswahl vorbereiten
                    zieltable = activeDAs[dsUnten].table;
                    // Reuse needs both checks: same Index_ and the same parent Ind, e.g. the
                    // child's Ind100 equals the cached 100 row's Ind, otherwise a row under a
                    // previous parent would be kept.
                    continue;
                }
                // sonst den richtigen DS auswählen

                // String für die Relation zu dem neuen Datensatz bilden
                string relstr = String.Format("SA{0}SA{1}", dsOben.ToString().Substring(2), dsUnten.ToString().Substring(2));

                // The parent row was set in the previous step or is the root, so it is not null
                // here.
                int id = (int)activeDAs[dsOben].row["Ind"];
                // Zieltabelle aufgrund der obigen Relation
                zieltable = zieltable.ChildRelations[relstr].ChildTable;

                // String für Select bestimmen
                string filter = String.Format("Ind{0} = {1:d} AND Index_ = {2:d}", dsOben.ToString().Substring(2), id, idxOben);
                // und berechnen
                DataRow[] found = zieltable.Select(filter);
                // Example filter: "Ind110 = 5 AND Index_ = 2"; the first matching row becomes the
                // active one.
                if (found.Length == 0)
                {
                    // Clearing this level makes the next call search it again; deeper entries are
                    // checked against their parent's Ind before they are reused.
                    activeDAs[dsUnten] = null;
                    // wenn man nichts gefunden hat, ist es nicht supi
                    return da;
                }
                // habe was gefunden: aktuellen definieren
                activeDAs[dsUnten] = new DataTableWithActiveRow(zieltable, found[0]);
            }
            // The entry is read again because the loop may have replaced it; after a completed
            // walk it holds the row for dsType.
            if (activeDAs[dsType] != null)
                da = activeDAs[dsType].row;
            return da;
        }

        /// <summary>
        /// Fixed parent table of the record types; every chain of parents ends at DS010, whose
        /// parent is DSNone, and this ends the walk in GetActiveDataRow.
        /// </summary>
        internal DSTypeHzk GetParent(DSTypeHzk dsType)
        {

            switch (dsType)
            {
                // DSNone maps to itself, and the default at 610 gives the same result for any
                // value not listed.
                case DSTypeHzk.DSNone: 
                    return DSTypeHzk.DSNone;
                case DSTypeHzk.DS010:
                    return DSTypeHzk.DSNone;
                case DSTypeHzk.DS900:
                    return DSTypeHzk.DS010;
                case DSTypeHzk.DS920:
                    return DSTypeHzk.DS900;

                // The technical records hang under DS100 and DS110, while DS900 and DS920 hang
                // directly under the root.
                case DSTypeHzk.DS100:
                    return DSTypeHzk.DS010;
                case DSTypeHzk.DS110:
                    return DSTypeHzk.DS100;
                case DSTypeHzk.DS160:
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS160_01:
                    return DSTypeHzk.DS160;
                case DSTypeHzk.DS200:
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS200_01:
                    return DSTypeHzk.DS200; 
                case DSTypeHzk.DS250:
                    return DSTypeHzk.DS200;
                case DSTypeHzk.DS260:
                    return DSTypeHzk.DS200; 
                case DSTypeHzk.DS300:
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS300_01:
                    return DSTypeHzk.DS300; 
                case DSTypeHzk.DS350:
                    return DSTypeHzk.DS300;
                case DSTypeHzk.DS350_01:
                    return DSTypeHzk.DS350; 
                case DSTypeHzk.DS360:
                    return DSTypeHzk.DS300; 
                case DSTypeHzk.DS400:
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS400_01:
                    return DSTypeHzk.DS400; 
                case DSTypeHzk.DS450:
                    return DSTypeHzk.DS400;
                case DSTypeHzk.DS450_01:
                    return DSTypeHzk.DS450; 
                case DSTypeHzk.DS460: 
                    return DSTypeHzk.DS400; 
                case DSTypeHzk.DS500: 
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS550: 
                    return DSTypeHzk.DS500; 
                case DSTypeHzk.DS560: 
                    return DSTypeHzk.DS500; 
                case DSTypeHzk.DS600: 
                    return DSTypeHzk.DS110;
                case DSTypeHzk.DS610: 
                    return DSTypeHzk.DS600; 
                case DSTypeHzk.DS700: 
                    return DSTypeHzk.DS110; 
                case DSTypeHzk.DS710_01: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS710_02: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS710_03: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS710_04: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS710_05: 
                    return DSTypeHzk.DS700;
                // DS710_11 and DS710_12 sit one level deeper, under DS710_01 rather than DS700.
                case DSTypeHzk.DS710_11:
                    return DSTypeHzk.DS710_01;
                case DSTypeHzk.DS710_12:
                    return DSTypeHzk.DS710_01;
                case DSTypeHzk.DS720: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS730: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS760: 
                    return DSTypeHzk.DS700; 
                case DSTypeHzk.DS760_01: 
                    return DSTypeHzk.DS760; 
                case DSTypeHzk.DS800: 
                    return DSTypeHzk.DS110; 
                case DSTypeHzk.DS810: 
                    return DSTypeHzk.DS800; 
                case DSTypeHzk.DS850: 
                    return DSTypeHzk.DS110; 
                case DSTypeHzk.DS860: 
                    return DSTypeHzk.DS850; 

            }
            // Also reached for enum values without a case, which then count as root-level types.
            return DSTypeHzk.DSNone;
        }

        /// <summary>
        /// Selects the first child of type type below the currently active parent and writes its
        /// Index_ into ActiveTGA. 0 is written when the parent has no such child.
        /// </summary>
        internal void SetFirstDS(DSTypeHzk type)
        {
            DSTypeHzk parent = GetParent(type);
            // Zieltabelle aufgrund der obigen Relation
            DataTable table = this.Db.dS_Main.SA010;
            // Default parent is the first SA010 row, so SA010 must hold at least one row.
            int ind = (int)this.Db.dS_Main.SA010.Rows[0]["Ind"];
            // Types whose numeric value is above DS010's are resolved through GetActiveDataRow; a
            // DS010 parent keeps the root table and its Ind.
            if ((int)parent > (int)DSTypeHzk.DS010)
            {
                // Der richtige Index für Parent bereits gesetzt, aktiv-Row von Parent bestimmen
                GetActiveDataRow(parent);
                // und eine Tabelle und eine Row auswählen
                table = this.activeDAs[parent].table;
                ind = (int)this.activeDAs[parent].row["Ind"];
            }
            // Relation zum Child bestimmen und die Child-Tabelle
            // holen
            string relstr = String.Format("SA{0}SA{1}", parent.ToString().Substring(2), type.ToString().Substring(2));
            table = table.ChildRelations[relstr].ChildTable;

            // String für Select bestimmen
            string filter = String.Format("Ind{0} = {1:d}", parent.ToString().Substring(2), ind);
            // und berechnen
            DataRow[] found = table.Select(filter);
            int index = 0;
            if (found.Length == 0)
            {
                activeDAs[type] = null;
            }
            else
            {
                // habe was gefunden: aktuellen definieren
                activeDAs[type] = new DataTableWithActiveRow(table, found[0]);
                // Position number of the chosen row, written into ActiveTGA below.
                index = (int)activeDAs[type].row["Index_"];
            }
            // Index des ActiveTGA setzen
            this.ActiveTGA.SetIndex(type, index);
        }

        /// <summary>
        ///  Setzt wird das letzte Datenbank-Object des gewünschten Typs in TGA bestimmt
        ///  Anmerkung: für alle Ahnen des DST-Objektes findet der letzte vorhandene Datensatz verwendung    
        /// </summary>
        /// <param name="type"></param>
        internal void SetLastDS(DSTypeHzk type)
        {
            // Mirrors SetFirstDS, choosing the last child row instead of the first.
            DSTypeHzk parent = GetParent(type);
            // Zieltabelle aufgrund der obigen Relation
            DataTable table = this.Db.dS_Main.SA010;
            int ind = (int)this.Db.dS_Main.SA010.Rows[0]["Ind"];
            if ((int)parent > (int)DSTypeHzk.DS010)
            {
                // Der richtige Index für Parent bereits gesetzt, aktiv-Row von Parent bestimmen
                GetActiveDataRow(parent);
                // und eine Tabelle und eine Row auswählen
                table = this.activeDAs[parent].table;
                ind = (int)this.activeDAs[parent].row["Ind"];
            }
            // Relation zum Child bestimmen und die Child-Tabelle
            // holen
            string relstr = String.Format("SA{0}SA{1}", parent.ToString().Substring(2), type.ToString().Substring(2));
            table = table.ChildRelations[relstr].ChildTable;

            // String für Select bestimmen
            string filter = String.Format("Ind{0} = {1:d}", parent.ToString().Substring(2), ind);
            // und berechnen
            DataRow[] found = table.Select(filter);
            int index = 0;
            if (found.Length == 0)
            {
                activeDAs[type] = null;
            }
            else
            {
                // habe was gefunden: aktuellen definieren
                activeDAs[type] = new DataTableWithActiveRow(table, found[found.Length - 1]);
                index = (int)activeDAs[type].row["Index_"];
            }
            // Index des ActiveTGA setzen
            this.ActiveTGA.SetIndex(type, index);
        }
        #endregion


        #region Spezielle Methoden

        /// <summary>
        /// Identity mapping: feldNr is used directly as the column ordinal for every type, and
        /// dsType is ignored.
        /// </summary>
        private int GetColumnIndex(int feldNr,DSTypeHzk dsType)
        {
            return feldNr;
        }
        #endregion
 
        /// <summary>
        /// Gibt die ith-Eigenschaft des DataRow als string zurück.
        /// </summary>
        internal string GetVDICWert(DataRow r, int feldNr, DSTypeHzk dsType)
        {

            // For DS710_05 and DS730 fields 0 to 3 are real columns, while higher fields come from
            // the semicolon list in column 4: with column 4 "a;b;c", feldNr 5 gives "b".
            if (dsType == DSTypeHzk.DS710_05 || dsType == DSTypeHzk.DS730)
            {
                if (feldNr < 4)
                    return (string)(r[GetColumnIndex(feldNr,dsType)]);
                else
                {
                    string nop = (string)(r[4]);
                    string[] nops = nop.Split(';');
                    return nops[feldNr - 4];
                }
            }
            else return r[GetColumnIndex(feldNr,dsType)].ToString();
        }

        /// <summary>
        /// Gibt die ith-Eigenschaft des DataRow als Double zurück.
        /// </summary>
        internal double GetVDIRWert(DataRow r, int feldNr,DSTypeHzk dsType)
        {
            // Double values are returned as they are, Int32 values are widened, and any other
            // content, DBNull included, gives 0.
            object val;
            val = r[GetColumnIndex(feldNr,dsType)];
            if (val is Double)
                return (Double)r[GetColumnIndex(feldNr,dsType)];
            else if (val is int)
                return (int)r[GetColumnIndex(feldNr, dsType)];
            else // Unbekannter Datentyp
                return 0;
        }

        /// <summary>
        /// Gibt die ith-Eigenschaft des DataRow als Integer zurück.
        /// </summary>
        internal int GetVDIIWert(DataRow r, int feldNr,DSTypeHzk dsType)
        {
            object val;
            string[] nops;
            // Fields 4 and up of DS710_05 and DS730 come from the semicolon list in column 4. An
            // empty item gives 0, and any other item goes to int.Parse, which throws on
            // non-numeric text.
            if (dsType == DSTypeHzk.DS710_05 || dsType == DSTypeHzk.DS730)
            {
                if (feldNr >= 4)
                {
                    string nop = (string)(r[4]);
                    nops = nop.Split(';');
                    if (nops[feldNr - 4] == "")
                        return 0;
                    return int.Parse(nops[feldNr - 4]);
                }
            }

            // Also reached for DS710_05 and DS730 when feldNr is below 4.
            val = r[GetColumnIndex(feldNr,dsType)];
            if (val is Int32)
                return (int)val;
            else if (val is Double)
                return (int) Math.Round( (Double) val);
            else // Unbekannter Datentyp
                return 0;
        }
 
       #region Hilfsdaten füllen und zurückgeben
 
        /// <summary>
        /// Gibt die Artikelnummern zurück.
        /// Daten kommen aus DA-810.
        /// nach VDI_3814 Blatt 6 Digitaler Datenaustausch Revision 09/2014
        /// Hauptmodul TGA-Auswertung VDI –Datenaustausch 
        /// Funktion TGA_810 (TGA-Nr.)
        /// </summary>
        public string[] GetArtikelNummern(string tga, NumberKind kind)
        {
            // Resolves the SA810 rows for a TGA string once, buffers them, and returns the
            // non-empty numbers of the requested kind. A failure returns { UnbekannteArtikelId,
            // message } instead of numbers.
            DS_Main.SA810Row[] r800s = null;
            if (!tga_r810s_Buffer.ContainsKey(tga) || tga_r810s_Buffer[tga] == null)
            {
                // ermitteln über User-Funktion
                DataRowView rv110 = this.GetDA110(tga);
                // Error returns before buffering leave nothing in the buffer, so the next call
                // with the same TGA tries again.
                if (rv110 == null)
                    return new string[] { UnbekannteArtikelId, String.Format(Localization.GeneralErrorArticleNumberGeneration, "DA-110 nicht bestimmt.") };
                DS_Main.SA110Row r110 = ((DS_Main.SA110Row)rv110.Row);
                // Same key format as in LoadFunctions; with no TGA_810 function compiled for this
                // 110 row, or before LoadComplete has run, the DA-800 path is used.
                string key = String.Format("{0:d};{1}", r110.Ind, "TGA_810");

                if (!this.Functions.ContainsKey(key))
                {
                    // ermitteln über 3814
                    DataRowView rv800 = GetDA800(tga);
                    if (rv800 == null)
                    {
                        return new string[] { UnbekannteArtikelId, String.Format(Localization.GeneralErrorArticleNumberGeneration, "DA-800 nicht bestimmt.") };
                    }
                    // r810s für alle r800 kopieren
                    r800s = ((DS_Main.SA800Row)rv800.Row).GetSA810Rows();
                }
                else
                {
                    try
                    {
                        // Any exception from the user function becomes an error result and is not
                        // rethrown.
                        r800s = FortranConnector.TGA_810(this, tga, this.Functions[key]);
                    }
                    catch (Exception ex)
                    {
                        return new string[] { UnbekannteArtikelId, String.Format(Localization.GeneralErrorArticleNumberGeneration, ex.Message) };
                    }
                }
                // The key may already exist with a null value, which is overwritten here; a null
                // result is stored too and will be computed again next time.
                if (tga_r810s_Buffer.ContainsKey(tga))
                {
                    tga_r810s_Buffer[tga] = r800s;
                }
                else
                {
                    tga_r810s_Buffer.Add(tga, r800s);
                }
            }
            else
            {
                r800s = tga_r810s_Buffer[tga];
            }
            // kein Null-Objekt
            if (r800s == null || r800s.Length == 0)
                return new string[] { UnbekannteArtikelId, String.Format(Localization.GeneralErrorArticleNumberGeneration, "DA-810 nicht bestimmt.") };

            // ein temporäres ArrayList alle Artikelnummern speichern
            List<string> numbers = new List<string>();
            foreach (var r800 in r800s)
            {
                // Empty strings are skipped. A kind without a case yields an empty array rather
                // than the error array.
                switch (kind)
                {
                    case NumberKind.Manufacturer:
                        if (r800.Hersteller_Bestellnummer != "")
                            numbers.Add(r800.Hersteller_Bestellnummer);
                        break;
                    case NumberKind.DataNorm:
                        if (r800.DATANORM_Nummer != "")
                            numbers.Add(r800.DATANORM_Nummer);
                        break;
                    case NumberKind.StLB:
                        if (r800.STLB_Nummer != "")
                            numbers.Add(r800.STLB_Nummer);
                        break;
                    case NumberKind.EAN:
                        if (r800.EAN_Nummer != "")
                            numbers.Add(r800.EAN_Nummer);
                        break;
                    default:
                        break;
                }
            }
            // Can be empty when every row has an empty number of the requested kind.
            string[] r = new string[numbers.Count];
            numbers.CopyTo(r);
            return r;
        }

        /// <summary>
        /// Puts ";" after each element, e.g. [A, B] gives "A;B;"; a null or empty list gives "".
        /// </summary>
        internal string CreateString(System.Collections.ArrayList List)
        {
            string s = "";
            if (List != null)
            {
                for (int i = 0; i < List.Count; i++)
                    s = s + List[i].ToString() + ";";
            }
            return s;
        }

        /// <summary>
        /// Collects the distinct, sorted Typ values of Abfrage_TD_01 for the given 110 row. A
        /// dimension of 0 means no restriction: BH = 200, BT = 0, BL = 500 give "Ind110 = 7 AND
        /// Bauhöhe = 200 AND Gesamtbaulänge = 500" when the row's Ind is 7.
        /// </summary>
        public System.Collections.ArrayList GetVDI_Types(DataRowView Rv110, int BH, int BT, int BL)
        {
            DS_Main.SA110Row Row110 = (DS_Main.SA110Row)Rv110.Row;
            string ValFilter = string.Format("Ind110 = {0:d}", Row110.Ind);
            if (BH != 0)
                ValFilter = ValFilter + string.Format(" AND Bauhöhe = {0:d}", BH);
            if (BT != 0)
                ValFilter = ValFilter + string.Format(" AND Bautiefe = {0:d}", BT);
            if (BL != 0)
                ValFilter = ValFilter + string.Format(" AND Gesamtbaulänge = {0:d}", BL);
            // The filter is set on the table's shared DefaultView and stays there after the call;
            // each of the four GetVDI_ list methods overwrites it.
            Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = ValFilter;
            System.Collections.ArrayList List = new System.Collections.ArrayList();
            for (int i = 0; i < Db.dS_Main.Abfrage_TD_01.DefaultView.Count; i++)
            {
                string value = ((DS_Main.Abfrage_TD_01Row)Db.dS_Main.Abfrage_TD_01.DefaultView[i].Row).Typ;
                // Contains keeps each value once; the check is linear, so the loop is quadratic in
                // the number of view rows.
                if (!List.Contains(value))
                    List.Add(value);
            }
            // Default ArrayList sort, so Typ strings come out in the default string order.
            List.Sort();
            return List;
        }

        public string GetVDI_Types_AsString(DataRowView Rv110, int BH, int BT, int BL)
        {
            // Delegates to GetVDI_Types and joins the values with CreateString.
            return CreateString(this.GetVDI_Types(Rv110, BH, BT, BL));
        }

        public System.Collections.ArrayList GetVDI_BHs(DataRowView Rv110, string Typ, int BT, int BL)
        {
            DS_Main.SA110Row Row110 = (DS_Main.SA110Row)Rv110.Row;
            string ValFilter = string.Format("Ind110 = {0:d}", Row110.Ind);
            // Single quotes inside Typ are doubled so that they stay part of the quoted filter
            // literal.
            if (!string.IsNullOrEmpty(Typ))
                ValFilter = ValFilter + string.Format(" AND Typ = '{0}'", Typ.Replace("'", "''"));
            if (BT != 0)
                ValFilter = ValFilter + string.Format(" AND Bautiefe = {0:d}", BT);
            if (BL != 0)
                ValFilter = ValFilter + string.Format(" AND Gesamtbaulänge = {0:d}", BL);
            Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = ValFilter;
            System.Collections.ArrayList List = new System.Collections.ArrayList();
            for (int i = 0; i < Db.dS_Main.Abfrage_TD_01.DefaultView.Count; i++)
            {
                // Values are stored as Double, so Sort orders them numerically: 100, 50, 200
                // become 50, 100, 200.
                Double value = ((DS_Main.Abfrage_TD_01Row)Db.dS_Main.Abfrage_TD_01.DefaultView[i].Row).Bauhöhe;
                if (!List.Contains(value))
                    List.Add(value);
            }
            List.Sort();
            return List;
        }

        public string GetVDI_BHs_AsString(DataRowView Rv110, string Typ, int BT, int BL)
        {
            // Delegates to GetVDI_BHs and joins the values with CreateString.
            return CreateString(this.GetVDI_BHs(Rv110, Typ, BT, BL));
        }

        /// <summary>
        /// Same pattern as GetVDI_BHs, collecting the distinct Bautiefe values and leaving out the
        /// Bautiefe condition.
        /// </summary>
        public System.Collections.ArrayList GetVDI_BTs(DataRowView Rv110, string Typ, int BH, int BL)
        {
            DS_Main.SA110Row Row110 = (DS_Main.SA110Row)Rv110.Row;
            string ValFilter = string.Format("Ind110 = {0:d}", Row110.Ind);
            if (!string.IsNullOrEmpty(Typ))
                ValFilter = ValFilter + string.Format(" AND Typ = '{0}'", Typ.Replace("'", "''"));
            if (BH != 0)
                ValFilter = ValFilter + string.Format(" AND Bauhöhe = {0:d}", BH);
            if (BL != 0)
                ValFilter = ValFilter + string.Format(" AND Gesamtbaulänge = {0:d}", BL);
            Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = ValFilter;
            System.Collections.ArrayList List = new System.Collections.ArrayList();
            for (int i = 0; i < Db.dS_Main.Abfrage_TD_01.DefaultView.Count; i++)
            {
                double value = ((DS_Main.Abfrage_TD_01Row)Db.dS_Main.Abfrage_TD_01.DefaultView[i].Row).Bautiefe;
                if (!List.Contains(value))
                    List.Add(value);
            }
            List.Sort();
            return List;
        }

        public string GetVDI_BTs_AsString(DataRowView Rv110, string Typ, int BH, int BL)
        {
            // Delegates to GetVDI_BTs and joins the values with CreateString.
            return CreateString(this.GetVDI_BTs(Rv110, Typ, BH, BL));
        }

        /// <summary>
        /// Same pattern, collecting the distinct Gesamtbaulänge values and leaving out the length
        /// condition.
        /// </summary>
        public System.Collections.ArrayList GetVDI_BLs(DataRowView Rv110, string Typ, int BH, int BT)
        {
            DS_Main.SA110Row Row110 = (DS_Main.SA110Row)Rv110.Row;
            string ValFilter = string.Format("Ind110 = {0:d}", Row110.Ind);
            if (!string.IsNullOrEmpty(Typ))
                ValFilter = ValFilter + string.Format(" AND Typ = '{0}'", Typ.Replace("'", "''"));
            if (BH != 0)
                ValFilter = ValFilter + string.Format(" AND Bauhöhe = {0:d}", BH);
            if (BT != 0)
                ValFilter = ValFilter + string.Format(" AND Bautiefe = {0:d}", BT);
            Db.dS_Main.Abfrage_TD_01.DefaultView.RowFilter = ValFilter;
            System.Collections.ArrayList List = new System.Collections.ArrayList();
            for (int i = 0; i < Db.dS_Main.Abfrage_TD_01.DefaultView.Count; i++)
            {
                double value = ((DS_Main.Abfrage_TD_01Row)Db.dS_Main.Abfrage_TD_01.DefaultView[i].Row).Gesamtbaulänge;
                if (!List.Contains(value))
                    List.Add(value);
            }
            List.Sort();
            return List;
        }

        public string GetVDI_BLs_AsString(DataRowView Rv110, string Typ, int BH, int BT)
        {
            // Delegates to GetVDI_BLs and joins the values with CreateString.
            return CreateString(this.GetVDI_BLs(Rv110, Typ, BH, BT));
        }
 
        #endregion
    }



    /// <summary>
    /// Bietet basic Funktionen für die Auswahl von Elementen im VDI-Übergabestring
    /// </summary>
    public class Choise
    {
        /// <summary>
        /// Index 0 means "not chosen": Get then writes nothing for this choice.
        /// </summary>
        public int Index;
        public int Index_01;

        /// <summary>
        /// Record number used as the key prefix, e.g. "200"; Set compares only its first character.
        /// </summary>
        protected string type = "";

        public Choise(string Type)
        {
            type = Type;
        }

        internal virtual string Get()
        {
            string rs = "";
            if (Index != 0)
            {
                // Example: type "200", Index 3 and Index_01 1 give "200=3;200_01=1".
                rs = String.Format("{0}={1:d};{0}_01={2:d}", type, Index, Index_01);
            }
            return rs;
        }

        internal virtual bool Set(string[] parts, ref int Pos)
        {
            // Both values are reset first, so a false return can leave the first pair set and the
            // second reset.
            Index = 0;
            Index_01 = 0;
            // Parts are read only when at least two remain from Pos; otherwise the method returns
            // true with both values 0 and Pos unchanged.
            if (Pos < (parts.Length - 1))
            {
                for (int i = 0; i <= 1; i++)
                {
                    string[] param = parts[Pos].Split('=');
                    string nr = param[0];
                    // A first character that differs from type's ends the parse with false; Pos
                    // has then advanced past any pair already read.
                    if (nr[0] != type[0])
                        return false;
                    // For a three-character name the rest is "" for the main index or "_01" for
                    // the sub-index; any other rest is ignored but still consumes a part. Example:
                    // parts "200=3", "200_01=1" at Pos 0 give Index 3, Index_01 1 and Pos 2.
                    nr = nr.Substring(3);
                    string num = param[1];
                    switch (nr)
                    {
                        case "":
                            Index = int.Parse(num);
                            break;
                        case "_01":
                            Index_01 = int.Parse(num);
                            break;
                    }
                    Pos = Pos + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies type and both indices into a new instance.
        /// </summary>
        internal Choise Clone()
        {
            return new Choise(type) { Index = Index, Index_01 = Index_01 };
        }

        internal IF_Zubehoer CreateZubh(VDI_DS vdi_ds)
        {
            // Only the seven types below have an accessory table; any other type throws an
            // internal error.
            IF_Zubehoer r = new IF_Zubehoer();
            DSTypeHzk dsType = DSTypeHzk.DSNone;
            DSTypeHzk pType = DSTypeHzk.DSNone;
            if (type == "160")
                dsType = DSTypeHzk.DS160_01;
            else if (type == "200")
                dsType = DSTypeHzk.DS200_01;
            else if (type == "300")
                dsType = DSTypeHzk.DS300_01;
            else if (type == "350")
                dsType = DSTypeHzk.DS350_01;
            else if (type == "400")
                dsType = DSTypeHzk.DS400_01;
            else if (type == "450")
                dsType = DSTypeHzk.DS450_01;
            else if (type == "760")
                dsType = DSTypeHzk.DS760_01;
            else
                throw new VDIException(Localization.InternalError);
            pType = vdi_ds.GetParent(dsType);
            // Writes this choice's indices into the shared ActiveTGA, so the parent record and its
            // _01 row become the active selection for later calls too.
            vdi_ds.ActiveTGA.SetIndex(pType, this.Index);
            vdi_ds.ActiveTGA.SetIndex(dsType, this.Index_01);
            // A null result means no accessory row exists at these indices, which gives null here
            // rather than an exception.
            DataRow found = vdi_ds.GetActiveDataRow(dsType);
            if (found == null)
                return null;
            // The accessory row points into SA900 by Index900, which is matched against SA900's
            // Index_; only the first hit is used.
            DataRow[] foundOwns = vdi_ds.Db.dS_Main.SA900.Select(String.Format("Index_ = {0:d}", (Int32)found["Index900"]));

            if (foundOwns.Length == 0)
                throw new VDIException(Localization.RecordNotFoundError);
            // The accessory is built from the SA900 row plus a reference holding the quantity
            // (Menge) and the assignment text (ZuordZub).
            r.Init((DS_Main.SA900Row)foundOwns[0],
                new Verweis((Double)found["Menge"], (string)found["ZuordZub"]));

            return r;
        }

    }

    /// <summary>
    /// Bietet Funktionen zur Behandlung von Design-Parametern mit Varianten an.
    /// </summary>
    public class VariantenChoise : Choise
    {
        /// <summary>
        /// Second choice for the variant record, parsed and written right after the main one.
        /// </summary>
        internal Choise Variante;
        public VariantenChoise(string type)
            : base(type)
        {
            // The variant type takes the first character, then '5', then the type from position 2
            // onward: "300" gives "350", "400" gives "450".
            string nt = String.Format("{0}5{1}", type.Substring(0,1),type.Substring(2));
            Variante = new Choise(nt);
        }

        internal override string Get()
        {
            // Appends the variant pairs when they are set, e.g. "300=2;300_01=0;350=1;350_01=0".
            string rs = base.Get();
            string vs = Variante.Get();
            if (vs != "")
            {
                rs = rs + ";" + vs;
            }
            return rs;
        }

        internal override bool Set(string[] parts, ref int Pos)
        {
            // The main pairs are read first and the variant pairs are read only after them, so a
            // true return consumes up to four parts.
            bool rs = base.Set(parts, ref Pos);
            if (rs)
                rs = Variante.Set(parts, ref Pos);
            return rs;
        }

        /// <summary>
        /// Hides the base Clone with new: through a Choise reference the base version runs and the
        /// copy has no Variante. This version copies Variante as well.
        /// </summary>
        internal new VariantenChoise Clone()
        {
            return new VariantenChoise(type) { Index = Index, Index_01 = Index_01, Variante = Variante.Clone() };
        }
    }

}
