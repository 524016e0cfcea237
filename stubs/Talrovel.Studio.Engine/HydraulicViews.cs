// Stand-in for the application engine Talrovel.Studio.Engine: what the hydraulic view models and views (040, 041)
// call: the command's run with a parameter, its start hook and progress indicator, the CAD selection and
// document-opening events, the view-model factory, the drawing info of a document.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.DrawingInfos;

namespace Talrovel.Studio.Engine.CommandModel
{
	public abstract partial class StudioCommand
	{
		private IProgressIndicator _progressIndicator;

		/// <summary>Runs the command (GetUserInput, ExecuteNonInteractive, ShowResults); the parameter is what the caller passes.</summary>
		public virtual void Execute(object parameter) => Execute();

		/// <summary>Called by the interpreter before the command runs.</summary>
		public virtual void OnStartingCommand()
		{
		}

		public bool ShowProgressIndicator { get; set; } = true;

		public IProgressIndicator ProgressIndicator
		{
			get => _progressIndicator ??= Resolver.ServiceLocator.Resolve<IProgressIndicator>();
			set => _progressIndicator = value;
		}
	}

	/// <summary>A command that shows its result in an overlay viewer: prepares it, then creates the viewer's preview control.</summary>
	public abstract partial class OverlayViewerCommand : StudioCommand
	{
		/// <summary>The preview control made by the last run (no window shows it here).</summary>
		public IDisposable PreviewControl { get; private set; }

		protected abstract System.Threading.Tasks.Task<bool> PrepareOverlayViewerAsync();

		protected abstract IDisposable CreatePreviewControl();

		public override void ExecuteNonInteractive()
		{
			if (PrepareOverlayViewerAsync().Result)
			{
				PreviewControl = CreatePreviewControl();
			}
		}
	}
}

namespace Talrovel.Studio.Engine.Events
{
	/// <summary>Published when the selection of a drawing changed (Sender: the CAD document).</summary>
	public partial class SelectionChangedEvent : GlobalEvent
	{
		public SelectionChangedEvent(object sender, IEnumerable<string> selectedObjectIds)
		{
			Sender = sender;
			SelectedObjectIds = selectedObjectIds?.ToArray() ?? new string[0];
		}

		public IEnumerable<string> SelectedObjectIds { get; }
	}

	public partial class ActiveDocumentChangedEvent
	{
		/// <summary>The container of the new active document (null without one).</summary>
		public IUnityContainer UnityContainer => (Sender as DocumentModel.IDocument)?.UnityContainer;
	}

	/// <summary>Published while a document is being opened, before its plug-in services are registered.</summary>
	public partial class DocumentOpeningEvent : GlobalEvent
	{
	}
}

namespace Talrovel.Studio.Engine.DocumentModel
{
	public partial interface IDocument
	{
		/// <summary>What kind of drawing the document is (null for other documents).</summary>
		IDrawingInfo DrawingInfo { get; }
	}

	public abstract partial class Document
	{
		public IDrawingInfo DrawingInfo => UnityContainer.IsRegistered<IDrawingInfo>() ? UnityContainer.Resolve<IDrawingInfo>() : null;
	}
}

namespace Talrovel.Studio.Engine.Resolver
{
	public partial interface IViewModelFactory
	{
	}

	/// <summary>Creates view models through a container.</summary>
	public abstract partial class ViewModelFactory : IViewModelFactory
	{
		protected ViewModelFactory(IUnityContainer unityContainer)
		{
			Container = unityContainer;
		}

		protected IUnityContainer Container { get; }
	}
}

namespace Talrovel.Studio.Engine.Resources { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Studio.Engine.CommandModel
{
	public abstract partial class StudioCommand
	{
		/// <summary>Text shown while the command runs.</summary>
		public string Description { get; set; }

		/// <summary>Called when the command has ended (the quick fixes of 057 remove their message with it).</summary>
		public System.Action TerminationAction { get; set; }
	}
}
