using System;
using System.IO;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Studio
{
	/// <summary>
	/// The folders of the start: the application directory is the start's own, ProgramData is the folder named
	/// by TALROVEL_PROGRAMDATA or else "ProgramData" beside the start, the user's configuration lies in the
	/// user's application data.
	/// </summary>
	public class ApplicationFolders : IApplicationFolders
	{
		public ApplicationFolders()
		{
			ApplicationDirectory = Path.GetDirectoryName(typeof(ApplicationFolders).Assembly.Location);
			ProgramData = Environment.GetEnvironmentVariable("TALROVEL_PROGRAMDATA") ?? Path.Combine(ApplicationDirectory, "ProgramData");
			UserConfigDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Talrovel", "Studio");
			TempDirectory = Path.GetTempPath();
		}

		public string ApplicationDirectory { get; }
		public string ConfigDirectory => Path.Combine(ApplicationDirectory, "Config");
		public string DemoProjectDirectory => null;
		public string PublicDocuments => Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
		public string PrivateDocuments => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		public string HelpFileDirectory => null;
		public string ProgramData { get; }
		public string ProjectConfigDirectory => ProjectDirectory;
		public string ProjectDirectory { get; set; }
		public string TempDirectory { get; }
		public string UserConfigDirectory { get; }
		public string GlobalDirectory => ProgramData;
	}
}
