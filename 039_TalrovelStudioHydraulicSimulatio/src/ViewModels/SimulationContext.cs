/*
 * Tracks the active document and exposes its SimulationViewModel: each ActiveDocumentChangedEvent
 * resolves the view model from a DWG document's own Unity container or clears it, then raises
 * PropertyChanged so bindings refresh.
 */
namespace Talrovel.Studio.Hydraulic.Simulation.ViewModels
{
    using Talrovel.Studio.CadApi.DocumentHandling;
    using Talrovel.Studio.Engine.DocumentModel;
    using Talrovel.Studio.Engine.Events;
    using Talrovel.Studio.Engine.Resolver;
    using Talrovel.Studio.Services;
    using Talrovel.Core.Simulation.UI;
    using System.ComponentModel;
    using Microsoft.Practices.Unity;

    public class SimulationContext : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private static SimulationContext _instance;

        private SimulationContext()
        {
            var globalEventAggregator = ServiceLocator.Resolve<IGlobalEventAggregator>();
            globalEventAggregator.Subscribe<ActiveDocumentChangedEvent>(this.OnActiveDocumentChanged);
        }

        /// <summary>
        /// The first access creates the instance, and its constructor subscribes it to
        /// active-document changes.
        /// </summary>
        public static SimulationContext Instance => _instance ?? (_instance = new SimulationContext());

        public SimulationViewModel SimulationViewModel { get; private set; }

        private void OnActiveDocumentChanged(ActiveDocumentChangedEvent activeDocumentChangedEvent)
        {
            // The null-conditional chain yields null when there are no project services or no
            // active project, which fails the IDwgDocument test and clears the view model.
            var currentDoc = ServiceLocator.Resolve<IProjectServices>()?.ActiveProject?.ActiveDocument;
            if (currentDoc is IDwgDocument)
            {
                SimulationViewModel = currentDoc.UnityContainer.Resolve<SimulationViewModel>();
            }
            else
            {
                SimulationViewModel = null;
            }

            // This is raised on every document change, even when the value stays the same.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.SimulationViewModel)));
        }
    }
}
