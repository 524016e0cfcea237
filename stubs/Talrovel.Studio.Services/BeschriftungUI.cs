// Stand-in for the application engine (Talrovel.Studio.Engine / Talrovel.Studio.Services): the running engine with its
// active project (the project the project services opened), and the project's configuration folder, into which the
// labelling UI (009) copies its label templates from the user's or the installed configuration.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Services;

namespace Talrovel.Studio
{
	/// <summary>The running engine: its projects and settings.</summary>
	public static partial class StudioEngine
	{
		public static StudioEngineProjects Projects { get; } = new StudioEngineProjects();

		public static StudioEngineSettings Settings { get; } = new StudioEngineSettings();
	}

	public partial class StudioEngineProjects
	{
		private Project _activeProject;

		public event EventHandler<ProjectEventArgs> ActiveProjectChanged;

		/// <summary>The open project.</summary>
		public Project ActiveProject
		{
			get => _activeProject;
			set
			{
				_activeProject = value;
				ActiveProjectChanged?.Invoke(this, new ProjectEventArgs(value));
			}
		}
	}
}

namespace Talrovel.Studio.Services
{
	public partial interface IProject
	{
		ProjectConfiguration ProjectConfiguration { get; }
	}

	public partial class Project
	{
		public ProjectConfiguration ProjectConfiguration { get; internal set; }

		/// <summary>Objects stored with the project by key.</summary>
		public ObjectRepository ObjectRepository { get; } = new ObjectRepository();

		public IEnumerable<IDocument> GetAllDocumentsWhere(Func<IDocument, bool> predicate) => Documents.Where(predicate).ToArray();
	}

	/// <summary>The project's configuration folder; files come from the user's configuration (config) or the installed one (ProgramData\Configuration).</summary>
	public partial class ProjectConfiguration
	{
		private readonly IApplicationFolders _applicationFolders;

		public ProjectConfiguration(string projectConfigurationDirectory, IApplicationFolders applicationFolders)
		{
			ProjectConfigurationDirectory = projectConfigurationDirectory;
			_applicationFolders = applicationFolders;
		}

		public string ProjectConfigurationDirectory { get; }

		public IEnumerable<string> GetConfigFiles(string extension) =>
			Directory.Exists(ProjectConfigurationDirectory) ? Directory.GetFiles(ProjectConfigurationDirectory, "*" + extension) : new string[0];

		/// <summary>Copies the files of the extension from the user's configuration; false when there are none.</summary>
		public bool CopyFilesFromUserConfigDir(string extension) => CopyFiles(Path.Combine(_applicationFolders.UserConfigDirectory, "config"), extension);

		/// <summary>Copies the files of the extension from the installed configuration; false when there are none.</summary>
		public bool CopyFilesFromInstallConfigDir(string extension) => CopyFiles(Path.Combine(_applicationFolders.ProgramData, "Configuration"), extension);

		private bool CopyFiles(string directory, string extension)
		{
			var files = Directory.Exists(directory) ? Directory.GetFiles(directory, "*" + extension) : new string[0];
			foreach (var file in files)
			{
				Directory.CreateDirectory(ProjectConfigurationDirectory);
				File.Copy(file, Path.Combine(ProjectConfigurationDirectory, Path.GetFileName(file)), true);
			}
			return files.Length > 0;
		}
	}
}
