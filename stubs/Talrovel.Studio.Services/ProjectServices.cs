// Stand-in for the application services Talrovel.Studio.Services: the project with its documents, and opening a
// drawing: the document is made (its drawing read from the CAD stand-in's XML file), becomes the active one, DocumentOpened
// is raised (the trades make their containers), the plug-ins register their document services, the global
// DocumentOpenedEvent and ActiveDocumentChangedEvent are raised, then the CAD document reports DocumentInitialized.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Services
{
	public partial class ProjectEventArgs : EventArgs
	{
		public ProjectEventArgs(IProject project)
		{
			Project = project;
		}

		public IProject Project { get; }
	}

	public partial interface IProject
	{
		string ProjectPath { get; }
		IDocument ActiveDocument { get; }
		IEnumerable<IDocument> GetProjectDocuments();
	}

	public partial class Project : IProject
	{
		internal readonly List<IDocument> Documents = new List<IDocument>();

		public Project(string projectPath)
		{
			ProjectPath = projectPath;
		}

		public string ProjectPath { get; }

		public IDocument ActiveDocument { get; internal set; }

		public IEnumerable<IDocument> GetProjectDocuments() => Documents.ToArray();
	}

	public partial interface IProjectServices
	{
		IProject ActiveProject { get; }
		event EventHandler<ProjectEventArgs> ProjectCreated;
		event EventHandler<DocumentEventArgs> DocumentOpened;
		IDocument OpenDocument(string fileName);
		void CloseDocument(IDocument document);
	}

	public partial class ProjectServices : IProjectServices
	{
		private readonly IUnityContainer _unityContainer;
		private readonly IPluginService _pluginService;
		private readonly IGlobalEventAggregator _globalEventAggregator;
		private Project _activeProject;

		public ProjectServices(IUnityContainer unityContainer, IPluginService pluginService, IGlobalEventAggregator globalEventAggregator)
		{
			_unityContainer = unityContainer;
			_pluginService = pluginService;
			_globalEventAggregator = globalEventAggregator;
		}

		public IProject ActiveProject => _activeProject;

		public event EventHandler<ProjectEventArgs> ProjectCreated;
		public event EventHandler<DocumentEventArgs> DocumentOpened;

		/// <summary>Opens the drawing file; one that fails to open (a plug-in's AbortDocumentOpenException, a broken project archive)
		/// is closed again (the exception goes on).</summary>
		public IDocument OpenDocument(string fileName)
		{
			fileName = Path.GetFullPath(fileName);
			if (_activeProject == null)
			{
				_activeProject = new Project(Path.GetDirectoryName(fileName));
				var applicationFolders = _unityContainer.Resolve<Talrovel.Common.Services.Contracts.Configuration.IApplicationFolders>();
				applicationFolders.ProjectDirectory = _activeProject.ProjectPath;
				_activeProject.ProjectConfiguration = new ProjectConfiguration(applicationFolders.ProjectConfigDirectory, applicationFolders);
				// A project whose configuration folder is there exists: it is opened, not created.
				var neu = !Directory.Exists(applicationFolders.ProjectConfigDirectory);
				StudioEngine.Projects.ActiveProject = _activeProject;
				if (neu)
				{
					ProjectCreated?.Invoke(this, new ProjectEventArgs(_activeProject));
				}
			}
			var document = new DwgDocument(fileName, _unityContainer);
			_activeProject.Documents.Add(document);
			Activate(document);
			try
			{
				DocumentOpened?.Invoke(this, new DocumentEventArgs(document));
				_pluginService.RegisterDocumentServices(document, document.Extension);
				_globalEventAggregator.Publish(new DocumentOpenedEvent { Sender = document, UnityContainer = document.UnityContainer });
				_globalEventAggregator.Publish(new ActiveDocumentChangedEvent { Sender = document });
				((CadDocument)document.CadDocument).OnDocumentInitialized();
			}
			catch
			{
				CloseDocument(document);
				throw;
			}
			return document;
		}

		public void CloseDocument(IDocument document)
		{
			_activeProject?.Documents.Remove(document);
			(document as Document)?.Close();
			if (_activeProject?.ActiveDocument == document)
			{
				Activate(_activeProject.Documents.LastOrDefault());
			}
		}

		private void Activate(IDocument document)
		{
			_activeProject.ActiveDocument = document;
			ActiveDocumentEventAggregator.ActiveDocument = document;
			ServiceLocator.SetUnityContainer(document?.UnityContainer);
		}
	}
}
