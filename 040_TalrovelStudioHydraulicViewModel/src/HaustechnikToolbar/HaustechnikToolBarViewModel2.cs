/*
 * Drives the Haustechnik toolbar by keeping the selected trade, its view model and its panels in
 * step with the Gewerk controller, the active selection view model and the engine's service
 * locator. The constructor resolves one GewerkViewModel per available trade, picks the initial
 * trade and subscribes to perspective, active-document and global property events of the engine
 * document. Selecting a trade sets it on the controller and hands it to the selection view model.
 * That view model's callback then switches SelectedGewerkViewModel and raises the change
 * notification. A perspective change activates the matching panel and clears the undo stack.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.WPF.Annotations;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.UiConfiguration;
using Talrovel.Studio.UI.WPF.ViewModels;
using Microsoft.Practices.Unity;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class HaustechnikToolBarViewModel2 : INotifyPropertyChanged
    {
        private readonly ICadDocument _cadDocument;
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private GewerkViewModel _selectedGewerkViewModel;
        private IGewerk _selectedGewerk;
      
        public HaustechnikToolBarViewModel2(
            IGewerkController gewerkController, 
            Engine.CommandModel.ICommandInterpreter commandInterpreter, 
            CommandHelpViewModel commandHelpViewModel, 
            Engine.DocumentModel.IActiveDocumentEventAggregator activeDocumentEventAggregator, 
            ICadDocument cadDocument, 
            IAktivesSelectionViewModel aktivesSelectionViewModel,
            HydraulicUiConfiguration initialConfiguration)
        {
            _cadDocument = cadDocument;
            _aktivesSelectionViewModel = aktivesSelectionViewModel;

            GewerkController = gewerkController;
            CommandInterpreter = commandInterpreter;
            CommandHelpViewModel = commandHelpViewModel;

            // Each view model is resolved from its own trade's container of the engine document.
            // Later lookups use Single by trade, so every selectable trade has to appear in this
            // array.
            AvailableGewerkeViewModels = GewerkController
                .VerfügbareGewerke
                .Select(g => cadDocument.EngineDocument.GetGewerkContainer(g).Resolve<GewerkViewModel>()).ToArray();
            // An empty AktiveGewerkId keeps the controller's active trade; otherwise the id has to
            // match exactly one available trade, or Single throws.
            if (string.IsNullOrEmpty(initialConfiguration.AktiveGewerkId))
                SelectedGewerk = GewerkController.AktivesGewerk;
            else
                SelectedGewerk = GewerkController.VerfügbareGewerke.Single(g => g.Id == initialConfiguration.AktiveGewerkId);
            // Sets the trade's active medium to its first medium, or to the default value when the
            // trade has no media.
            SelectedGewerk.ActiveMedium = SelectedGewerk.Medien.FirstOrDefault();
            
            activeDocumentEventAggregator.Subscribe<PerspectiveChangedEvent>(OnPerspectiveChanged, cadDocument.EngineDocument);
            activeDocumentEventAggregator.Subscribe<Engine.Events.ActiveDocumentChangedEvent>(ActiveDocumentChanged, cadDocument.EngineDocument);
            activeDocumentEventAggregator.Subscribe<Engine.Events.PropertyChangedEvent>(OnGlobalPropertyChanged, cadDocument.EngineDocument);
        }
        
        public GewerkViewModel[] AvailableGewerkeViewModels { get; }
        public CommandHelpViewModel CommandHelpViewModel { get; set; }
        public Engine.CommandModel.ICommandInterpreter CommandInterpreter { get; set; }
        public IDrawingInfo DrawingInfo => _cadDocument.EngineDocument.DrawingInfo;
        public IGewerkController GewerkController { get; }
        public IGewerk SelectedGewerk
        {
            get => _selectedGewerk;
            set => SelectGewerk(value);
        }
        /// <summary>
        /// Runs the whole selection again for the current trade, then refreshes the active panel of
        /// its view model.
        /// </summary>
        public void RefreshSelectedGewerk()
        {
            SelectGewerk(_selectedGewerk);
            SelectedGewerkViewModel.RefreshActivePanel();
        }
        private void SelectGewerk(IGewerk gewerkToSelect)
        {
            _selectedGewerk = gewerkToSelect;
            GewerkController.AktivesGewerk = _selectedGewerk;
            // SelectedGewerkViewModel and the SelectedGewerk notification are updated only inside
            // the callback handed to the selection view model, not directly here.
            _aktivesSelectionViewModel.AktiviereGewerk(_selectedGewerk, () => OnActivateGewerkInSelectionViewModel(gewerkToSelect));
        }
        private void OnActivateGewerkInSelectionViewModel(IGewerk gewerkToSelect)
        {
            // If the trade has no active medium yet, its DefaultMedium is assigned; the value of
            // the conditional expression is discarded.
            var _ = _selectedGewerk.ActiveMedium == default(Medium) ? _selectedGewerk.ActiveMedium = SelectedGewerk.DefaultMedium : default(Medium);

            SelectedGewerkViewModel = AvailableGewerkeViewModels.Single(vm => vm.Gewerk == gewerkToSelect);
            OnPropertyChanged(nameof(SelectedGewerk));
        }

        public GewerkViewModel SelectedGewerkViewModel
        {
            get => _selectedGewerkViewModel;
            set
            {
                // Assigning the same view model again does nothing, so there is no panel
                // reactivation and no notification.
                if (_selectedGewerkViewModel == value) return;
                _selectedGewerkViewModel = value;
                // Re-activates the view model's current panel without forcing a refresh and
                // without switching the perspective.
                _selectedGewerkViewModel?.ActivatePanel(_selectedGewerkViewModel.ActivePanel, forceRefresh: false, activatePerspective: false);
                OnPropertyChanged(nameof(SelectedGewerkViewModel));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnPerspectiveChanged(PerspectiveChangedEvent perspectiveChangedEvent)
        {
            // Only the panels of the selected trade are searched; when none belongs to the new
            // perspective, the active panel stays unchanged.
            var panel = SelectedGewerkViewModel.Panels.FirstOrDefault(p => p.PerspektiveId == perspectiveChangedEvent.NewPerspektive.Id);
            if (panel != null)
            {
                SelectedGewerkViewModel.ActivePanel = panel;
            }

            // The undo stack is cleared on every perspective change, whether or not a panel
            // matched.
            _cadDocument.ClearUndoStack();
        }

        private void ActiveDocumentChanged(Engine.Events.ActiveDocumentChangedEvent args)
        {
            UpdateUnityContainerVonServiceLocator(args.Sender as Engine.DocumentModel.IDocument, SelectedGewerk);
        }
        private void OnGlobalPropertyChanged(Engine.Events.PropertyChangedEvent args)
        {
            // Only the global property AktivesGewerk is handled, and its value is compared with
            // each trade's OldId.
            if (args.PropertyName != "AktivesGewerk") return;

            var aktivesGewerk = (Gewerk)AvailableGewerkeViewModels.FirstOrDefault(vm => vm.Gewerk.OldId == args.PropertyValue)?.Gewerk;

            // The service locator is switched before SelectedGewerk is assigned, so the selection
            // that follows already runs with this trade's container in place.
            UpdateUnityContainerVonServiceLocator(_cadDocument.EngineDocument, aktivesGewerk);
            SelectedGewerk = aktivesGewerk;
        }
        /// <summary>
        /// Picks a container in this order: the trade's container of the document, then the
        /// document's own container, then the global container when the document is null.
        /// </summary>
        private void UpdateUnityContainerVonServiceLocator(Engine.DocumentModel.IDocument document, IGewerk gewerk)
        {
            var gewerkUnityContainer = document.TryGetGewerkContainer(gewerk);
            if (gewerkUnityContainer != null)
                Engine.Resolver.ServiceLocator.SetUnityContainer(gewerkUnityContainer);
            else
                Engine.Resolver.ServiceLocator.SetUnityContainer(document?.UnityContainer ?? Engine.Resolver.ServiceLocator.GlobalUnityContainer);
        }
    }
}
