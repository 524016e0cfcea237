using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace VdiManager.Tests
{
	/// <summary>
	/// The VDI Manager's jobs, each run by Driver in a process of its own (under Xvfb) with a fresh
	/// home folder: registry (data path), VDIConfig.xml and imported data sets stay there.
	/// </summary>
	[Collection("WinForms")]
	public class VdiManagerTests
	{
		private static string NewHome()
		{
			string home = Path.Combine(Path.GetTempPath(), "VdiManagerTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			return home;
		}

		private static ProcessStartInfo Mono(string exe, string args, string home)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			psi.EnvironmentVariables["HOME"] = home;
			psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(home, "share");
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			return psi;
		}

		private static string[] Drive(params string[] args)
		{
			return DriveIn(NewHome(), args);
		}

		private static string[] DriveIn(string home, params string[] args)
		{
			ProcessStartInfo psi = Mono(typeof(Driver).Assembly.Location, string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")), home);
			using (Process p = Process.Start(psi))
			{
				var err = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(120000));
				Assert.True(p.ExitCode == 0, output + err.Result);
				return output.Replace("\r", "").TrimEnd('\n').Split('\n');
			}
		}

		// A VDI 3805 Blatt 6 file (another sheet number is refused): one manufacturer, one product
		// group, one series with a pressure stage, surface and connection, two types with their lengths
		// (the first two, the second one) and output data, the first given per metre.
		private static string WriteVdi(int blatt = 6)
		{
			string file = Path.Combine(NewHome(), "muster.vdi");
			File.WriteAllText(file,
				"010;" + blatt + ";20230101;Musterwerk;20230115;www.musterwerk.example;;\r\n" +
				"100;1;1;Flachheizkörper;;;20230101;;\r\n" +
				"110;1;1;Planheizkörper P;;;20230101;;\r\n" +
				"200;1;PN10;\r\n" +
				"300;1;weiß;\r\n" +
				"400;1;rechts;\r\n" +
				"700;1;1;600;100;Typ 22;;M;0;0;0;0;0;\r\n" +
				"710.01;1;1000;\r\n" +
				"710.01;2;2000;\r\n" +
				"710.02;1;1500;1.3;1;5;0;30;0;1;\r\n" +
				"700;2;2;600;70;Typ 11;;;0;0;0;0;0;\r\n" +
				"710.01;1;1000;\r\n" +
				"710.02;1;900;1.3;1;3;0;20;0;1;\r\n",
				Encoding.GetEncoding(28591));
			return file;
		}

		[Fact]
		public void MainWindowOpensWithTheTree()
		{
			Assert.Equal(new[] { "Main_Stamm", "Main_Heizkörper", "True", "FormMain", "mnuImportVDI,mnuDeleteVDI,mnuRefresh,mnuFile,mnuHelp" }, Drive("tree"));
		}

		[Fact]
		public void ImportedFileShowsInTheTree()
		{
			Assert.Equal(new[] { "Musterwerk", "Flachheizkörper", "Planheizkörper P", "Typ 22,Typ 11", "Musterwerk_20230115.mdb", "True", "True", "600", "1500", "5" },
				Drive("import", WriteVdi()));
		}

		[Fact]
		public void TechnicalDataFollowTheChangedLength()
		{
			Assert.Equal(new[] { "2000", "3000", "10" }, Drive("length", WriteVdi()));
		}

		[Fact]
		public void FaultyFileTellsWhyItFailed()
		{
			Assert.Equal(new[] { "Main_VDIImportFailedMsg: Musterwerk 20230115", "ImportFehlgeschlagenUrsache: DatensatzKannNichtImportiertWerdenZurZeitNurBlatt6: 2" },
				Drive("badimport", WriteVdi(2)));
		}

		[Fact]
		public void ConfigErrorsTellLoadFromSave()
		{
			Assert.Equal(new[] { "Config_LoadCFG_Err" }, Drive("badconfig"));
			Assert.Equal(new[] { "Config_SaveCFG_Err" }, Drive("badsave"));
		}

		[Fact]
		public void DeleteRemovesTheManufacturer()
		{
			Assert.Equal(new[] { "0", "0" }, Drive("delete", WriteVdi()));
		}

		[Fact]
		public void OptionsAndInfoOpen()
		{
			Assert.Equal(new[] { "Options_Title", "VDIManager" }, Drive("dialogs"));
		}

		[Fact]
		public void ProgramStartsUnderMono()
		{
			string exe = Path.Combine(Path.GetDirectoryName(typeof(Driver).Assembly.Location), "VDIManager.exe");
			// A first run stores the data path and the configuration that the program then reads.
			string home = NewHome();
			DriveIn(home, "tree");
			using (Process p = Process.Start(Mono(exe, "/de-DE", home)))
			{
				bool exited = p.WaitForExit(8000);
				if (!exited) p.Kill();
				Assert.False(exited, exited ? p.StandardError.ReadToEnd() : "");
			}
		}
	}
}
