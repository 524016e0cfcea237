/*
 * Connects the latest drinking-water design result to the simulation core and reports the outcome
 * through the shared message collection. Load converts the result into a simulation model on the
 * UI dispatcher, runs the simulation and marks the result successful only when no message reaches
 * Warning level. Each simulation message is linked back to a component, flow path or section when
 * one matches, and is otherwise added as plain text. Events keep this state current: a changed
 * result marks the simulation stale, a new simulation root switches the perspective, and saving
 * the drawing writes changed parameters to the archive or the autosave archive.
 */
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.Trinkwasser.Simulation;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Core.Simulation.Flushing;
using Talrovel.Core.Simulation.Messages;
using Talrovel.Core.Simulation.Network;
using Talrovel.Core.Simulation.Parameter;
using Talrovel.Core.Simulation.Symbols;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.CadApi;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Simulation.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Talrovel.Common;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Simulation.Contracts.Model;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Simulation
{
    public class SimulationController
    {
        /// <summary>
        /// Appended to "MSG_" to form the key of every simulation message added to the collection.
        /// </summary>
        const string SimulationMessageId = "SimulationsMeldung";
        private readonly SimulationMessagesAdvisor _advisor;
        private readonly IApplicationController _applicationController;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IDwgDocument _document;
        private readonly ErgebnisModelToSimulationModelConverter _ergebnisModelToSimulationModelConverter;
        private readonly IMessageCollection _messageCollection;
        private readonly IPerspectiveController _perspectiveController;
        private readonly SimulationParameterManager _simulationParameterManager;
        private readonly SimulationViewModel _simulationViewModel;
        /// <summary>
        /// Model last built by the converter and handed to the simulation core; a failed conversion
        /// returns before SetModel is called.
        /// </summary>
        private dcs _simulationModel;
        public SimulationController(IDwgDocument document,
                                    IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
                                    ErgebnisModelToSimulationModelConverter ergebnisModelToSimulationModelConverter,
                                    IBerechnungsController berechnungsController,
                                    IPerspectiveController perspectiveController,
                                    IApplicationController applicationController,
                                    SimulationMessagesAdvisor advisor,
                                    IMessageCollection messageCollection)
        {
            // Resolved from the document's own Unity container, so the view model and its
            // simulation core belong to this document.
            _simulationViewModel = document.UnityContainer.Resolve<SimulationViewModel>();
            _simulationViewModel.SimulationRootChanged += SimulationRootChanged;
            _simulationViewModel.SimulationCore.MessagesChanged += SimulationCore_MessagesChanged;
            _document = document;
            _ergebnisModelToSimulationModelConverter = ergebnisModelToSimulationModelConverter;
            _berechnungsController = berechnungsController;
            _perspectiveController = perspectiveController;
            _applicationController = applicationController;
            _advisor = advisor;
            _messageCollection = messageCollection;
            gewerkAndDocumentEventAggregator.Subscribe<ErgebnisChangedEvent>(OnErgebnisChanged);
            // Kept in a local so the same delegate instance can be detached again when the drawing
            // closes.
            var saveAsRecoveryFileHandler = new EventHandler<DrawingSavedEventArgs>((o, args) => SaveAsRecoveryFileHandler(document));
            document.CadDocument.DrawingSaveAsRecoveryFile += saveAsRecoveryFileHandler;
            document.CadDocument.DrawingSaved += CadDocument_DrawingSaved;
            // Declared as null first so the lambda below can refer to itself and unsubscribe.
            EventHandler drawingClosedHandler = null;
            // Detaches the recovery-file, saved and closed handlers from the CAD document once the
            // drawing closes.
            drawingClosedHandler = (sender, args) =>
            {
                document.CadDocument.DrawingSaveAsRecoveryFile -= saveAsRecoveryFileHandler;
                document.CadDocument.DrawingClosed -= drawingClosedHandler;
                document.CadDocument.DrawingSaved -= CadDocument_DrawingSaved;
            };
            document.CadDocument.DrawingClosed += drawingClosedHandler;
            _simulationParameterManager = new SimulationParameterManager(_simulationViewModel.SimulationCore);
        }

        /// <summary>
        /// Set to true at the end of a completed simulation run and reset to false when the design
        /// result changes.
        /// </summary>
        public bool IstSimulationAktuell { get; private set; }

        public async Task<ITrinkwasserAuslegungsErgebnis> GetAuslegungsErgebnisAsync()
        {
            // A plain cast, so a result that is not a drinking-water result throws
            // InvalidCastException.
            return (ITrinkwasserAuslegungsErgebnis)await _berechnungsController.GetAuslegungsErgebnisAsync();
        }

        /// <summary>
        /// Skips the work only when the simulation is both current and actually simulated in the
        /// core. Otherwise it reruns it and sets the success flag: messages at Information and
        /// Advice give true, a single Warning gives false.
        /// </summary>
        public void Load(ITrinkwasserAuslegungsErgebnis ergebnis)
        {
            if (IstSimulationAktuell && _simulationViewModel.SimulationCore.IsSimulated)
                return;
            // Background tasks stay disabled while the simulation runs and the flag is computed;
            // the block is disposed even if an exception escapes.
            using (_applicationController.CreateBackgroundTasksDisabledBlock())
            {
                UpdateSimulation(_simulationViewModel, ergebnis);
                ergebnis.HasBeenComputedSuccessfully = _messageCollection.Messages.All(m =>
                    m.Level < MessageLevel.Warning);
            }
        }

        public void SaveChangedParameters()
        {
            // Writes to the main archive; the same call runs after each save of the drawing.
            _simulationParameterManager.SaveChangedParameters(_document.Archive);
        }

        private void CadDocument_DrawingSaved(object sender, DrawingSavedEventArgs e)
        {
            SaveChangedParameters();
        }

        /// <summary>
        /// Shifts each simulation severity one level down, so only Fehler messages reach Warning
        /// and can make a result unsuccessful. Any other enum value throws ArgumentException.
        /// </summary>
        private MessageLevel GetMessageLevel(SimulationMessageType msgType)
        {
            switch (msgType)
            {
                case SimulationMessageType.Fehler:
                    return MessageLevel.Warning;
                case SimulationMessageType.Warnung:
                    return MessageLevel.Advice;
                case SimulationMessageType.Information:
                    return MessageLevel.Information;
                case SimulationMessageType.Detail:
                    return MessageLevel.Protocol;
                default:
                    throw new ArgumentException("Unbekannter SimulationMessageType.", nameof(msgType));
            }
        }

        private void OnErgebnisChanged(ErgebnisChangedEvent e)
        {
            // Makes the next Load rerun the simulation instead of returning early.
            IstSimulationAktuell = false;
            UpdateMessagesAndErgebnisState();
        }

        private void SaveAsRecoveryFileHandler(IDwgDocument document)
        {
            // Same parameter save as on a normal save, but into the autosave archive used for
            // recovery files.
            _simulationParameterManager.SaveChangedParameters(document.AutoSaveArchive);
        }

        private void SimulationCore_MessagesChanged(object sender, EventArgs e)
        {
            UpdateMessagesAndErgebnisState();
        }

        /// <summary>
        /// Only the exact types Boiler and FlushingSystem switch the perspective, to circulation
        /// and flushing respectively. Subclasses, other types and null leave the current
        /// perspective unchanged.
        /// </summary>
        private void SimulationRootChanged(object sender, SimulationObject simulationObject)
        {
            if (simulationObject == null) return;

            if (simulationObject.GetType() == typeof(Boiler))
            {
                _perspectiveController.ActivatePerspective("SimulierenZirkulationPerspective");
            }

            if (simulationObject.GetType() == typeof(FlushingSystem))
            {
                _perspectiveController.ActivatePerspective("SimulierenSpülenPerspective");
            }
        }

        /// <summary>
        /// Checks the message object in a fixed order: a Symbol with a handle, a FlushingObject
        /// with flow paths, a Section, then a Flowpath. The first kind that applies decides the
        /// result, and a failed lookup there returns null without trying later kinds. For example,
        /// a Section with Id "12" yields an InvalidTeilstreckenException for the section numbered
        /// 12. A null result makes the caller add a plain message.
        /// </summary>
        private TalrovelException TryConvertMessageToException(SimulationMessage dcsMessage,
            ITrinkwasserAuslegungsErgebnis ergebnis)
        {
            // Null when the message object is not a Symbol or has no handle; in that case the
            // remaining kinds are checked.
            var cadHandleOfMessage = (dcsMessage.MsgObject as Symbol)?.Handle;

            if (cadHandleOfMessage != null)
            {
                var bauteil = ergebnis.Bauteile.FirstOrDefault(b => b.ObjectId == cadHandleOfMessage);

                if (bauteil != null)
                {
                    // The component is reported as invalid but is marked as one that must not be
                    // deleted.
                    return new InvalidBauteilException(bauteil, DitaText.Create_Deprecated(dcsMessage.Msg, "MSG_" + SimulationMessageId))
                    {
                        CanDeleteBauteil = false
                    };
                }

                return null;
            }

            var flushingObject = dcsMessage.MsgObject as FlushingObject;

            // The Any check comes first, so reading the first flow path's Id never happens on an
            // empty list.
            if (flushingObject != null && flushingObject.FlushingObjectFlowpathes.Any())
            {
                // Only the first flow path of the flushing object is matched, by comparing the Id
                // with the flow path's running number as text.
                var fließweg =
                    ergebnis.Fließwege.FirstOrDefault(fw => fw.LaufendeNummer.ToString() ==
                                                            flushingObject.FlushingObjectFlowpathes.FirstOrDefault()
                                                                .Id);

                if (fließweg != null)
                {
                    return new InvalidFließwegException(fließweg,
                        DitaText.Create_Deprecated(dcsMessage.Msg, "MSG_" + SimulationMessageId));
                }

                return null;
            }

            var section = dcsMessage.MsgObject as Section;

            if (section != null)
            {
                var teilstrecke = ergebnis.Teilstrecken.FirstOrDefault(ts =>
                    ts.Merkmale.TeilstreckenNummer.ToString() == section.Id);

                if (teilstrecke != null)
                {
                    return new InvalidTeilstreckenException(teilstrecke,
                        DitaText.Create_Deprecated(dcsMessage.Msg, "MSG_" + SimulationMessageId));
                }

                return null;
            }

            var flowPath = dcsMessage.MsgObject as Flowpath;

            if (flowPath != null)
            {
                // Matched the same way as for flushing objects: the running number as text against
                // the Id.
                var fließweg = ergebnis.Fließwege.FirstOrDefault(fw => fw.LaufendeNummer.ToString() == flowPath.Id);

                if (fließweg != null)
                {
                    return new InvalidFließwegException(fließweg,
                        DitaText.Create_Deprecated(dcsMessage.Msg, "MSG_" + SimulationMessageId));
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// A null result is ignored. Otherwise the flag is true only when every collected message
        /// is below Warning.
        /// </summary>
        private void UpdateAuslegungsErgebnisState(IAuslegungsErgebnis auslegungsErgebnis)
        {
            if (auslegungsErgebnis != null)
            {
                var hasBeenComputedSuccessfully = _messageCollection.Messages.All(m =>
                    m.Level < MessageLevel.Warning);
                auslegungsErgebnis.HasBeenComputedSuccessfully = hasBeenComputedSuccessfully;
            }
        }

        /// <summary>
        /// Handles three cases. If no result has been computed, the core is cleared and the out
        /// value is null. If the core has no boilers and no flushing systems, the advisor adds
        /// messages about the pressure stages and circulation plants to simulate. Otherwise each
        /// simulation message is added, linked to its design element where possible.
        /// </summary>
        private void UpdateMessages(out ITrinkwasserAuslegungsErgebnis ergebnis)
        {
            using (_messageCollection.CreateLoggingBlock("Simulation_D59EAA51-34E6-4DDC-BFB2-D5FC7F1D1876", false))
            {
                ergebnis = (ITrinkwasserAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();

                if (ergebnis == null)
                {
                    _simulationViewModel.SimulationCore.Clear();
                    return;
                }

                if (!_simulationViewModel.SimulationCore.Boilers.Any() &&
                    !_simulationViewModel.SimulationCore.FlushingSystems.Any())
                {
                    var druckstufen = ergebnis.GetDruckstufen();
                    _advisor.AddZuSimulierendeSpülAnlagenMessages(druckstufen);
                    var zirkulationsAnlagen = ergebnis.GetZirkulationsAnlagen();
                    _advisor.AddZuSimulierendeZirkulationsAnlagenMessages(zirkulationsAnlagen);
                    return;
                }

                // ToArray takes a snapshot, so changes to the view model's messages during Add do
                // not disturb the loop.
                foreach (var msg in _simulationViewModel.Messages.ToArray())
                {
                    var msgLevel = GetMessageLevel(msg.MsgType);
                    var talrovelException = TryConvertMessageToException(msg, ergebnis);

                    if (talrovelException != null)
                    {
                        // The linked exception keeps the mapped level, so a Fehler message still
                        // counts as Warning.
                        _messageCollection.Add(talrovelException, msgLevel);
                    }
                    else
                    {
                        _messageCollection.Add(new Message(msg.Msg, "MSG_" + SimulationMessageId, GetMessageLevel(msg.MsgType)));
                    }
                }
            }
        }
        private void UpdateMessagesAndErgebnisState()
        {
            // The out value can be null, which the state update tolerates.
            UpdateMessages(out var ergebnis);
            UpdateAuslegungsErgebnisState(ergebnis);
        }

        /// <summary>
        /// Dispatcher.CurrentDispatcher is the dispatcher of the calling thread, and the whole run
        /// executes through it. Results other than drinking-water results throw
        /// NotImplementedException.
        /// </summary>
        private void UpdateSimulation(SimulationViewModel simulationViewModel, IAuslegungsErgebnis ergebnis)
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.ExecuteInUiThread(() =>
            {
                var trinkwasserAuslegungsErgebnis = ergebnis as ITrinkwasserAuslegungsErgebnis;
                if (trinkwasserAuslegungsErgebnis == null)
                    throw new NotImplementedException(
                        "Derzeit wird nur die Simulation des Trinkwasser-Ergebnisses unterstützt.");
                using (_messageCollection.CreateLoggingBlock("Simulation_273815D1-CCC8-4B7A-93D8-BFC82EC3C01C", false))
                {
                    try
                    {
                        // Cast to the drinking-water options because the converter needs their
                        // dimensioning options.
                        var trinkwasserOptionen = (ImTrinkwasserOptionen)_berechnungsController.Options;
                        _simulationModel = _ergebnisModelToSimulationModelConverter.GetSimulationModel(
                            trinkwasserAuslegungsErgebnis,
                            trinkwasserOptionen.TrinkwasserDimensionierungsOptionen);
                    }
                    catch (TalrovelException ex)
                    {
                        // Added at Advice, which is below Warning, so a failed conversion alone
                        // does not mark Load's result as unsuccessful. The early return leaves
                        // IstSimulationAktuell unchanged.
                        _messageCollection.Add(ex, MessageLevel.Advice);
                        return;
                    }
                }

                // The model is set first; stored parameter changes are then loaded through the
                // manager built on this same core, before disinfection is switched off and the
                // simulation runs.
                simulationViewModel.SimulationCore.SetModel(_simulationModel);
                _simulationParameterManager.LoadChangedParameters(_document.Archive);
                simulationViewModel.Disinfect = false;
                simulationViewModel.SimulationCore.Simulation();

                // Reached only if the simulation call returns without throwing, so an exception
                // leaves the simulation marked stale.
                IstSimulationAktuell = true;
            });
        }
    }
}
