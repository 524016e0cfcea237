/*
 * Connects an external Fortran interpreter to the VDI data set. TGA_810 parses a TGA string into
 * the shared vdi_ds, runs the interpreter program and turns its semicolon-separated result strings
 * into 810 rows. While the program runs, the interpreter raises events, and the handlers here
 * answer them from vdi_ds. They move to the first, last, previous or next record, or read
 * character, real or integer field values. All handlers read the static vdi_ds, so TGA_810 must
 * assign it before any run; the interpreter is a singleton whose events are wired once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Talrovel.FortranInterpreter;

namespace Talrovel.VDI_Blatt6
{
    static class FortranConnector
    {
        /// <summary>
        /// Data set the event handlers query; replaced on every TGA_810 call, so handlers always
        /// work on the data of the latest call.
        /// </summary>
        private static VDI_DS vdi_ds;
        /// <summary>
        /// Singleton interpreter; non-null means the handlers below are already subscribed.
        /// </summary>
        private static ETUInterpreter etuInterpreter;

        /// <summary>
        /// Subscribes the handlers only on the first call, so repeated TGA_810 calls never attach a
        /// handler twice to the singleton.
        /// </summary>
        private static void InitETUInterpreter()
        {
            if (etuInterpreter == null)
            {
                etuInterpreter = ETUInterpreter.GetInstance();
                etuInterpreter.Error += new ETUInterpreter.DebugEventHandler(VDIError);
                etuInterpreter.VDIIWert += new ETUInterpreter.VDIIWertEventHandler(VDIIWert);
                etuInterpreter.VDIRWert += new ETUInterpreter.VDIRWertEventHandler(VDIRWert);
                etuInterpreter.VDICWert += new ETUInterpreter.VDICWertEventHandler(VDICWert);
                etuInterpreter.VDIIndex += new ETUInterpreter.VDIIndexEventHandler(VDIIndex);
                etuInterpreter.VDIAktuell += new ETUInterpreter.VDIAktuellEventHandler(VDIAktuell);
                etuInterpreter.VDIFolge += new ETUInterpreter.VDISatzEventHandler(VDIFolge);
                etuInterpreter.VDIVorher += new ETUInterpreter.VDISatzEventHandler(VDIVorher);
                etuInterpreter.VDIErster += new ETUInterpreter.VDISatzEventHandler(VDIErster);
                etuInterpreter.VDILetzter += new ETUInterpreter.VDISatzEventHandler(VDILetzter);
            }
        }

        internal static DS_Main.SA810Row[] TGA_810(VDI_DS vdi_ds, string tga, FortranFunction function)
        {
            // Must come before any interpreter run, because the event handlers fired during the
            // run read this static field.
            FortranConnector.vdi_ds = vdi_ds;
            InitETUInterpreter();
            vdi_ds.ActiveTGA = new TGAParser(tga);
            vdi_ds.InitActiveDAs();
            DS_Main.SA810Row[] rows = null;

            InterpreterRun run = null;
            // A ProgrammID of -1 means the program is not yet loaded: a first run with the flag
            // false sets it up, and the ID it returns is kept on the function so later calls skip
            // this step.
            if (function.ProgrammID == -1)
            {
                run = function.GetTGA_810RunParameters(tga, false);
                // Any non-zero return here aborts with an exception, whereas a non-zero return
                // from the second run below just yields null.
                if (ETUInterpreter.fnETUInterpreter(run) != 0)
                {
                    throw new FortranParseException("Der Fortran-Interpreter konnte nicht initialisiert werden.");
                }
                function.ProgrammID = run.ProgrammID;
            }

            run = function.GetTGA_810RunParameters(tga, true);
            if (ETUInterpreter.fnETUInterpreter(run) == 0)
            {
                if (run.ReturnParamValues != null)
                {
                    // Anzahl der Ergebnismengen zählen
                    int cnt = 0;
                    // First pass only counts the non-null result slots so the array can be sized
                    // exactly; null slots are skipped in both passes, leaving no gaps.
                    for (int i = 0; i < run.ReturnParamValues[1].iCntvVar; i++)
                    {
                        if (((object[])run.ReturnParamValues[1].vars)[i] != null)
                        {
                            cnt++;
                        }
                    }
                    rows = new DS_Main.SA810Row[cnt];
                    int index = 0;
                    // Example: iCntvVar 3 with vars "a;b", null, "c;d" gives cnt 2, rows[0] built
                    // from {"a","b"} and rows[1] from {"c","d"}.
                    for (int i = 0; i < run.ReturnParamValues[1].iCntvVar; i++)
                    {
                        if (((object[])run.ReturnParamValues[1].vars)[i] != null)
                        {
                            string[] item = ((string)((object[])run.ReturnParamValues[1].vars)[i]).Split(new char[] { ';' });
                            rows[index] = vdi_ds.Db.CreateR810Row(item);         // db erweitern um 810-Saetze
                            index++;
                        }
                    }
                }
            }

            run = null;
            // Null when the run failed or returned no parameter values; an empty array when every
            // slot was null.
            return rows;
        }

        /// <summary>
        /// Positions on the first record of the type named by SNr11 and reports its index; the TGA
        /// state is restored afterwards, so the move only affects vdi_ds, not the active TGA.
        /// Result stays unchanged when SNr11 is empty.
        /// </summary>
        private static void VDIErster(object sender, ETUInterpreter.VDISatzEventArgs e)
        {
            TGAParser old = vdi_ds.ActiveTGA.Clone();
            try
            {
                vdi_ds.ActiveTGA.SetTGA(e.GetVDISaetze());
                if (!string.IsNullOrEmpty(e.SNr11))
                {
                    DSTypeHzk dsType = vdi_ds.ActiveTGA.GetDSTypeHzk(e.SNr11);
                    vdi_ds.SetFirstDS(dsType);
                    e.Result = vdi_ds.ActiveTGA.GetIndex(dsType);
                }
            }
            finally
            {
                vdi_ds.ActiveTGA = old;
            }
        }

        /// <summary>
        /// Mirror of VDIErster that positions on the last record of the type named by SNr11.
        /// </summary>
        private static void VDILetzter(object sender, ETUInterpreter.VDISatzEventArgs e)
        {
            TGAParser old = vdi_ds.ActiveTGA.Clone();
            try
            {
                vdi_ds.ActiveTGA.SetTGA(e.GetVDISaetze());
                if (!string.IsNullOrEmpty(e.SNr11))
                {
                    DSTypeHzk dsType = vdi_ds.ActiveTGA.GetDSTypeHzk(e.SNr11);
                    vdi_ds.SetLastDS(dsType);
                    e.Result = vdi_ds.ActiveTGA.GetIndex(dsType);
                }
            }
            finally
            {
                vdi_ds.ActiveTGA = old;
            }
        }

        /// <summary>
        /// Finds the previous sibling of the record named by the last entry in the chain: rows of
        /// the same table under the same parent Ind with a smaller Index_. Example: parent Ind 5
        /// and current index 3 filter to Index_ below 3 under parent 5, sorted ascending, so the
        /// last row (the greatest such Index_) is the result. Result stays 0 when there is no
        /// active row or no predecessor.
        /// </summary>
        private static void VDIVorher(object sender, ETUInterpreter.VDISatzEventArgs e)
        {
            TGAParser old = vdi_ds.ActiveTGA.Clone();
            try
            {
                e.Result = 0;
                List<VDISatz> vdiSaetze = e.GetVDISaetze();
                vdi_ds.ActiveTGA.SetTGA(vdiSaetze);
                DSTypeHzk lastDsType = vdi_ds.ActiveTGA.GetDSTypeHzk(vdiSaetze[vdiSaetze.Count - 1].Satzart);
                DataRow lastRow = vdi_ds.GetActiveDataRow(lastDsType);
                if (lastRow != null)
                {
                    int index = vdi_ds.ActiveTGA.GetIndex(lastDsType);
                    DataTable table = vdi_ds.activeDAs[lastDsType].table;
                    DSTypeHzk parentDSType = vdi_ds.GetParent(lastDsType);
                    int indParent = (int)vdi_ds.activeDAs[parentDSType].row["Ind"];
                    // The parent column is named "Ind" plus the parent type's enum name without
                    // its first two characters.
                    string filter = string.Format("Ind{0} = {1:d} AND Index_ < {2:d}", parentDSType.ToString().Substring(2), indParent, index);
                    DataRow[] rows = table.Select(filter, "Index_");
                    if (rows.Length > 0)
                    {
                        e.Result = (int)rows[rows.Length - 1]["Index_"];
                    }
                }
            }
            finally
            {
                vdi_ds.ActiveTGA = old;
            }
        }

        /// <summary>
        /// Same search as VDIVorher but for Index_ greater than the current one, taking the first
        /// (smallest) match; 0 means no following record.
        /// </summary>
        private static void VDIFolge(object sender, ETUInterpreter.VDISatzEventArgs e)
        {
            TGAParser old = vdi_ds.ActiveTGA.Clone();
            try
            {
                e.Result = 0;
                List<VDISatz> vdiSaetze = e.GetVDISaetze();
                vdi_ds.ActiveTGA.SetTGA(vdiSaetze);
                DSTypeHzk lastDsType = vdi_ds.ActiveTGA.GetDSTypeHzk(vdiSaetze[vdiSaetze.Count - 1].Satzart);
                DataRow lastRow = vdi_ds.GetActiveDataRow(lastDsType);
                if (lastRow != null)
                {
                    int index = vdi_ds.ActiveTGA.GetIndex(lastDsType);
                    DataTable table = vdi_ds.activeDAs[lastDsType].table;
                    DSTypeHzk parentDSType = vdi_ds.GetParent(lastDsType);
                    int indParent = (int)vdi_ds.activeDAs[parentDSType].row["Ind"];
                    string filter = string.Format("Ind{0} = {1:d} AND Index_ > {2:d}", parentDSType.ToString().Substring(2), indParent, index);
                    DataRow[] rows = table.Select(filter, "Index_");
                    if (rows.Length > 0)
                    {
                        e.Result = (int)rows[0]["Index_"];
                    }
                }
            }
            finally
            {
                vdi_ds.ActiveTGA = old;
            }
        }

        /// <summary>
        /// Moves the named type's index to e.Index and reports whether a data row exists there;
        /// unlike the navigation handlers, the new index stays in the active TGA.
        /// </summary>
        private static void VDIAktuell(object sender, ETUInterpreter.VDIAktuellEventArgs e)
        {
            DSTypeHzk dsType = vdi_ds.ActiveTGA.GetDSTypeHzk(e.PSname);
            vdi_ds.ActiveTGA.SetIndex(dsType, e.Index);
            DataRow aktuell = vdi_ds.GetActiveDataRow(dsType);
            e.Result = aktuell != null;
        }

        private static void VDIIndex(object sender, ETUInterpreter.VDIIndexEventArgs e)
        {
            DSTypeHzk dsType = vdi_ds.ActiveTGA.GetDSTypeHzk(e.PSname);
            e.Result = vdi_ds.ActiveTGA.GetIndex(dsType);
        }

        /// <summary>
        /// The active TGA is set to the passed record chain and left so; the value is read from the
        /// active row of the chain's last record type, a row that may be null, using field number
        /// FNr.
        /// </summary>
        private static void VDICWert(object sender, ETUInterpreter.VDICEventArgs e)
        {
            List<VDISatz> vdiSaetze = e.GetVDISaetze();
            vdi_ds.ActiveTGA.SetTGA(vdiSaetze);
            DSTypeHzk lastDsType = vdi_ds.ActiveTGA.GetDSTypeHzk(vdiSaetze[vdiSaetze.Count - 1].Satzart);
            DataRow lastRow = vdi_ds.GetActiveDataRow(lastDsType);

            e.Result = vdi_ds.GetVDICWert(lastRow, e.FNr, lastDsType);
        }

        /// <summary>
        /// Same lookup as VDICWert, returning a real value.
        /// </summary>
        private static void VDIRWert(object sender, ETUInterpreter.VDIREventArgs e)
        {
            List<VDISatz> vdiSaetze = e.GetVDISaetze();
            vdi_ds.ActiveTGA.SetTGA(vdiSaetze);
            DSTypeHzk lastDsType = vdi_ds.ActiveTGA.GetDSTypeHzk(vdiSaetze[vdiSaetze.Count - 1].Satzart);
            DataRow lastRow = vdi_ds.GetActiveDataRow(lastDsType);

            e.Result = vdi_ds.GetVDIRWert(lastRow, e.FNr, lastDsType);
        }

        /// <summary>
        /// Same lookup as VDICWert, returning an integer value.
        /// </summary>
        private static void VDIIWert(object sender, ETUInterpreter.VDIIEventArgs e)
        {
            List<VDISatz> vdiSaetze = e.GetVDISaetze();
            vdi_ds.ActiveTGA.SetTGA(vdiSaetze);
            DSTypeHzk lastDsType = vdi_ds.ActiveTGA.GetDSTypeHzk(vdiSaetze[vdiSaetze.Count - 1].Satzart);
            DataRow lastRow = vdi_ds.GetActiveDataRow(lastDsType);

            e.Result = vdi_ds.GetVDIIWert(lastRow, e.FNr, lastDsType);
        }

        private static void VDIError(object sender, ETUInterpreter.DebugEventArgs e)
        {

        }
    }
}
