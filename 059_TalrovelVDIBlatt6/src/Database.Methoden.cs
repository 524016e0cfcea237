/*
 * Wraps one OleDb connection and a typed DS_Main dataset. Connect keeps the connection, creates a
 * fresh dataset and binds one adapter with a command builder to each table or query. LoadData then
 * fills them in a fixed order with constraints suspended and reports percentages to an optional
 * progress control, while LoadData010 and the Update methods handle single tables. getval, getint
 * and getdouble turn a split text record into typed fields, and CreateR810Row uses them to build
 * SA810 rows. Connect must run first, since the adapters and dS_Main stay null until it does.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Win.UltraWinStatusBar;
using System.IO;
using System.Data.OleDb;
using Infragistics.Win.UltraWinProgressBar;

namespace Talrovel.VDI_Blatt6
{
	public class Database
	{
		#region Properties
		/// <summary>
		/// Connection handed to Connect; OnRowUpdated runs its identity query on it.
		/// </summary>
		protected OleDbConnection f;
		/// <summary>
		/// Replaced by a new instance on every Connect call, so rows loaded earlier go with the old
		/// instance.
		/// </summary>
		public DS_Main dS_Main;
		#endregion

		/// <summary>
		/// Connect binds each adapter to the table or query of the same suffix through a SELECT *.
		/// Only da010 and da110 are used for writing here; the rest are only filled.
		/// </summary>
		protected OleDbDataAdapter
		  da010,
		  da100,
		  da110,
		  da160,
		  da160_01,
		  da200,
		  da200_01,
		  da300,
		  da300_01,
		  da350,
		  da350_01,
		  da400,
		  da400_01,
		  da450,
		  da450_01,
		  da500,
		  da600,
		  da610,
		  da700,
		  da710_01,
		  da710_11,
		  da710_12,
		  da710_02,
		  da710_03,
		  da710_04,
		  da710_05,
		  da730,
		  da760,
		  da760_01,
		  da800,
		  da810,
		  da850,
		  da860,
		  da900,
		  daAbfrage_BLZubehoer,
		  daAbfrage_Zubehoer760,
		  daAbfrage_TD_01,
		  daAbfrage_TD_02,
		  daAbfrage_TD_03,
		  daAbfrage_TD_04;

		/// <summary>
		/// Returns field i of a split record, or "" when the record has fewer fields, so short
		/// records read as empty instead of throwing. '¶' becomes a space. With maxLength 3,
		/// "abcdef" gives "abc", while "ab" stays "ab".
		/// </summary>
		protected string getval(string [] values, 
                          int i,
                          int? maxLength = null )
		{
			string s = (i < values.Length) ?
				values[i].Replace('¶', ' ') : "";
			// Null means no length limit.
			if(maxLength != null)
			{
				s = s.Substring(0, Math.Min(s.Length, (int)maxLength));
			}
			return s;
		}

		/// <summary>
		/// A missing or empty field gives 0; any other text goes to Convert.ToInt32, which throws
		/// FormatException on non-numeric text.
		/// </summary>
		protected int getint(string[] values, int i)
		{
			string s = getval(values, i);
			if (s != "")
				return Convert.ToInt32(s);
			else
				return 0;
		}

		/// <summary>
		/// Parses with '.' as decimal separator and a space as group separator, so "1 234.5" gives
		/// 1234.5; a missing or empty field gives 0.
		/// </summary>
		protected double getdouble(string[] values, int i)
		{
			// The false argument ignores user overrides of the machine's culture settings, so only
			// the two separators set below differ from the stock format. The object is built anew
			// on each call.
			var provider = new CultureInfo("de-DE", false).NumberFormat;
			provider.NumberDecimalSeparator = ".";
			provider.NumberGroupSeparator = " ";
			string s = getval(values, i);
			if (s != "")
				return Double.Parse(s, provider);
			else
				return 0;
		}

		/// <summary>
		/// Replaces each character the platform forbids in file names with '_'; on Windows "a/b:c"
		/// becomes "a_b_c".
		/// </summary>
		public string GetValidFileName(string s)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				s = s.Replace(c, '_');
			}
			return s;
		}


		Hzk_Base hzk_base = new Hzk_Base();


		#region createRows

		/// <summary>
		/// Maps fields 1 to 7 of a split record onto a new SA810 row; field 0 is not read. Missing
		/// fields become "" or 0 through getval and getint. The row is only created from the
		/// table's schema, so the caller has to add it to dS_Main.SA810. Connect must have run, or
		/// dS_Main is null.
		/// </summary>
		internal DS_Main.SA810Row CreateR810Row(string[] values)
		{
			DS_Main.SA810Row row810 = dS_Main.SA810.NewSA810Row();
			row810.Index_ = getint(values, 1);
			row810.Hersteller_Bestellnummer = getval(values, 2);
			row810.DATANORM_Nummer = getval(values, 3);
			row810.STLB_Nummer = getval(values, 4);
			row810.EAN_Nummer = getval(values, 5);
			row810.Grafik_Anbindenummer = getval(values, 6);
			row810.Kommentar = getval(values, 7);
			return row810;
		}
		#endregion createRows

		#region Methodes
		/// <summary>
		/// Each OleDbCommandBuilder attaches itself to its adapter and derives INSERT, UPDATE and
		/// DELETE commands from the SELECT when Update runs, so the builder reference need not be
		/// kept.
		/// </summary>
		public void Connect(OleDbConnection oleDbCon)
		{
			f = oleDbCon;
			dS_Main = new DS_Main();

			// 
			// dS_Main
			// 
			this.dS_Main.DataSetName = "DS_Main";
			// Fixes the dataset's culture for sorting, comparison and expression parsing, whatever
			// the machine's culture is.
			this.dS_Main.Locale = new System.Globalization.CultureInfo("en-US");
			// Unique and foreign-key constraints are checked from the start; LoadData suspends
			// them only for the length of its fill.
			this.dS_Main.EnforceConstraints = true;

			// SA010
			// 
			this.da010 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA010.* FROM SA010", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da010);

			// SA100
			// 
			this.da100 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA100.* FROM SA100", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da100);

			// SA110
			// 
			this.da110 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA110.* FROM SA110", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da110);

			// 
			// SA160
			// 
			this.da160 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA160.* FROM SA160", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da160);

			// 
			// SA160_01
			// 
			this.da160_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA160_01.* FROM SA160_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da160_01);

			// 
			// SA200
			// 
			this.da200 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA200.* FROM SA200", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da200);

			// 
			// SA200_01
			// 
			this.da200_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA200_01.* FROM SA200_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da200_01);

			// 
			// SA300
			// 
			this.da300 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA300.* FROM SA300", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da300);

			// 
			// SA300_01
			// 
			this.da300_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA300_01.* FROM SA300_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da300_01);

			// 
			// SA350
			// 
			this.da350 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA350.* FROM SA350", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da350);

			// 
			// SA350_01
			// 
			this.da350_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA350_01.* FROM SA350_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da350_01);

			// 
			// SA400
			// 
			this.da400 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA400.* FROM SA400", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da400);

			// 
			// SA400_01
			// 
			this.da400_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA400_01.* FROM SA400_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da400_01);

			// 
			// SA450
			// 
			this.da450 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA450.* FROM SA450", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da450);

			// 
			// SA450_01
			// 
			this.da450_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA450_01.* FROM SA450_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da450_01);

			// SA500
			// 
			this.da500 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA500.* FROM SA500", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da500);

			// 
			// SA600
			// 
			this.da600 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA600.* FROM SA600", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da600);

			// 
			// SA610
			// 
			this.da610 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA610.* FROM SA610", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da610);

			// 
			// SA700
			// 
			this.da700 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA700.* FROM SA700", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da700);

			// 
			// SA730
			// 
			this.da730 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA730.* FROM SA730", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da730);

			// 
			// SA710_01
			// 
			this.da710_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_01.* FROM SA710_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_01);

			// 
			// SA710_11
			// 
			this.da710_11 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_11.* FROM SA710_11", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_11);

			// 
			// SA710_12
			// 
			this.da710_12 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_12.* FROM SA710_12", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_12);

			// 
			// SA710_02
			// 
			this.da710_02 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_02.* FROM SA710_02", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_02);

			// 
			// SA710_03
			// 
			this.da710_03 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_03.* FROM SA710_03", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_03);

			// 
			// SA710_04
			// 
			this.da710_04 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_04.* FROM SA710_04", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_04);

			// 
			// SA710_05
			// 
			this.da710_05 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA710_05.* FROM SA710_05", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da710_05);

			// 
			// SA760
			// 
			this.da760 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA760.* FROM SA760", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da760);

			// 
			// SA760_01
			// 
			this.da760_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA760_01.* FROM SA760_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da760_01);

			// 
			// SA800
			// 
			this.da800 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA800.* FROM SA800", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da800);

			// 
			// SA810
			// 
			this.da810 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA810.* FROM SA810", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da810);

			// 
			// SA850
			// 
			this.da850 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA850.* FROM SA850", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da850);

			// 
			// SA860
			// 
			this.da860 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA860.* FROM SA860", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da860);

			// 
			// SA900
			// 
			this.da900 = new System.Data.OleDb.OleDbDataAdapter("SELECT SA900.* FROM SA900", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(da900);

			//Abfrage
			// 
			// daAbfrage_BLZubehoer
			// 
			this.daAbfrage_BLZubehoer = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_BLZubehoer.* FROM Abfrage_BLZubehoer", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_BLZubehoer);


			// 
			// daAbfrage_Zubehoer760
			// 
			this.daAbfrage_Zubehoer760 = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_Zubehoer760.* FROM Abfrage_Zubehoer760", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_Zubehoer760);

			// 
			// daAbfrage_TD_01
			// 
			this.daAbfrage_TD_01 = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_TD_01.* FROM Abfrage_TD_01", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_TD_01);

			// 
			// daAbfrage_TD_02
			// 
			this.daAbfrage_TD_02 = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_TD_02.* FROM Abfrage_TD_02", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_TD_02);

			// 
			// daAbfrage_TD_03
			// 
			this.daAbfrage_TD_03 = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_TD_03.* FROM Abfrage_TD_03", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_TD_03);

			// 
			// daAbfrage_TD_04
			// 
			this.daAbfrage_TD_04 = new System.Data.OleDb.OleDbDataAdapter("SELECT Abfrage_TD_04.* FROM Abfrage_TD_04", oleDbCon);
			new System.Data.OleDb.OleDbCommandBuilder(daAbfrage_TD_04);


		}

		#region LoadData

		/// <summary>
		/// SA010 is not part of LoadData, so this is its only load here. Fill adds rows to what the
		/// table holds and merges rows by primary key where the table defines one.
		/// </summary>
		public void LoadData010()
		{
			da010.Fill(dS_Main, "SA010");
		}
		/// <summary>
		/// Accepts an UltraStatusBar with a panel keyed "Progress" or an UltraProgressBar. Any
		/// other object, null included, is ignored, so LoadData also runs without a display.
		/// Refresh repaints at once instead of waiting for the next paint message.
		/// </summary>
		void ShowProgress(object progress, int value)
		{
			if (progress is UltraStatusBar)
			{
				((UltraStatusBar)progress).Panels["Progress"].ProgressBarInfo.Value = value;
				((UltraStatusBar)progress).Refresh();
			}
			else if (progress is UltraProgressBar)
			{
				((UltraProgressBar)progress).Value = value;
				((UltraProgressBar)progress).Refresh();
			}
		}
		/// <summary>
		/// Constraints are off during the load, so child tables can be filled in any order without
		/// foreign-key errors in between. Progress rises in fixed, uneven steps from 0 to 100. The
		/// last six query tables take the span from 45 to 100.
		/// </summary>
		public void LoadData(object progress)
		{
			dS_Main.EnforceConstraints = false;
			try
			{
				// Each block below wraps Fill in BeginLoadData and EndLoadData on its table. This
				// suspends notifications and index upkeep during the fill and restores them once
				// the rows are in.
				ShowProgress(progress, 0);

				// SA100 = Datenbank
				dS_Main.Tables["SA100"].BeginLoadData();
				da100.Fill(dS_Main, "SA100");
				dS_Main.Tables["SA100"].EndLoadData();
				ShowProgress(progress, 2);

				// SA110 = Bauartgruppen
				dS_Main.Tables["SA110"].BeginLoadData();
				da110.Fill(dS_Main, "SA110");
				dS_Main.Tables["SA110"].EndLoadData();
				ShowProgress(progress, 5);

				// SA160 = Besondere Angaben des Herstellers
				dS_Main.Tables["SA160"].BeginLoadData();
				da160.Fill(dS_Main, "SA160");
				dS_Main.Tables["SA160"].EndLoadData();

				dS_Main.Tables["SA160_01"].BeginLoadData();
				da160_01.Fill(dS_Main, "SA160_01");
				dS_Main.Tables["SA160_01"].EndLoadData();
				// Sorts only the default view by Ind, so controls bound to the view see rows in
				// Ind order; the table keeps the order in which it was filled.
				dS_Main.SA160_01.DefaultView.Sort = "Ind";

				// SA200 = Bauart
				dS_Main.Tables["SA200"].BeginLoadData();
				da200.Fill(dS_Main, "SA200");
				dS_Main.Tables["SA200"].EndLoadData();

				dS_Main.Tables["SA200_01"].BeginLoadData();
				da200_01.Fill(dS_Main, "SA200_01");
				dS_Main.Tables["SA200_01"].EndLoadData();
				ShowProgress(progress, 8);

				// SA300= Mantelrohr
				dS_Main.Tables["SA300"].BeginLoadData();
				da300.Fill(dS_Main, "SA300");
				dS_Main.Tables["SA300"].EndLoadData();

				dS_Main.Tables["SA300_01"].BeginLoadData();
				da300_01.Fill(dS_Main, "SA300_01");
				dS_Main.Tables["SA300_01"].EndLoadData();

				dS_Main.Tables["SA350"].BeginLoadData();
				da350.Fill(dS_Main, "SA350");
				dS_Main.Tables["SA350"].EndLoadData();

				dS_Main.Tables["SA350_01"].BeginLoadData();
				da350_01.Fill(dS_Main, "SA350_01");
				dS_Main.Tables["SA350_01"].EndLoadData();
				ShowProgress(progress, 10);

				// SA400 = Rohrleitungsanschluss
				dS_Main.Tables["SA400"].BeginLoadData();
				da400.Fill(dS_Main, "SA400");
				dS_Main.Tables["SA400"].EndLoadData();

				dS_Main.Tables["SA400_01"].BeginLoadData();
				da400_01.Fill(dS_Main, "SA400_01");
				dS_Main.Tables["SA400_01"].EndLoadData();
				ShowProgress(progress, 12);

				// SA450 = Lüftdeckel
				dS_Main.Tables["SA450"].BeginLoadData();
				da450.Fill(dS_Main, "SA450");
				dS_Main.Tables["SA450"].EndLoadData();

				dS_Main.Tables["SA450_01"].BeginLoadData();
				da450_01.Fill(dS_Main, "SA450_01");
				dS_Main.Tables["SA450_01"].EndLoadData();
				ShowProgress(progress, 15);

				// SA500
				dS_Main.Tables["SA500"].BeginLoadData();
				da500.Fill(dS_Main, "SA500");
				dS_Main.Tables["SA500"].EndLoadData();
				ShowProgress(progress, 17);

				// SA600 = Heizfläche
				dS_Main.Tables["SA600"].BeginLoadData();
				da600.Fill(dS_Main, "SA600");
				dS_Main.Tables["SA600"].EndLoadData();
				dS_Main.SA600.DefaultView.Sort = "Ind";
				ShowProgress(progress, 20);

				// SA610 = Heizfläche Typenbereich
				dS_Main.Tables["SA610"].BeginLoadData();
				da610.Fill(dS_Main, "SA610");
				dS_Main.Tables["SA610"].EndLoadData();
				dS_Main.SA610.DefaultView.Sort = "Ind";
				ShowProgress(progress, 21);

				// SA700 = Einsatzart
				dS_Main.Tables["SA700"].BeginLoadData();
				// SA700 has no progress step of its own; the value 22 is reported only after
				// SA730.
				da700.Fill(dS_Main, "SA700");
				dS_Main.Tables["SA700"].EndLoadData();

				// SA730 (Abfrage "SA730 enthält un SA710_03") = Technische Daten allgemein gültig
				dS_Main.Tables["SA730"].BeginLoadData();
				da730.Fill(dS_Main, "SA730");
				dS_Main.Tables["SA730"].EndLoadData();
				ShowProgress(progress, 22);

				// SA710_01
				dS_Main.Tables["SA710_01"].BeginLoadData();
				da710_01.Fill(dS_Main, "SA710_01");
				dS_Main.Tables["SA710_01"].EndLoadData();

				dS_Main.Tables["SA710_11"].BeginLoadData();
				da710_11.Fill(dS_Main, "SA710_11");
				dS_Main.Tables["SA710_11"].EndLoadData();
				ShowProgress(progress, 25);

				dS_Main.Tables["SA710_12"].BeginLoadData();
				da710_12.Fill(dS_Main, "SA710_12");
				dS_Main.Tables["SA710_12"].EndLoadData();
				ShowProgress(progress, 26);

				dS_Main.Tables["SA710_02"].BeginLoadData();
				da710_02.Fill(dS_Main, "SA710_02");
				dS_Main.Tables["SA710_02"].EndLoadData();
				ShowProgress(progress, 27);

				dS_Main.Tables["SA710_03"].BeginLoadData();
				da710_03.Fill(dS_Main, "SA710_03");
				dS_Main.Tables["SA710_03"].EndLoadData();
				ShowProgress(progress, 30);

				// SA710_04
				dS_Main.Tables["SA710_04"].BeginLoadData();
				da710_04.Fill(dS_Main, "SA710_04");
				dS_Main.Tables["SA710_04"].EndLoadData();

				dS_Main.Tables["SA710_05"].BeginLoadData();
				da710_05.Fill(dS_Main, "SA710_05");
				dS_Main.Tables["SA710_05"].EndLoadData();

				// SA760 = Verwendung Zubehöre
				dS_Main.Tables["SA760"].BeginLoadData();
				da760.Fill(dS_Main, "SA760");
				dS_Main.Tables["SA760"].EndLoadData();
				dS_Main.Tables["SA760_01"].BeginLoadData();
				da760_01.Fill(dS_Main, "SA760_01");
				dS_Main.Tables["SA760_01"].EndLoadData();
				dS_Main.SA760_01.DefaultView.Sort = "Ind";
				ShowProgress(progress, 32);

				// SA800 = Zusatzangaben
				dS_Main.Tables["SA800"].BeginLoadData();
				da800.Fill(dS_Main, "SA800");
				dS_Main.Tables["SA800"].EndLoadData();
				ShowProgress(progress, 35);

				// SA810 = Typenangaben
				dS_Main.Tables["SA810"].BeginLoadData();
				da810.Fill(dS_Main, "SA810");
				dS_Main.Tables["SA810"].EndLoadData();
				ShowProgress(progress, 37);

				// SA850 = Verwendungsmöglichkeiten
				dS_Main.Tables["SA850"].BeginLoadData();
				da850.Fill(dS_Main, "SA850");
				dS_Main.Tables["SA850"].EndLoadData();
				ShowProgress(progress, 38);

				// SA860= Objeiktdaten
				dS_Main.Tables["SA860"].BeginLoadData();
				da860.Fill(dS_Main, "SA860");
				dS_Main.Tables["SA860"].EndLoadData();

				// SA900 Ergebnisse
				dS_Main.Tables["SA900"].BeginLoadData();
				da900.Fill(dS_Main, "SA900");
				dS_Main.Tables["SA900"].EndLoadData();
				ShowProgress(progress, 45);

				dS_Main.Tables["Abfrage_BLZubehoer"].BeginLoadData();
				// The query tables are filled last and carry the largest jumps of the bar, from 45
				// up to 100.
				daAbfrage_BLZubehoer.Fill(dS_Main, "Abfrage_BLZubehoer");
				dS_Main.Tables["Abfrage_BLZubehoer"].EndLoadData();
				ShowProgress(progress, 60);

				dS_Main.Tables["Abfrage_Zubehoer760"].BeginLoadData();
				daAbfrage_Zubehoer760.Fill(dS_Main, "Abfrage_Zubehoer760");
				dS_Main.Tables["Abfrage_Zubehoer760"].EndLoadData();
				ShowProgress(progress, 70);

				dS_Main.Tables["Abfrage_TD_01"].BeginLoadData();
				daAbfrage_TD_01.Fill(dS_Main, "Abfrage_TD_01");
				dS_Main.Tables["Abfrage_TD_01"].EndLoadData();
				ShowProgress(progress, 80);

				dS_Main.Tables["Abfrage_TD_02"].BeginLoadData();
				daAbfrage_TD_02.Fill(dS_Main, "Abfrage_TD_02");
				dS_Main.Tables["Abfrage_TD_02"].EndLoadData();
				ShowProgress(progress, 87);

				dS_Main.Tables["Abfrage_TD_03"].BeginLoadData();
				daAbfrage_TD_03.Fill(dS_Main, "Abfrage_TD_03");
				dS_Main.Tables["Abfrage_TD_03"].EndLoadData();
				ShowProgress(progress, 92);

				dS_Main.Tables["Abfrage_TD_04"].BeginLoadData();
				daAbfrage_TD_04.Fill(dS_Main, "Abfrage_TD_04");
				dS_Main.Tables["Abfrage_TD_04"].EndLoadData();
				ShowProgress(progress, 100);
			}
			finally
			{
				// Setting this back to true checks every loaded row at once and throws
				// ConstraintException if any row breaks a constraint. The finally block makes this
				// run after a failed Fill as well.
				dS_Main.EnforceConstraints = true;
			}
		}
		#endregion loaddata

		protected void OnRowUpdated(object sender,
			OleDbRowUpdatedEventArgs args)
		{
			// Get the Identity column value.  
			if (args.StatementType == StatementType.Insert)
			{
				int identity = 0;

				identity = (int)new OleDbCommand(
					"SELECT @@IDENTITY", f).ExecuteScalar();

				args.Row["Ind"] = identity;
			}
		}

		#region UpdateData
		/// <summary>
		/// Writes the pending changes of SA010, and below SA110, through the commands the builder
		/// from Connect derives.
		/// </summary>
		public void Update010()
		{
			da010.Update(dS_Main, "SA010");
		}
		public void Update110()
		{
			da110.Update(dS_Main, "SA110");
		}
		#endregion updatedata
		#endregion Methodes
	}
}
