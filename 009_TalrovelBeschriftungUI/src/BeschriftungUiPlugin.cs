/*
 * Registers the labeling services and the template dialogs in the Unity container when the plugin
 * loads. It gives each newly created project its label template files. For every trade container
 * of a document, it registers UI services and subscribes to refresh, result-change and
 * option-change events. All three handlers end in ExecuteUpdateBeschriftungsTexteCommand. That
 * method disables the application window on the UI thread, runs
 * AktualisiereBeschriftungsTexteCommand on a background task, and re-enables the window in a
 * finally block.
 */
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Beschriftung.Shared.Services.Positionierung;
using Talrovel.Beschriftung.UI.Commands;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Beschriftung.UI.Views;
using Talrovel.Common;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.UiServices.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.Configuration;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Engine.Services.Document;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Talrovel.Beschriftung.UI
{
    public class BeschriftungUiPlugin : TalrovelPlugin
    {
        #region Properties

        private readonly IUnityContainer _unityContainer;
        private readonly IProjectServices _projectServices;
        private readonly ICommandInterpreter _commandInterpreter;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IApplicationController _applicationController;

        #endregion Properties

        /// <summary>
        /// All dependencies come from the container; the base class receives the plugin's display
        /// name and description.
        /// </summary>
        public BeschriftungUiPlugin(IUnityContainer unityContainer,
            IProjectServices projectServices,
            ICommandInterpreter commandInterpreter,
            IProgressIndicator progressIndicator,
            IApplicationController applicationController)
            : base("CAD Beschriftung",
                   "Beschriften von CAD Zeichnungen")
        {
            _unityContainer = unityContainer;
            _projectServices = projectServices;
            _commandInterpreter = commandInterpreter;
            _progressIndicator = progressIndicator;
            _applicationController = applicationController;
            // Declares the DWG document extensions as the file types this plugin supports.
            SupportedFileExtensions = DwgDocumentFileExtensions;
        }

        #region Methoden überschreiben

        public override void OnLoadingPlugin()
        {
            // Resolving IPositionierungsService from this container yields the bitmap-based
            // implementation.
            _unityContainer.RegisterType<IPositionierungsService,
                                         BitmapPositionierungsService>();
            _unityContainer.RegisterTypesAssignableFrom<IPositionierungsStrategie>();

            _unityContainer.RegisterType<ILegendenService, LegendenService>();

            // Each dialog viewer pairs a view model with its concrete dialog window, so resolving
            // IDialogViewer of that view model opens the matching dialog.
            _unityContainer.RegisterType<IDialogViewer<BeschriftungsVorlagenManagerViewModel>,
                                         DialogViewer<BeschriftungsVorlagenManagerViewModel, BeschriftungsVorlagenManagerDialog>>();

            _unityContainer.RegisterType<IDialogViewer<BeschriftungsVorlagenEditorViewModel>,
                                         DialogViewer<BeschriftungsVorlagenEditorViewModel, BeschriftungsVorlagenEditorDialog>>();

            // Attached only here, so only projects created after the plugin has loaded receive the
            // template files.
            _projectServices.ProjectCreated += ProjectCreated;
        }

        #region Methoden

        /// <summary>
        /// Template files are copied from the user configuration directory first; the install
        /// directory is used only when that call returns false, and the second result is ignored.
        /// </summary>
        private void ProjectCreated(object sender, ProjectEventArgs e)
        {
            const string extension = ".beschriftungsvorlage";

            var kopiert = _projectServices.ActiveProject.ProjectConfiguration.CopyFilesFromUserConfigDir(extension);
            if (kopiert)
            {
                return;
            }

            _ = _projectServices.ActiveProject.ProjectConfiguration.CopyFilesFromInstallConfigDir(extension);
        }

        #endregion Methoden

        public override void RegisterDocumentServices(object documentObject,
                                                      IUnityContainer unityContainer,
                                                      string documentExtension)
        {
            // The cast throws InvalidCastException if documentObject does not implement IDocument.
            var document = (IDocument)documentObject;

            // Base registration runs first, before the per-trade registrations below.
            base.RegisterDocumentServices(document, unityContainer, documentExtension);

            // Tries every known trade; a trade is skipped if the document has no container for it.
            Gewerk.Gewerke.ForEach(gewerk => RegisterGewerkServices(document, gewerk));
        }

        private void RegisterGewerkServices(IDocument document, IGewerk gewerk)
        {
            var gewerkContainer = document.TryGetGewerkContainer(gewerk);
            if (gewerkContainer == null)
            {
                return;
            }

            // The UI services are registered in the trade container before the event aggregator is
            // resolved from that same container.
            BeschriftungsBootStrapperService.RegisterUiGewerkServices(gewerkContainer);

            var eventAggregator = gewerkContainer.Resolve<IGewerkAndDocumentEventAggregator>();

            // The subscription tokens are discarded, so these handlers stay attached for the
            // lifetime of the aggregator.
            _ = eventAggregator.Subscribe<RefreshBeschriftungEvent>(OnRefreshBeschriftung);
            _ = eventAggregator.Subscribe<ErgebnisChangedEvent>(OnErgebnisChanged);
            _ = eventAggregator.Subscribe<HydraulikOptionenChangedEvent>(OnOptionenChanged);
        }

        /// <summary>
        /// Option changes pass no handles, so the command's Handles stays null.
        /// </summary>
        private void OnOptionenChanged(HydraulikOptionenChangedEvent obj)
        {
            ExecuteUpdateBeschriftungsTexteCommand();
        }

        private void OnErgebnisChanged(ErgebnisChangedEvent obj)
        {
            //Das ist wichtig, sonst wird die Beschriftung während der Optimierung ständig angepasst. War auch ein unerwünschter Nebeneffekt.
            if (obj.AuslegungsErgebnis != null)
            {
                ExecuteUpdateBeschriftungsTexteCommand();
            }
        }

        private void OnRefreshBeschriftung(RefreshBeschriftungEvent obj)
        {
            //Nur wenn die Beschriftung assoziativ ist per definition soll in den eingeschränkten Fällen ein Refresh ausgeführt werden.
            if (ExtendedCadConfigurationSection.Default.BeschriftungAssoziativ)
            {
                // Only this handler forwards the event's handles; the other two call with null.
                ExecuteUpdateBeschriftungsTexteCommand(obj.Handles);
            }
        }

        /// <summary>
        /// With handles null, command.Handles is null; with handles {"A1","B2"}, it becomes a
        /// two-element array.
        /// </summary>
        private void ExecuteUpdateBeschriftungsTexteCommand(IEnumerable<string> handles = null)
        {
            // The handlers run on the UI thread: its dispatcher is taken here (on the worker, Dispatcher.CurrentDispatcher
            // is the worker's own), and the window is disabled before the task starts, so no input comes in before the refresh.
            var dispatcher = Dispatcher.CurrentDispatcher;
            // Shared by the UI-thread lambda that sets it and the worker's finally block that
            // disposes it through the same dispatcher.
            IDisposable disabledBlock = null;
            dispatcher.ExecuteInUiThread(() => disabledBlock = _applicationController.CreateApplicationWindowDisabledBlock());
            // The task is not awaited, so the event handler returns at once while the update runs
            // in the background.
            _ = Task.Run(() =>
            {
                IDisposable progressBlock = null;
                try
                {
                    // A fresh command instance is resolved for every update.
                    var command = _commandInterpreter.ResolveCommand<AktualisiereBeschriftungsTexteCommand>();
                    // ToArray takes a snapshot of the handles, so later changes to the caller's
                    // sequence do not affect the run.
                    command.Handles = handles?.ToArray();

                    // The progress indicator is shown only when restricted labeling is not active;
                    // otherwise progressBlock stays null and nothing is disposed.
                    if (!command.IstEingeschränkteBeschriftungAktiv)
                    {
                        progressBlock = _progressIndicator.Show("Beschriften...");
                    }

                    command.ExecuteNonInteractive();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Runs after success or exception alike, so the window is re-enabled in both
                    // cases.
                    progressBlock?.Dispose();
                    dispatcher.ExecuteInUiThread(() => disabledBlock?.Dispose());
                }
            });
        }

        #endregion Methoden überschreiben
    }
}
