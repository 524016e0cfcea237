using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using Microsoft.Win32;
using Talrovel.VDI_Blatt6;
using Xunit;

namespace VdiBlatt6.Tests
{
    /// <summary>
    /// A VDI 3805 Blatt 6 file made for the tests, imported into the data set folder of a temporary
    /// record path.
    /// Series 1 (Planheizkörper, type 22, 600x100, 1500 W/m) has the formula function TGA_810 (one
    /// declaration with a length, CHARACTER*20),
    /// series 2 (Röhrenradiator) article numbers in DA-800/810 and a pressure drop (50 Pa) instead
    /// of a zeta value.
    /// </summary>
    public sealed class Datensatz : IDisposable
    {
        public const string Hersteller = "Testwerk";
        public const string Revision = "20200101";
        public static readonly string Datum = new DateTime(2020, 1, 1).ToShortDateString();

        /// <summary>TGA of series 2, type 1 with any length (mask of its DA-800).</summary>
        public static readonly string Maske800 = "001002" + new string('0', 39) + "00001" + "000" + "?????";

        public static readonly string[] Zeilen =
        {
            "010;6;201410;Testwerk;20200101;www.testwerk.example;Testdatensatz",
            "100;1;1;Flachheizkörper;HK;;20200101;",
            "110;1;1;Planheizkörper;HK;;20200101;",
            "200;1;PN 10",
            "300;1;weiß",
            "400;1;rechts",
            "600;1;CHARACTER TGA, ARTNR(1:5);",
            "600;2;INTEGER I700, I71001, LG;",
            "600;3;CHARACTER*20 TYP;",
            "600;4;INTEGER FUNCTION TGA_810;",
            "610;1;INTEGER FUNCTION TGA_810(TGA, ARTNR);",
            "610;2;READ(TGA(46:50),'(I5)') I700;",
            "610;3;READ(TGA(54:58),'(I5)') I71001;",
            "610;4;TYP = VDICWERT('700', I700, 5);",
            "610;5;LG = VDIIWERT('700', I700, '710.01', I71001, 2);",
            "610;6;WRITE(ARTNR(1), '(A,A,A,I4.4,A)') '810;1;PK', TRIM(TYP), '-', LG, ';;;;;;';",
            "610;7;TGA_810 = 0;",
            "610;8;END;",
            "700;1;1;600;100;22;REG-22;M;0;0;0;0;30",
            "710.01;1;400",
            "710.01;2;800",
            "710.01;3;1200",
            "710.01;4;1600",
            "710.02;1;1500;1.3;2.5;5.0;0;20;0;0",
            "710.03;1;0;0;2.0;0;0;0",
            "110;2;2;Röhrenradiator;HK;;20200101;",
            "200;1;PN 6",
            "700;1;1;500;65;R5;REG-R5;M;0;0;0;0;20",
            "710.01;1;600",
            "710.01;2;1000",
            "710.02;1;900;1.28;2.0;3.0;0;15;0;0",
            "710.03;1;0;0;0;50;0;0",
            "800;1;" + Maske800 + ";alle Längen",
            "810;1;ART-2-1;DN-2-1;;4000000000011;;",
        };

        public readonly string Ordner = Path.Combine(Path.GetTempPath(), "vdiblatt6-" + Guid.NewGuid().ToString("N"));
        public readonly string VdiDatei;
        public readonly string Mdb;
        public readonly ImportResult Ergebnis;
        public readonly IF_Base Basis = new IF_Base();

        public Datensatz()
        {
            Directory.CreateDirectory(Path.Combine(Ordner, "radiators"));
            VdiDatei = Path.Combine(Ordner, "test.vdi");
            File.WriteAllLines(VdiDatei, Zeilen, Encoding.GetEncoding(28591));
            Mdb = Path.Combine(Ordner, "radiators", "Testwerk_20200101.mdb");
            Ergebnis = Importiere(VdiDatei, Mdb);

            // The record path goes through the registry (HKCU\VDIManager\Recordpath), which is
            // put back at once.
            object alterPfad;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("VDIManager"))
                alterPfad = k.GetValue("Recordpath");
            Basis.hzk_base = new Hzk_Base();
            Basis.hzk_base.VDIPath = Ordner;
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("VDIManager"))
            {
                if (alterPfad == null)
                    k.DeleteValue("Recordpath", false);
                else
                    k.SetValue("Recordpath", alterPfad);
            }
            Basis.hzk_base.Init();
            Basis.LoadDatensatz(Hersteller, Datum);
        }

        /// <summary>
        /// The import as the VDI manager runs it: maker and date, copy of the empty data set,
        /// reading the file, writing the rows.
        /// </summary>
        public static ImportResult Importiere(string vdiDatei, string mdb)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + typeof(Datensatz).Assembly.Location + "\" \"" + vdiDatei + "\" \"" + mdb + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(psi))
            {
                string[] output = p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, 2);
                p.WaitForExit();
                return new ImportResult(output[0].Trim() == "True", output.Length > 1 ? output[1].Trim() : "");
            }
        }

        /// <summary>
        /// In the importing program.
        /// </summary>
        internal static ImportResult ImportiereHier(string vdiDatei, string mdb)
        {
            ImportDataBase import = new ImportDataBase();
            import.Set_Herst_Revdatum(vdiDatei);
            import.Init(vdiDatei, mdb);
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            bool cancel = false;
            ImportResult r = import.Import(worker, new Manufacturers(), ref cancel);
            if (r.Ok)
                import.Update(worker, ref cancel);
            import.Close();
            return r;
        }

        public VDI_DS DS
        {
            get { return Basis.LoadHerst(Hersteller, Revision); }
        }

        public void Dispose()
        {
            try { Directory.Delete(Ordner, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The importing program: Programm &lt;vdi file&gt; &lt;target mdb&gt; prints Ok and the message.
    /// </summary>
    public static class Programm
    {
        public static void Main(string[] args)
        {
            ImportResult r = Datensatz.ImportiereHier(args[0], args[1]);
            Console.WriteLine(r.Ok);
            Console.WriteLine(r.Message);
        }
    }

    [CollectionDefinition("Datensatz")]
    public class DatensatzCollection : ICollectionFixture<Datensatz>
    {
    }
}
