/*
 * Imports a semicolon-separated record file into a new copy of a template Access database. Init
 * copies the template, opens an OLE DB connection on the copy and passes it to Connect. Import
 * then reads the file line by line and turns each line into a row of the typed tables in dS_Main,
 * choosing the table by the line's first field. Child rows are linked to the parent row read most
 * recently through that parent's generated Ind key, kept in a local variable, so the order of
 * lines in the file decides the relations. Update afterwards writes the tables through the da
 * adapters in a fixed parent-first order. Set_Herst_Revdatum is a separate pre-scan that reads
 * only the first 010 record.
 */
using Talrovel.VDI_Blatt6.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Talrovel.VDI_Blatt6
{
   /// <summary>
   /// Class for import Database
   /// </summary>
   public class ImportDataBase : Database
   {
      /// <summary>
      /// Opened in Init and kept open until Close; Import runs its MAX(Ind) queries directly on it,
      /// so Init has to run before Import.
      /// </summary>
      private OleDbConnection oleDbCon;   // Access object to database
      /// <summary>
      /// Path of the record file that Import reads; it is set by Init, not passed to Import.
      /// </summary>
      private string importFile;   // File to import
      /// <summary>
      /// Path the template database is copied to and opened from; exposed read-only through
      /// Filename_mdb.
      /// </summary>
      private string filename_mdb;  // Source database
      /// <summary>
      /// Set from the argument of each Import call.
      /// </summary>
      private Manufacturers manufacturers;
      /// <summary>
      /// Manufacturer name from field 3 of the first 010 record, filled only by Set_Herst_Revdatum
      /// and reset to empty at the start of each call.
      /// </summary>
      public string Hersteller = "";
      /// <summary>
      /// Field 4 of the same 010 record, kept and reset together with Hersteller.
      /// </summary>
      public string RevDate = "";

      /// <summary>
      /// Initialize import
      /// </summary>
      /// <param name="importfile">File to import</param>
      /// <param name="filename_mdb">Source database</param>
      public void Init(string importfile, string filename_mdb)
      {
         // The copy target is stored first; File.Copy without the overwrite flag throws if this
         // file already exists, so each import needs a path that is not yet taken, and a failed
         // copy leaves the connection unopened.
         this.filename_mdb = filename_mdb;

         //preparing database
         File.Copy(Path.GetDirectoryName(Application.ExecutablePath) + @"\records\VDI_Blatt6.mdb", filename_mdb);

         oleDbCon = new OleDbConnection();
         oleDbCon.ConnectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Persist Security Info=True", filename_mdb);
         // The connection stays open after Init returns, because Import executes its scalar
         // queries on it later.
         oleDbCon.Open();
         Connect(oleDbCon);

         // Set last, so an Init that throws during the copy or the open leaves importFile unset.
         importFile = importfile;
      }
      /// <summary>
      /// oleDbCon is only assigned in Init, so calling Close without a prior Init throws a
      /// NullReferenceException.
      /// </summary>
      public void Close() => oleDbCon.Close();
      public string Filename_mdb { get => filename_mdb; }

      /// <summary>
      /// Writes the rows collected by Import back to the database, one adapter per table, reporting
      /// fixed progress values and checking for cancellation between groups. The order follows the
      /// Ind references set in Import: SA010 before SA100, SA100 before SA110, SA110 before its 160
      /// to 900 tables, SA700 before its 7xx tables, SA800 before SA810 and SA850 before SA860. On
      /// cancellation cancel is set to true and the method returns with the earlier tables already
      /// written and the later ones not written.
      /// </summary>
      public void Update(BackgroundWorker worker, ref bool cancel)
      {
         worker.ReportProgress(0);

         // Manufacturer rows are written first because every SA100 row refers to one through
         // Ind010.
         da010.Update(dS_Main, "SA010");
         worker.ReportProgress(5);
         if (worker.CancellationPending) { cancel = true; return; }

         da100.Update(dS_Main, "SA100");
         worker.ReportProgress(10);
         if (worker.CancellationPending) { cancel = true; return; }

         da110.Update(dS_Main, "SA110");
         worker.ReportProgress(15);
         if (worker.CancellationPending) { cancel = true; return; }

         // Four tables are written in one step with no cancellation check between them, so a
         // cancel request is only seen after all four.
         da160.Update(dS_Main, "SA160");
         da160_01.Update(dS_Main, "SA160_01");
         da200.Update(dS_Main, "SA200");
         da200_01.Update(dS_Main, "SA200_01");
         worker.ReportProgress(20);
         if (worker.CancellationPending) { cancel = true; return; }

         da300.Update(dS_Main, "SA300");
         da300_01.Update(dS_Main, "SA300_01");
         da350.Update(dS_Main, "SA350");
         da350_01.Update(dS_Main, "SA350_01");
         worker.ReportProgress(25);
         if (worker.CancellationPending) { cancel = true; return; }

         da400.Update(dS_Main, "SA400");
         da400_01.Update(dS_Main, "SA400_01");
         worker.ReportProgress(30);
         if (worker.CancellationPending) { cancel = true; return; }

         da450.Update(dS_Main, "SA450");
         da450_01.Update(dS_Main, "SA450_01");
         worker.ReportProgress(35);
         if (worker.CancellationPending) { cancel = true; return; }

         da500.Update(dS_Main, "SA500");
         worker.ReportProgress(40);
         if (worker.CancellationPending) { cancel = true; return; }

         da600.Update(dS_Main, "SA600");
         da610.Update(dS_Main, "SA610");
         worker.ReportProgress(42);
         if (worker.CancellationPending) { cancel = true; return; }

         // SA700 is written before SA730 and before all SA710 and SA760 tables, which carry Ind700
         // references to it.
         da700.Update(dS_Main, "SA700");
         da730.Update(dS_Main, "SA730");
         worker.ReportProgress(45);
         if (worker.CancellationPending) { cancel = true; return; }

         da710_01.Update(dS_Main, "SA710_01");
         da710_11.Update(dS_Main, "SA710_11");
         da710_12.Update(dS_Main, "SA710_12");
         worker.ReportProgress(50);
         if (worker.CancellationPending) { cancel = true; return; }

         da710_02.Update(dS_Main, "SA710_02");
         worker.ReportProgress(55);
         if (worker.CancellationPending) { cancel = true; return; }

         da710_03.Update(dS_Main, "SA710_03");
         worker.ReportProgress(60);
         if (worker.CancellationPending) { cancel = true; return; }

         // SA710_04, SA710_05 and the two SA760 tables form one step with no check after SA710_05;
         // the next report is 65.
         da710_04.Update(dS_Main, "SA710_04");
         da710_05.Update(dS_Main, "SA710_05");

         da760.Update(dS_Main, "SA760");
         da760_01.Update(dS_Main, "SA760_01");
         worker.ReportProgress(65);
         if (worker.CancellationPending) { cancel = true; return; }

         da800.Update(dS_Main, "SA800");
         worker.ReportProgress(70);
         if (worker.CancellationPending) { cancel = true; return; }

         // The reported value jumps from 70 to 90 here, with no other tables in between.
         da810.Update(dS_Main, "SA810");
         worker.ReportProgress(90);
         if (worker.CancellationPending) { cancel = true; return; }

         da850.Update(dS_Main, "SA850");
         worker.ReportProgress(95);
         if (worker.CancellationPending) { cancel = true; return; }

         // SA900 is written last; its rows refer to SA010 through Ind010, which was written in the
         // first step.
         da860.Update(dS_Main, "SA860");
         da900.Update(dS_Main, "SA900");
         worker.ReportProgress(100);
         // This check runs after all tables are written, so at this point it only sets cancel and
         // nothing remains to be skipped.
         if (worker.CancellationPending) { cancel = true; return; }
      }

      /// <summary>
      /// Scans the file for the first 010 record and copies its fields 3 and 4 into Hersteller and
      /// RevDate. Returns true only if such a record was found; an empty file or a file without a
      /// 010 record returns false with both fields empty. Any exception while opening or reading,
      /// such as a missing file, is caught and reported as false.
      /// </summary>
      public bool Set_Herst_Revdatum(string FileName)
      {
         bool ret = false;
         Hersteller = "";
         RevDate = "";
         // Code page 28591 (ISO-8859-1), the same encoding Import uses, so the name and date read
         // here are decoded as Import will store them.
         Encoding encode = Encoding.GetEncoding(28591);
         string line;
         try
         {
            using (StreamReader file = new StreamReader(FileName, encode))
            {
               while ((line = file.ReadLine()) != null)
               {
                  // A plain split: apostrophe-quoted semicolons are not honoured here, and Import
                  // splits 010 lines the same way.
                  string[] values = line.Split(";".ToCharArray());
                  if (getval(values, 0) == "010")
                  {
                     Hersteller = getval(values, 3);
                     RevDate = getval(values, 4);
                     ret = true;
                     // Only the first 010 record counts; later manufacturer records in the same
                     // file are never read.
                     break;
                  }
               }
            }
         }
         catch (Exception)
         {
            // Hersteller and RevDate keep whatever was set before the exception, which is the
            // empty string unless a 010 record had already been read.
            ret = false;
         }
         return ret;
      }

      /// <summary>
      /// True for any apostrophe anywhere in the raw line, which sends the line through
      /// SetValuesWithHochkommaText instead of the plain split.
      /// </summary>
      private bool HasHochkommaText(string line)
      {
         return line.Contains("\'");
      }

      private void SetValuesWithHochkommaText(string line, out string[] values)
      {
         var hochkomma = '\'';
         var  valuesNew = new List<string>();
         char[] TextArr = line.ToCharArray();
         // Toggled by each apostrophe, so quotes pair up in order; there is no escape for an
         // apostrophe inside quoted text.
         bool insideHochkomma = false;
         // Despite its name this accumulates the whole current field, both unquoted characters and
         // completed quoted segments.
         string prev_char = "";
         string buffer = "";
         for (int x = 0; x < TextArr.Length; x++)
         {
            char C = TextArr[x];
            if (C == hochkomma)
            {
               if (insideHochkomma == true)
               {
                  // Closing apostrophe: the backslash-semicolon escape is undone only within the
                  // quoted segment, and the segment, apostrophes included, is appended to the
                  // current field.
                  buffer = buffer.Replace("\\;", ";") + C.ToString();
                  prev_char += buffer;
                  insideHochkomma = false;
                  buffer = "";
               }
               else
               {
                  // Opening apostrophe: quoted characters are collected in buffer until the
                  // closing one.
                  insideHochkomma = true;
                  buffer += C.ToString();
               }
            }
            else if (insideHochkomma)
            {
               // Every character inside quotes is kept as it is, including a semicolon, which
               // therefore does not end the field.
               buffer += C.ToString();
            }
            else
            {
               if (C == ';')
               {
                  // An unquoted semicolon ends the field; an empty field between two semicolons is
                  // added as an empty string.
                  valuesNew.Add(prev_char);
                  prev_char = "";
               }
               else
               {
                  prev_char = prev_char + C;
               }
            }
         }
         // The output array is rebuilt from the list, so its length equals the number of completed
         // fields.
         values = new string[valuesNew.Count];
         valuesNew.CopyTo(values);
      }

      /// <summary>
      /// Import a file
      /// </summary>
      /// <param name="worker">Background woker for import</param>
      /// <param name="manufacturers">Database of manufacturers</param>
      /// <param name="cancel">Results in true if import was aborted by user</param>
      /// <returns>Result of import</returns>
      public ImportResult Import(BackgroundWorker worker, Manufacturers manufacturers, ref bool cancel)
      {
         // Each of these locals holds the generated Ind of the latest row of one parent table and
         // is copied into the child rows that follow, for example brandIndex into SA100 and SA900,
         // zubIndex110 into SA110 and brandProductIndex into all tables hanging off SA110. All
         // start at -1, so a child line that appears before any parent line gets -1 as its
         // reference.
         int brandIndex = -1;
         int brandProductIndex = -1;
         int zubIndex110 = -1;
         int zul200 = -1;
         int zul300 = -1;
         int Zul350 = -1;
         int zul400 = -1;
         int zul450 = -1;
         int zul600 = -1;
         int var160 = -1;
         int L700 = -1;
         int L800 = -1;
         int zul760 = -1;
         int L850 = -1;
         int ind850 = -1;


         // Code page 28591 (ISO-8859-1), the same one Set_Herst_Revdatum uses.
         Encoding encode = Encoding.GetEncoding(28591);

         // continue auto increment keys after the rows already in the database
         OleDbCommand cmdOleDb = new OleDbCommand("", oleDbCon);
         // One command object is reused for all the MAX(Ind) queries below by changing only its
         // text.
         object obj;

         // Each table's Ind column is seeded from the largest Ind already stored, so keys
         // generated in memory for new rows continue from the stored values instead of restarting
         // at the schema's default seed.
         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA010";
         obj = cmdOleDb.ExecuteScalar();
         // MAX over an empty table returns DBNull, in which case the seed is left unchanged; the
         // int cast requires the stored Ind to be a 32-bit integer and throws otherwise, outside
         // the try block below.
         if (!(obj is DBNull)) dS_Main.SA010.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA100";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA100.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA110";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA110.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA160";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA160.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA160_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA160_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA200";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA200.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA200_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA200_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA300";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA300.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA300_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA300_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA350";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA350.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA350_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA350_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA400";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA400.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA400_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA400_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA450";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA450.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA450_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA450_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA500";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA500.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA600";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA600.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA610";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA610.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA730";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA730.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA700";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA700.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_11";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_11.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_12";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_12.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_02";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_02.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_03";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_03.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_04";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_04.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA710_05";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA710_05.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA760";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA760.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA760_01";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA760_01.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA800";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA800.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA810";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA810.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA850";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA850.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA860";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA860.Columns["Ind"].AutoIncrementSeed = (int)obj;

         cmdOleDb.CommandText = "SELECT MAX(Ind) FROM SA900";
         obj = cmdOleDb.ExecuteScalar();
         if (!(obj is DBNull)) dS_Main.SA900.Columns["Ind"].AutoIncrementSeed = (int)obj;

         // Import keeps only the reference; new products are added to the manufacturer objects it
         // holds, not to a copy.
         this.manufacturers = manufacturers;
         Manufacturer manufacturer = null;
         // Holds field 2 (Ausgabedatum) of the latest 010 record and is read only by the 710.12
         // branch to choose a field layout; it stays null until a 010 record has been read.
         string Revisionsdatum = null;

         // read file
         string line;
         string[] values;
         try
         {
            using (StreamReader file = new StreamReader(importFile, encode))
            {
               while ((line = file.ReadLine()) != null)
               {
                  // Progress is the stream position as a percentage of the file length, computed
                  // in long so that 100 times the position cannot overflow an int; for example
                  // 524288 of 2097152 bytes reports 25. StreamReader reads ahead in blocks, so the
                  // value advances in steps rather than per line.
                  worker.ReportProgress((int)((long)100 * file.BaseStream.Position / file.BaseStream.Length));

                  // check abort
                  if (worker.CancellationPending)
                  {
                     cancel = true;
                     // The reader is disposed by the using block; rows already added stay in
                     // dS_Main and nothing is written, since writing happens only in Update.
                     return new ImportResult(false, Localization.ImportDurchAnwenderAbgebrochen);
                  }

                  // get values
                  values = line.Split(";".ToCharArray());

                  // manufacturer
                  if (getval(values, 0) == "010")
                  {
                     // new brand
                     if (0 < dS_Main.SA010.Select(string.Format("Herstellername = '{0}' AND Revisionsdatum = '{1}'", getval(values, 3).Replace("'", "''"), getval(values, 4).Replace("'", "''"))).Count())
                     {
                        // The check runs against the rows held in dS_Main, including those added
                        // earlier in this import, and matches name and revision date exactly;
                        // apostrophes are doubled so they cannot end the string literal in the
                        // filter.
                        string errString = string.Format(
                            Localization.ImportVDI_HstDoppeltErr1,
                            getval(values, 3), getval(values, 4));
                        // The message box is shown from within Import, so it appears on whatever
                        // thread runs the worker.
                        MessageBox.Show(
                       errString,
                          Localization.ImportVDI_HstDoppeltErr2,
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Hand);

                        // Rows added before the duplicate stay in dS_Main; only the returned
                        // result tells the caller to stop.
                        return new ImportResult(false, errString);
                     }

                     DS_Main.SA010Row r010 = dS_Main.SA010.NewSA010Row();
                     r010.BlattNr = getint(values, 1);
                     // Only sheet number 6 is accepted; the ArgumentException is caught by the
                     // outer catch and turned into a failed ImportResult carrying its message.
                     if (r010.BlattNr != 6)
                        throw new ArgumentException(string.Format(Localization.DatensatzKannNichtImportiertWerdenZurZeitNurBlatt6, r010.BlattNr));
                     r010.Ausgabedatum = getval(values, 2);
                     r010.Herstellername = getval(values, 3);
                     r010.Revisionsdatum = getval(values, 4);
                     r010.WebAdresse = getval(values, 5);
                     r010.Kommentar = getval(values, 6);
                     // The manufacturer looked up here is used by the following 110 lines to find
                     // or create products; a 110 line before any 010 line finds it null and
                     // throws, which ends up as a failed import.
                     manufacturer = manufacturers.Get(r010.Herstellername);
                     r010.Kuerzel = manufacturer.Kuerzel;
                     // Ausgabedatum, field 2, is stored here, not Revisionsdatum, field 4; only
                     // the 710.12 branch reads this local.
                     Revisionsdatum = r010.Ausgabedatum;

                     dS_Main.SA010.Rows.Add(r010);

                     // Ind is read after Rows.Add, once the row holds its auto-increment key, and
                     // becomes the parent key for the following 100 and 900 lines.
                     brandIndex = r010.Ind;
                  }

                  else if (getval(values, 0) == "100")
                  {
                     DS_Main.SA100Row r100 = dS_Main.SA100.NewSA100Row();
                     r100.Index_ = getint(values, 1);
                     r100.Sort = getint(values, 2);
                     r100.Produktbezeichnung = getval(values, 3);
                     r100.Warenhauptgruppe = getval(values, 4);
                     r100.Produktklassifikation = getval(values, 5);
                     r100.Erstellungsdatum = getval(values, 6);
                     r100.Kommentar = getval(values, 7);
                     // Attached to the latest 010 record, or -1 if none came before.
                     r100.Ind010 = brandIndex;
                     dS_Main.SA100.Rows.Add(r100);

                     // Parent key for the following 110 lines.
                     zubIndex110 = r100.Ind;
                  }

                  // Produkte
                  else if (getval(values, 0) == "110")
                  {
                     DS_Main.SA110Row r110 = dS_Main.SA110.NewSA110Row();
                     r110.Index_ = getint(values, 1);
                     r110.Sort = getint(values, 2);
                     r110.Produktbezeichnung = getval(values, 3);
                     r110.Warenhauptgruppe = getval(values, 4);
                     r110.Produktklassifikation = getval(values, 5);
                     r110.Erstellungsdatum = getval(values, 6);
                     r110.Kommentar = getval(values, 7);

                     // automatic renew unknown products
                     Product p = manufacturer.GetByName(r110.Produktbezeichnung);

                     // A product name not yet known to the manufacturer is added to its list with
                     // type NotDefined, so later lookups within the same import find it.
                     if (p is null)
                     {
                        p = new Product();
                        p.Name = r110.Produktbezeichnung;
                        p.Talrovelhzktype = TalrovelHzkType.NotDefined;
                        manufacturer.Products.Add(p);
                     }

                     // Parsing the enum's own name gives back the same member, so this stores the
                     // integer value of the product's type.
                     r110.Typ = (int)System.Enum.Parse(typeof(TalrovelHzkType),  p.Talrovelhzktype.ToString());

                     // Attached to the latest 100 record.
                     r110.Ind100 = zubIndex110;
                     dS_Main.SA110.Rows.Add(r110);

                     // Parent key for every 160, 200, 300, 400, 500, 600, 700, 800 and 850 line
                     // that follows, until the next 110 line.
                     brandProductIndex = r110.Ind;
                  }

                  else if (getval(values, 0) == "160")
                  {
                     DS_Main.SA160Row r160 = dS_Main.SA160.NewSA160Row();
                     r160.Index_ = getint(values, 1);
                     r160.Zubehörbezeichnung = getval(values, 2);
                     r160.Ind110 = brandProductIndex;
                     r160.BLVerweise = false;
                     dS_Main.SA160.Rows.Add(r160);

                     // Despite its name this holds the SA160 key, used by the following 160.01
                     // lines.
                     zul200 = r160.Ind;
                  }
                  else if (getval(values, 0) == "160.01")
                  {
                     DS_Main.SA160_01Row r160_01 = dS_Main.SA160_01.NewSA160_01Row();
                     r160_01.Index_ = getint(values, 1);
                     r160_01.Index900 = getint(values, 2);
                     r160_01.Menge = getdouble(values, 3);
                     r160_01.FestOpt = getval(values, 4).ToUpper();
                     r160_01.ZuordZub = getval(values, 5).ToUpper();
                     // The 160.01, 200.01, 300.01, 350.01, 400.01, 450.01 and 760.01 branches
                     // share one layout: index, a reference to an accessory record by its 900
                     // index, a quantity and two upper-cased flags.
                     r160_01.Ind160 = zul200;
                     dS_Main.SA160_01.Rows.Add(r160_01);
                  }

                  else if (getval(values, 0) == "200")
                  {
                     DS_Main.SA200Row r200 = dS_Main.SA200.NewSA200Row();
                     r200.Index_ = getint(values, 1);
                     // The three-argument getval overload is used for the Variante and
                     // VariantenArt fields of 200, 300, 350, 400, 450 and 500 lines.
                     r200.Variante = getval(values, 2, 200);
                     r200.Ind110 = brandProductIndex;
                     dS_Main.SA200.Rows.Add(r200);

                     // Parent key for the following 200.01 lines.
                     zul300 = r200.Ind;
                  }
                  else if (getval(values, 0) == "200.01")
                  {
                     DS_Main.SA200_01Row r200_01 = dS_Main.SA200_01.NewSA200_01Row();
                     r200_01.Index_ = getint(values, 1);
                     r200_01.Index900 = getint(values, 2);
                     r200_01.Menge = getdouble(values, 3);
                     r200_01.FestOpt = getval(values, 4).ToUpper();
                     r200_01.ZuordZub = getval(values, 5).ToUpper();
                     r200_01.Ind200 = zul300;
                     dS_Main.SA200_01.Rows.Add(r200_01);
                  }

                  else if (getval(values, 0) == "300")
                  {
                     DS_Main.SA300Row r300 = dS_Main.SA300.NewSA300Row();
                     r300.Index_ = getint(values, 1);
                     r300.Variante = getval(values, 2, 200);
                     r300.Ind110 = brandProductIndex;
                     dS_Main.SA300.Rows.Add(r300);

                     // Despite its name this holds the SA300 key, shared by the 300.01 and the 350
                     // lines that follow.
                     var160 = r300.Ind;
                  }
                  else if (getval(values, 0) == "300.01")
                  {
                     DS_Main.SA300_01Row r300_01 = dS_Main.SA300_01.NewSA300_01Row();
                     r300_01.Index_ = getint(values, 1);
                     r300_01.Index900 = getint(values, 2);
                     r300_01.Menge = getdouble(values, 3);
                     r300_01.FestOpt = getval(values, 4).ToUpper();
                     r300_01.ZuordZub = getval(values, 5).ToUpper();
                     r300_01.Ind300 = var160;
                     dS_Main.SA300_01.Rows.Add(r300_01);
                  }

                  else if (getval(values, 0) == "350")
                  {
                     DS_Main.SA350Row r350 = dS_Main.SA350.NewSA350Row();
                     r350.Index_ = getint(values, 1);
                     r350.VariantenArt = getval(values, 2, 200);
                     // A 350 row hangs off the latest 300 row, not off the product, so the file
                     // must list 350 lines after their 300 line.
                     r350.Ind300 = var160;
                     dS_Main.SA350.Rows.Add(r350);

                     // Parent key for the following 350.01 lines.
                     Zul350 = r350.Ind;
                  }
                  else if (getval(values, 0) == "350.01")
                  {
                     DS_Main.SA350_01Row r350_01 = dS_Main.SA350_01.NewSA350_01Row();
                     r350_01.Index_ = getint(values, 1);
                     r350_01.Index900 = getint(values, 2);
                     r350_01.Menge = getdouble(values, 3);
                     r350_01.FestOpt = getval(values, 4).ToUpper();
                     r350_01.ZuordZub = getval(values, 5).ToUpper();
                     r350_01.Ind350 = Zul350;
                     dS_Main.SA350_01.Rows.Add(r350_01);
                  }

                  else if (getval(values, 0) == "400")
                  {
                     DS_Main.SA400Row r400 = dS_Main.SA400.NewSA400Row();
                     r400.Index_ = getint(values, 1);
                     r400.Variante = getval(values, 2, 200);
                     r400.Ind110 = brandProductIndex;
                     dS_Main.SA400.Rows.Add(r400);

                     // Shared by the 400.01 lines and the 450 lines, which hang off the latest 400
                     // row.
                     zul400 = r400.Ind;
                  }
                  else if (getval(values, 0) == "400.01")
                  {
                     DS_Main.SA400_01Row r400_01 = dS_Main.SA400_01.NewSA400_01Row();
                     r400_01.Index_ = getint(values, 1);
                     r400_01.Index900 = getint(values, 2);
                     r400_01.Menge = getdouble(values, 3);
                     r400_01.FestOpt = getval(values, 4).ToUpper();
                     r400_01.ZuordZub = getval(values, 5).ToUpper();
                     r400_01.Ind400 = zul400;
                     dS_Main.SA400_01.Rows.Add(r400_01);
                  }

                  else if (getval(values, 0) == "450")
                  {
                     DS_Main.SA450Row r450 = dS_Main.SA450.NewSA450Row();
                     r450.Index_ = getint(values, 1);
                     r450.VariantenArt = getval(values, 2, 200);
                     r450.Ind400 = zul400;
                     dS_Main.SA450.Rows.Add(r450);

                     // Parent key for the following 450.01 lines.
                     zul450 = r450.Ind;
                  }
                  else if (getval(values, 0) == "450.01")
                  {
                     DS_Main.SA450_01Row r450_01 = dS_Main.SA450_01.NewSA450_01Row();
                     r450_01.Index_ = getint(values, 1);
                     r450_01.Index900 = getint(values, 2);
                     r450_01.Menge = getdouble(values, 3);
                     r450_01.FestOpt = getval(values, 4).ToUpper();
                     r450_01.ZuordZub = getval(values, 5).ToUpper();
                     r450_01.Ind450 = zul450;
                     dS_Main.SA450_01.Rows.Add(r450_01);
                  }

                  else if (getval(values, 0) == "500")
                  {
                     DS_Main.SA500Row r500 = dS_Main.SA500.NewSA500Row();
                     r500.Index_ = getint(values, 1);
                     r500.Variante = getval(values, 2, 200);
                     r500.Ind110 = brandProductIndex;
                     // No key is kept for 500 rows because no record type refers to them.
                     dS_Main.SA500.Rows.Add(r500);
                  }
                  // Textliche Angaben
                  else if (getval(values, 0) == "600")
                  {
                     DS_Main.SA600Row r600 = dS_Main.SA600.NewSA600Row();
                     r600.Index_ = getint(values, 1);
                     r600.Deklarationen = getval(values, 2);
                     r600.Kommentar = getval(values, 3);
                     r600.Ind110 = brandProductIndex;
                     dS_Main.SA600.Rows.Add(r600);

                     // Parent key for the following 610 lines.
                     zul600 = r600.Ind;
                  }
                  else if (getval(values, 0) == "610")
                  {
                     // When the line contains an apostrophe it is split again with the quote-aware
                     // splitter, replacing values before any field is read, so a quoted text
                     // containing semicolons stays in one field; the apostrophes remain part of
                     // the stored text.
                     if(HasHochkommaText(line))
                        SetValuesWithHochkommaText(line, out values);

                     DS_Main.SA610Row r610 = dS_Main.SA610.NewSA610Row();
                     r610.Index_ = getint(values, 1);
                     r610.Deklarationen = getval(values, 2);
                     r610.Kommentar = getval(values, 3);
                     r610.Ind600 = zul600;
                     dS_Main.SA610.Rows.Add(r610);
                  }

                  else if (getval(values, 0) == "730")
                  {
                     DS_Main.SA730Row r730 = dS_Main.SA730.NewSA730Row();
                     r730.Index_ = getint(values, 1);
                     r730.Anzahl = getint(values, 2);
                     List<string> valueList = new List<string>();
                     // Copies as many fields as the count in field 2 and joins them with
                     // semicolons; for example 730;1;2;a;b gives Anzahl 2 and Werte a;b, and a
                     // count of 0 gives an empty string.
                     for (int i = 0; i < r730.Anzahl; ++i)
                        valueList.Add(getval(values, 3 + i));
                     r730.Werte = string.Join(";", valueList);
                     // Attached to the latest 700 row; the 730 branch comes before the 700 branch
                     // in this chain, but only the record code decides which branch runs.
                     r730.Ind700 = L700;
                     dS_Main.SA730.Rows.Add(r730);
                  }
                  else if (getval(values, 0) == "700")
                  {
                     DS_Main.SA700Row r700 = dS_Main.SA700.NewSA700Row();
                     r700.Index_ = getint(values, 1);
                     r700.Sort = getint(values, 2);
                     r700.Bauhöhe = getdouble(values, 3);
                     // Typ is read from field 5 and Bautiefe from field 4; the order of these
                     // assignments has no effect.
                     r700.Typ = getval(values, 5, 20);
                     r700.Bautiefe = getdouble(values, 4);
                     r700.Registriernummer = getval(values, 6);
                     r700.Kennung_Leistg = getval(values, 7);
                     r700.Sektionslänge = getdouble(values, 8);
                     r700.Differenzlänge = getdouble(values, 9);
                     r700.Blindlänge = getdouble(values, 10);
                     r700.Minderleistg_BlLg = getdouble(values, 11);
                     r700.Strahlungsanteil = getdouble(values, 12);
                     r700.Ind110 = brandProductIndex;
                     dS_Main.SA700.Rows.Add(r700);

                     // Parent key for every following 710.01, 710.02 to 710.05, 730 and 760 line.
                     L700 = r700.Ind;
                  }
                  else if (getval(values, 0) == "710.01")
                  {
                     DS_Main.SA710_01Row r710_01 = dS_Main.SA710_01.NewSA710_01Row();
                     r710_01.Index_ = getint(values, 1);
                     r710_01.Gesamtbaulänge = getdouble(values, 2);
                     r710_01.Ind700 = L700;
                     dS_Main.SA710_01.Rows.Add(r710_01);

                     // Despite its name this holds the SA710_01 key, used by the following 710.11,
                     // 710.12 and 711.01 lines.
                     L800 = r710_01.Ind;
                  }
                  else if (getval(values, 0) == "710.11")
                  {
                     DS_Main.SA710_11Row r710_11 = dS_Main.SA710_11.NewSA710_11Row();
                     r710_11.Index_ = getint(values, 1);
                     r710_11.Index160 = getint(values, 2);
                     r710_11.Index160_01 = getint(values, 3);
                     r710_11.Menge = getdouble(values, 4);
                     r710_11.Ind710_01 = L800;
                     dS_Main.SA710_11.Rows.Add(r710_11);
                  }
                  else if (getval(values, 0) == "710.12")
                  {
                     DS_Main.SA710_12Row r710_12 = dS_Main.SA710_12.NewSA710_12Row();
                     r710_12.Index_ = getint(values, 1);
                     r710_12.Ind710_01 = L800;
                     // Two field layouts: when the stored Ausgabedatum equals the literal 200405,
                     // the indexes are read from fields 5 to 9; otherwise Kennung may be empty and
                     // the 700 and 710.01 indexes come from fields 21 and 23. Field 2 is read in
                     // neither layout.
                     if (Revisionsdatum == "200405")
                     {
                        r710_12.Herstellername = getval(values, 3);
                        r710_12.Revisionsdatum = getval(values, 4);
                        r710_12.Kennung = getint(values, 5);
                        r710_12.Index100 = getint(values, 6);
                        r710_12.Index110 = getint(values, 7);
                        r710_12.Index700 = getint(values, 8);
                        r710_12.Index710_01 = getint(values, 9);
                     }
                     else
                     {
                        r710_12.Herstellername = getval(values, 3);
                        r710_12.Revisionsdatum = getval(values, 4);
                        // An empty Kennung field becomes 0 instead of being passed to getint.
                        r710_12.Kennung = getval(values, 5) == "" ? 0 : getint(values, 5);
                        r710_12.Index100 = getint(values, 6);
                        r710_12.Index110 = getint(values, 7);
                        r710_12.Index700 = getint(values, 21);
                        r710_12.Index710_01 = getint(values, 23);
                     }
                     dS_Main.SA710_12.Rows.Add(r710_12);
                  }
                  else if (getval(values, 0) == "711.01")
                  {
                     // 711.01 lines have the same layout as 710.11 lines and are stored in the
                     // same SA710_11 table under the same SA710_01 parent.
                     DS_Main.SA710_11Row r711_01 = dS_Main.SA710_11.NewSA710_11Row();
                     r711_01.Index_ = getint(values, 1);
                     r711_01.Index160 = getint(values, 2);
                     r711_01.Index160_01 = getint(values, 3);
                     r711_01.Menge = getdouble(values, 4);
                     r711_01.Ind710_01 = L800;
                     dS_Main.SA710_11.Rows.Add(r711_01);
                  }
                  else if (getval(values, 0) == "710.02")
                  {
                     DS_Main.SA710_02Row r710_02 = dS_Main.SA710_02.NewSA710_02Row();
                     r710_02.Index_ = getint(values, 1);

                     r710_02.NormWärmeleistung = getdouble(values, 2);
                     r710_02.Heizkörperexponent = getdouble(values, 3);
                     r710_02.Anstrichfläche = getdouble(values, 4);
                     r710_02.Wasserinhalt = getdouble(values, 5);
                     r710_02.MindestMassenstrom = getdouble(values, 6);
                     r710_02.Gewicht = getdouble(values, 7);
                     r710_02.Zusatzgewicht = getdouble(values, 8);
                     r710_02.Index200 = getint(values, 9);
                     // Index200 is the file's own index of a 200 record, while Ind700 is the
                     // generated key of the latest 700 row.
                     r710_02.Ind700 = L700;
                     dS_Main.SA710_02.Rows.Add(r710_02);
                  }
                  else if (getval(values, 0) == "710.03")
                  {
                     DS_Main.SA710_03Row r710_03 = dS_Main.SA710_03.NewSA710_03Row();
                     r710_03.Index_ = getint(values, 1);

                     r710_03.Index400 = getint(values, 2);
                     r710_03.Index450 = getint(values, 3);
                     r710_03.Zeta = getdouble(values, 4);
                     r710_03.Druckabfall = getdouble(values, 5);
                     r710_03.kV_Anschluss = getdouble(values, 6);
                     r710_03.kV_Wert = getdouble(values, 7);
                     r710_03.Ind700 = L700;
                     dS_Main.SA710_03.Rows.Add(r710_03);
                  }
                  else if (getval(values, 0) == "710.04")
                  {
                     DS_Main.SA710_04Row r710_04 = dS_Main.SA710_04.NewSA710_04Row();
                     r710_04.Index_ = getint(values, 1);
                     r710_04.Index160 = getint(values, 2);
                     r710_04.Minderlstg160 = getdouble(values, 3);
                     r710_04.Index300 = getint(values, 4);
                     r710_04.Minderlstg300 = getdouble(values, 5);
                     r710_04.Index400 = getint(values, 6);
                     r710_04.Index450 = getint(values, 7);
                     r710_04.Minderlstg400450 = getdouble(values, 8);
                     r710_04.Ind700 = L700;
                     dS_Main.SA710_04.Rows.Add(r710_04);
                  }
                  else if (getval(values, 0) == "710.05")
                  {
                     // Re-split with the quote-aware splitter when an apostrophe is present, so
                     // quoted definitions containing semicolons stay in one field.
                     if(HasHochkommaText(line))
                        SetValuesWithHochkommaText(line, out values);

                     DS_Main.SA710_05Row r710_05 = dS_Main.SA710_05.NewSA710_05Row();
                     r710_05.Index_ = getint(values, 1);
                     r710_05.AnzahlFelder = getint(values, 2);


                     StringBuilder builder = new StringBuilder();
                     // Every field from 3 onward is appended with a semicolon after it, whatever
                     // AnzahlFelder says; for example the fields x and y give Definitionen x;y;.
                     for (int z = 3; z < values.Length; z++)
                     {
                        builder.Append(values[z] + ";");
                     }
                     r710_05.Definitionen = builder.ToString();
                     r710_05.Ind700 = L700;
                     dS_Main.SA710_05.Rows.Add(r710_05);
                  }
                  else if (getval(values, 0) == "760")
                  {
                     DS_Main.SA760Row r760 = dS_Main.SA760.NewSA760Row();
                     r760.Index_ = getint(values, 1);
                     r760.Zubehörbezeichnung = getval(values, 2);
                     r760.Ind700 = L700;
                     dS_Main.SA760.Rows.Add(r760);
                     // Parent key for the following 760.01 lines.
                     zul760 = r760.Ind;
                  }
                  else if (getval(values, 0) == "760.01")
                  {
                     DS_Main.SA760_01Row r760_01 = dS_Main.SA760_01.NewSA760_01Row();
                     r760_01.Index_ = getint(values, 1);
                     r760_01.Index900 = getint(values, 2);
                     r760_01.Menge = getdouble(values, 3);
                     r760_01.FestOpt = getval(values, 4).ToUpper();
                     r760_01.ZuordZub = getval(values, 5).ToUpper();
                     r760_01.Ind760 = zul760;
                     dS_Main.SA760_01.Rows.Add(r760_01);
                  }
                  // TGA-Nummer
                  else if (getval(values, 0) == "800")
                  {
                     DS_Main.SA800Row r800 = dS_Main.SA800.NewSA800Row();
                     r800.Index_ = getint(values, 1);
                     r800.TGA_Nummer = getval(values, 2);
                     r800.Kommentar = getval(values, 3);
                     r800.Ind110 = brandProductIndex;
                     dS_Main.SA800.Rows.Add(r800);

                     // Despite its name this holds the SA800 key, used by the following 810 lines.
                     L850 = r800.Ind;
                  }
                  else if (getval(values, 0) == "810")
                  {
                     // Only the parent key is set here; every other field of the 810 row comes
                     // from CreateR810Row.
                     DS_Main.SA810Row r810 = CreateR810Row(values);
                     r810.Ind800 = L850;
                     dS_Main.SA810.Rows.Add(r810);
                  }
                  else if (getval(values, 0) == "850")
                  {
                     DS_Main.SA850Row r850 = dS_Main.SA850.NewSA850Row();
                     r850.Index_ = getint(values, 1);
                     r850.SA_1H = getval(values, 2);
                     r850.Index_SA_1H = getint(values, 3);
                     r850.SA_2H = getval(values, 4);
                     r850.Index_SA_2H = getint(values, 5);
                     r850.SA_3H = getval(values, 6);
                     r850.Index_SA_3H = getint(values, 7);
                     r850.Kennung_AW1 = getval(values, 8);
                     r850.Kennung_AW2 = getval(values, 9);
                     r850.Kommentar = getval(values, 10);
                     r850.Ind110 = brandProductIndex;
                     dS_Main.SA850.Rows.Add(r850);

                     // Parent key for the following 860 lines.
                     ind850 = r850.Ind;
                  }
                  else if (getval(values, 0) == "860")
                  {
                     DS_Main.SA860Row r860 = dS_Main.SA860.NewSA860Row();
                     r860.Index_ = getint(values, 1);
                     r860.SA_1H = getval(values, 2);
                     r860.Index_SA_1H_First = getint(values, 3);
                     r860.Index_SA_1H_Last = getint(values, 4);
                     r860.SA_2H = getval(values, 5);
                     r860.Index_SA_2H_First = getint(values, 6);
                     r860.Index_SA_2H_Last = getint(values, 7);
                     r860.SA_3H = getval(values, 8);
                     r860.Index_SA_3H_First = getint(values, 9);
                     r860.Index_SA_3H_Last = getint(values, 10);
                     r860.Kommentar = getval(values, 11);
                     r860.Ind850 = ind850;
                     dS_Main.SA860.Rows.Add(r860);
                  }
                  else if (getval(values, 0) == "900")
                  {
                     DS_Main.SA900Row r900 = dS_Main.SA900.NewSA900Row();
                     r900.Index_ = getint(values, 1);
                     // Accessory rows hang off the latest 010 record, not off a product.
                     r900.Ind010 = brandIndex;
                     r900.Richtliniennummer_Zubehör = getint(values, 2);
                     r900.Herstellername_Zubehör = getval(values, 3);
                     r900.Revisionsdatum = getval(values, 4);
                     r900.TGA_Nummer_Zubehör = getval(values, 5);
                     r900.Hersteller_Bestellnummer = getval(values, 6);
                     r900.DATANORM_Nummer = getval(values, 7);
                     r900.STLB_Nummer = getval(values, 8);
                     r900.EAN_Nummer = getval(values, 9);
                     r900.Zubehörbeschreibung = getval(values, 10);
                     r900.Mengeneinheit = getval(values, 11);
                     r900.Menge_pro_Verpackungseinheit = getdouble(values, 12);
                     r900.Name_der_Verpackungseinheit = getval(values, 13);
                     r900.Grafik_Anbindenummer = getval(values, 14);
                     // Lines with any other record code, including empty lines, match no branch
                     // and are skipped without error.
                     dS_Main.SA900.Rows.Add(r900);
                  }
               }
            }

            // Success only says that every line was read; nothing has been written to the database
            // until Update is called.
            return new ImportResult(true, "");
         }
         catch (Exception ex)
         {
            // Any exception while reading or building rows, such as a parse failure or a missing
            // parent object, ends the import with its message; rows added before the failure stay
            // in dS_Main.
            return new ImportResult(false, string.Format(Localization.ImportFehlgeschlagenUrsache, ex.Message));
         }
      }
   }
}
