/*
 * Each document opened while the plugin runs gets a simulation core and a view model in its own
 * container. The core comes from the event's container and is configured from default settings.
 * Its start, stop, progress and log events drive the plugin's progress indicator and log box, and
 * a pump product change marks the document modified. Once the CAD document has initialized, a
 * SimulationController built from the Trinkwasser gewerk container's services is registered as
 * well. Every core shares the single progress handle field, so overlapping simulations replace
 * each other's indicator.
 */
#nullable enable
using System;
using System.Windows.Media;
using Talrovel.Common.Printing.ListAndLabel.Views.Controls;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices;
using Talrovel.Common.UiServices.LogBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF.TemplateSelectors;
using Talrovel.Core.Hydraulic.Reporting.Simulation.ReportOptions;
using Talrovel.Core.Hydraulic.Reporting.Simulation.Views.Controls;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Simulation;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Simulation;
using Talrovel.Core.Simulation.Contracts;
using Talrovel.Core.Simulation.Contracts.Events;
using Talrovel.Core.Simulation.Events;
using Talrovel.Core.Simulation.UI;
using Talrovel.Material.TechnicalData.Pumpen;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Simulation.Configuration;
using Talrovel.Studio.Hydraulic.Simulation.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Simulation
{
	public class Plugin : TalrovelPlugin
	{
		#region Members

		private readonly IUnityContainer _unityContainer;
		private readonly IProgressIndicator _progressIndicator;
		/// <summary>
		/// Set while a simulation runs and cleared on stop; one field serves the cores of all
		/// documents.
		/// </summary>
		private IDisposable? _progressDisposable;

		#endregion


		#region Constructor

		/// <summary>
		/// The base constructor receives the plugin's name and its display description.
		/// </summary>
		public Plugin(IUnityContainer unityContainer, IGlobalEventAggregator globalEventAggregator, IProgressIndicator progressIndicator) : base("Talrovel.Studio.Hydraulic.Simulation", "Talrovel.Studio.Hydraulic.Simulation für Talrovel Studio")
		{
			_unityContainer = unityContainer;

			_progressIndicator = progressIndicator;

			// Dokumente, die nach Studio-Start geöffnet werden.
			globalEventAggregator.Subscribe<DocumentOpenedEvent>(OnDocumentOpened);

			SetImage("Images/plugin_32.png");
		}

		#endregion


		#region Overridden Methods

		public override void RegisterGlobalServices(IUnityContainer unityContainer)
		{
			base.RegisterGlobalServices(unityContainer);

			unityContainer.RegisterTypesAssignableFrom<Perspective>();

			unityContainer.RegisterType<IPresetsRepository<SimulationReportOptions>, SimulationReportOptionsRepository>(new ContainerControlledLifetimeManager());
			
			// This is a named registration keyed by the options type's name, so resolving
			// ViewModelWithModel under "SimulationReportOptions" yields the editor view model.
			unityContainer.RegisterType(typeof(ViewModelWithModel), typeof(SimulationReportOptionsEditorViewModel), typeof(SimulationReportOptions).Name);
			
			// Links the editor view model type to its control in the print-options template
			// selector.
			TemplateSelector.MapTypeToControlUsingSelector<PrintOptionsTemplateSelector, SimulationReportOptionsEditorControl>(
				typeof(SimulationReportOptionsEditorViewModel));
		}

		#endregion


		#region Dokument events

		private void OnDocumentOpened(DocumentOpenedEvent e)
		{
			// Anything other than an IDwgDocument with both a CAD document and an engine document
			// is skipped, and nothing is registered for it.
			var document = (e.Sender as IDwgDocument)?.CadDocument?.EngineDocument;
			if (document == null)
			{
				return;
			}

			// The core is resolved from the event's container, but the same instance is then
			// registered in the document's container under IPotableWaterSimulation.
			SimulationCore core = e.UnityContainer.Resolve<SimulationCore>();

			core.AutoSimulate = SimulationConfiguration.Default.AutoSimulate;
			// Unlike the settings next to it, the tolerance is fixed here rather than read from
			// the configuration.
			core.Tolerance = 0.1;
			core.AnimationTime = SimulationConfiguration.Default.AnimationTime;

			core.SimulationStarted += Core_SimulationStarted;
			core.SimulationStoped += Core_SimulationStoped;
			// The lambda captures the document so the handler can mark that document modified; it
			// is never detached.
			core.SimulationPumpProductChanged += (pumpenHandle, newPumpProduct) => Core_SimulationPumpProductChanged(document, pumpenHandle, newPumpProduct);

			core.Progress += Core_Progress;
			core.Log += Core_Log;

			IUnityContainer unityContainer = document.UnityContainer;
			unityContainer.RegisterInstance<IPotableWaterSimulation>(core);

			SimulationViewModel simulationViewModel = new SimulationViewModel(core, unityContainer.Resolve<IMaterialRepository>());
			unityContainer.RegisterInstance(simulationViewModel);

			// only for each opened document within this plugin run, the following method should be executed once.
			EventHandler cadDocumentDocumentInitialized = (_, _) => OnCadDocumentInitialized(document, unityContainer);
			document.CadDocument.DocumentInitialized += cadDocumentDocumentInitialized;

			// It is declared null first so the lambda can refer to itself. On close it detaches
			// both handlers, and after that the drawing's later initializations no longer build a
			// controller.
			EventHandler? drawingClosed = null;
			drawingClosed = (_, _) => {
				document.CadDocument.DocumentInitialized -= cadDocumentDocumentInitialized;
				document.CadDocument.DrawingClosed -= drawingClosed;
			};
			document.CadDocument.DrawingClosed += drawingClosed;
		}

		private void OnCadDocumentInitialized(IDwgDocument document, IUnityContainer unityContainer)
		{
			// Berechnung, event and message services come from the Trinkwasser gewerk container,
			// while the perspective and application controllers come from the document container
			// passed in.
			IUnityContainer gewerkContainer = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk);
			
			IBerechnungsController berechnungsController = gewerkContainer.Resolve<IBerechnungsController>();
			IGewerkAndDocumentEventAggregator gewerkEventService = gewerkContainer.Resolve<IGewerkAndDocumentEventAggregator>();
			var perspectiveController = unityContainer.Resolve<IPerspectiveController>();
			var applicationController = unityContainer.Resolve<IApplicationController>();
			var messageCollection = gewerkContainer.Resolve<IMessageCollection>();
			var ergebnisModelToSimulationModelConverter = gewerkContainer.Resolve<ErgebnisModelToSimulationModelConverter>();
			SimulationController simulationController = new SimulationController(document, gewerkEventService, ergebnisModelToSimulationModelConverter, berechnungsController, perspectiveController, applicationController, new SimulationMessagesAdvisor(messageCollection), messageCollection);

			unityContainer.RegisterInstance(simulationController);
		}

		#endregion Dokument events.


		#region SimulationModel

		private void Core_SimulationPumpProductChanged(IDocument dwgDocument, string pumpenHandle, EingestelltesPumpenProdukt newPumpProduct)
		{
			// Only the modified flag changes; the pump handle and the new product are not used.
			dwgDocument.Modified = true;
		}

		#endregion

		#region Simulation


		/// <summary>
		/// Cancellation reaches the core through e.Cancel, either when the indicator reports
		/// IsCanceled or when setting Description throws OperationCanceledByUserException.
		/// </summary>
		private void Core_Progress(SimulationProgressEventArgs e)
		{
			try
			{
				_progressIndicator.Description = e.Description;

				if (_progressIndicator.IsCanceled)
				{
					e.Cancel = true;
				}
			}
			catch (OperationCanceledByUserException)
			{
				e.Cancel = true;
			}
		}

		private void Core_SimulationStoped(object? sender, EventArgs? e)
		{
			// The null-conditional call makes a stop without a matching start harmless, and
			// clearing the field lets the next start begin fresh.
			_progressDisposable?.Dispose();
			_progressDisposable = null;
		}

		private void Core_SimulationStarted(object? sender, EventArgs e)
		{
			// Any indicator still open is disposed before a new one is shown, so repeated starts
			// never stack.
			_progressDisposable?.Dispose();
			_progressDisposable = _progressIndicator.Show("Simulation wird durchgeführt...");
		}

		private void Core_Log(SimulationLogEventArgs e)
		{
			// The log box is resolved from the constructor's container on every log call.
			ILogBox logBox = _unityContainer.Resolve<ILogBox>();

			// A message that asks for clearing empties the box first and is then written as the
			// first line.
			if (e.ClearLogging)
			{
				logBox.Clear();
			}

			// Only the R, G and B components are used, so Color.FromRgb yields a fully opaque WPF
			// color.
			logBox.WriteLine(e.Message, Color.FromRgb(e.Color.R, e.Color.G, e.Color.B));
		}

		#endregion Simulation
	}
}
