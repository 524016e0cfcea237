/*
 * Hosts the building-services toolbar on the left side in the drawing, editing, analysis,
 * simulation, labelling, documentation and calculation perspectives. Its DataContext is a
 * HaustechnikToolBarViewModel2 resolved from the Unity container carried by the event whenever a
 * DWG document becomes active. When a selection change leaves nothing selected, it brings the pane
 * tab hosting this view type to the front, except in the three calculation perspectives.
 */
using System.Windows;
using Talrovel.Core.Hydraulic.UI.Common.Events.TransientEvents;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Studio.CadApi.DocumentHandling;
using Microsoft.Practices.Unity;


namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    /// <summary>
    /// Interaction logic for Haustechniktoolview.xaml
    /// </summary>
    [ToolViewBehavior(PerspectiveId = "TrinkwasserZeichnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "HeizungZeichnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "AbwasserZeichnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "HeizlastZeichnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "EditierenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "AlterRechenkernEditierenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "AlterRechenkernBerechnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "AnalysierenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "SimulierenSpülenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "BeschriftenNeuPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "BeschriftenAltPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "DokumentierenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective", AutoShow = true, IsActiveByDefault = true)]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true, IsActiveByDefault = true)]


    public partial class HaustechnikToolView2 : ToolView
    {
        private readonly IPerspectiveController _perspectiveController;

        // The getter yields null while DataContext holds anything other than this view model.
        public HaustechnikToolBarViewModel2 ViewModel
        {
            get => DataContext as HaustechnikToolBarViewModel2;
            set => DataContext = value;
        }

        public HaustechnikToolView2(IGlobalEventAggregator globalEventAggregator,
            IPerspectiveController perspectiveController,
            IAktivesSelectionViewModel aktivesSelectionViewModel)
            : base(ViewDockingLocation.Left, true)
        {
            _perspectiveController = perspectiveController;
            InitializeComponent();
            // Document changes arrive through the selection view model's event, and selection
            // changes arrive through the global aggregator.
            aktivesSelectionViewModel.ActiveDocumentChanged += OnAfterActiveDocumentChanged;

            globalEventAggregator.Subscribe<SelectionChangedEvent>(OnSelectionChanged);
        }

        private void OnSelectionChanged(SelectionChangedEvent e)
        {
            // Only an empty selection triggers this, and any non-empty selection leaves the panes
            // as they are.
            if (!e.SelectedObjectIds.Any())
            {
                // Only a view hosted in a RadPane inside a RadPaneGroup is brought to the front; an
                // unpinned or floating one, or a pane without content, is passed over.
                var pane = (((this.Parent as Telerik.Windows.Controls.RadPane)?.PaneGroup as Telerik.Windows.Controls.RadPaneGroup)?.Items as System.Collections.IEnumerable)?.Cast<Telerik.Windows.Controls.RadPane>().Where(p => p.Content?.GetType() == typeof(HaustechnikToolView2)).FirstOrDefault();
                // The lookup matches on content type, so it takes the first pane in the group that
                // hosts any HaustechnikToolView2, which is this view when only one exists.
                if (pane != null)
                {
                    // In the three calculation perspectives the tab selection is left alone, so
                    // whichever pane is in front there stays in front.
                    if (_perspectiveController.ActivePerspective.Id != "TrinkwasserBerechnenPerspective"
                        && _perspectiveController.ActivePerspective.Id != "HeizungBerechnenPerspective"
                        && _perspectiveController.ActivePerspective.Id != "AbwasserBerechnenPerspective")
                    {
                        // Selecting the pane brings its tab to the front within the pane group.
                        pane.IsSelected = true;
                    }                   
                }
            }
        }

        private void OnAfterActiveDocumentChanged(object sender, Talrovel.Studio.Engine.Events.ActiveDocumentChangedEvent e)
        {
            // Activating a document that is not a DWG document leaves the previous view model in
            // place.
            if (e.Sender is IDwgDocument)
            {
                // Resolved from the container carried by the event, not from a container held by
                // the view, so each activation can yield a different instance.
                ViewModel = e.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();
                // Called after the assignment, so it runs on the newly resolved instance that is
                // now the DataContext.
                ViewModel.RefreshSelectedGewerk();
            }
        }
        
    }
}
