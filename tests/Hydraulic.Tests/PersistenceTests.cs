/*
 * Exercises the hydraulic persistence services against a real archive in a throw-away temp folder:
 * deleting one trade's result file, saving trade options over legacy files, and the flow-path
 * limit without a licence. Each test gets a fresh instance, so the constructor opens a new archive
 * in its own folder and Dispose closes it before removing the folder with everything in it. The
 * options test builds a container the way the persistence plug-in fills it, and the licence test
 * sets the static service locator that the licence lookup reads.
 */
using System;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Licensing;
using Talrovel.Studio.Hydraulic.Common;
using Talrovel.Studio.Hydraulic.Persistence;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using Xunit;

namespace Talrovel.Studio.Hydraulic.Tests
{
	/// <summary>Persistence of the trades' data (037) and the licence limit of the trade bootstrapper (034).</summary>
	public class PersistenceTests : IDisposable
	{
		/// <summary>
		/// A GUID per instance keeps parallel or repeated tests from sharing a folder.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "PersistenceTests_" + Guid.NewGuid().ToString("N"));
		private readonly PinkArchiv _archive;

		public PersistenceTests()
		{
			Directory.CreateDirectory(_folder);
			// ProvidePath resolves names inside the archive's working folder, which the tests
			// write to directly.
			_archive = PinkArchiv.Open(Path.Combine(_folder, "zeichnung.dpa"));
		}

		public void Dispose()
		{
			// The archive is closed before its folder is deleted recursively.
			_archive.Close();
			Directory.Delete(_folder, true);
		}

		[Fact]
		public void ResultFileIsDeletedOnlyForTheGivenTrade()
		{
			File.WriteAllText(_archive.ProvidePath("TrinkwasserErgebnis.xml"), "");
			File.WriteAllText(_archive.ProvidePath("HeizungErgebnis.xml"), "");

			// Neither constructor dependency is needed for deleting, so both are null here.
			new ErgebnisSpeichernService(null, null).LöscheErgebnisDateien(_archive, HeizungsGewerk.Gewerk);

			Assert.False(File.Exists(_archive.ProvidePath("HeizungErgebnis.xml")));
			Assert.True(File.Exists(_archive.ProvidePath("TrinkwasserErgebnis.xml")));
		}

		[Fact]
		public void SavedOptionsReplaceTheLegacyFilesOfTheArchive()
		{
			var container = new UnityContainer();
			// The plug-in resolves its folders from this registration; every folder points at the
			// test folder.
			container.RegisterInstance<IApplicationFolders>(new Folders(_folder));
			// Single below throws unless the plug-in registers exactly one network export filter.
			new PersistenzPlugin().RegisterGlobalServices(container);
			foreach (var legacy in new[] { "Options.xml", "LabelOptions.xml", "Network.xml" })
			{
				// Empty legacy files stand for an older archive layout.
				File.WriteAllText(_archive.ProvidePath(legacy), "");
			}

			System.Linq.Enumerable.Single(container.ResolveAll<IPipeNetworkExportFilter>()).SpeichereNetzwerk(_archive, null, container, TrinkwasserGewerk.Gewerk, new TrinkwasserOptionen { HerstellerId = "telviro" });

			// After saving, only the trade-specific options file remains; the three legacy files
			// are gone.
			Assert.Equal(new[] { "TrinkwasserOptions.xml" }, Array.ConvertAll(Directory.GetFiles(_archive.WorkingFolder), Path.GetFileName));
			Assert.Contains("telviro", File.ReadAllText(_archive.ProvidePath("TrinkwasserOptions.xml")));
		}

		[Fact]
		public void WithoutALicenceEveryTradeMayHaveOneFlowPath()
		{
			var container = new UnityContainer();
			container.RegisterType<ILicenseService, LicenseService>();
			// The locator is static, so this setting outlives the test and is seen by any later
			// code in the process.
			ServiceLocator.GlobalUnityContainer = container;
			ServiceLocator.SetUnityContainer(null);

			// With no licence every trade, including heating and waste water below, is limited to
			// one flow path.
			Assert.Equal(1, HydralicLicenseInformation.GetMaximalFlowpathCountForGewerk(TrinkwasserGewerk.Gewerk));
			Assert.Equal(1, HydralicLicenseInformation.GetMaximalFlowpathCountForGewerk(HeizungsGewerk.Gewerk));
			Assert.Equal(1, HydralicLicenseInformation.GetMaximalFlowpathCountForGewerk(AbwasserGewerk.Gewerk));
		}

		/// <summary>
		/// Demo and help folders are null; every other folder is the one directory given, and
		/// ProjectDirectory stays unset.
		/// </summary>
		private class Folders : IApplicationFolders
		{
			public Folders(string directory)
			{
				ApplicationDirectory = directory;
			}

			public string ApplicationDirectory { get; }
			public string ConfigDirectory => ApplicationDirectory;
			public string DemoProjectDirectory => null;
			public string PublicDocuments => ApplicationDirectory;
			public string PrivateDocuments => ApplicationDirectory;
			public string HelpFileDirectory => null;
			public string ProgramData => ApplicationDirectory;
			public string ProjectConfigDirectory => ApplicationDirectory;
			public string ProjectDirectory { get; set; }
			public string TempDirectory => ApplicationDirectory;
			public string UserConfigDirectory => ApplicationDirectory;
			public string GlobalDirectory => ApplicationDirectory;
		}
	}
}
