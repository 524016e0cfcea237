/*
 * Code-behind for the fill-level tool view, docked in the centre of the wastewater calculation
 * perspective. It hands the fill-level control a callback for the pipe-section options, then sets
 * the view-model type.
 */
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Abwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class FüllungsgradToolView
    {
        public FüllungsgradToolView() : base(ViewDockingLocation.Center, true)
        {
            InitializeComponent();
            // Set after InitializeComponent, because FüllungsgradControl only exists once the XAML
            // has been loaded.
            FüllungsgradControl.AbwasserTeilstreckenOptionsFactory = GetAbwasserTeilstreckenOptions;
            SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
        }

        private AbwasserTeilstreckenOptions GetAbwasserTeilstreckenOptions()
        {
            // Resolves the controller through the service locator on every call, so it follows
            // whatever registration exists at that time, and walks the same option path as the
            // plugin's callback.
            return ServiceLocator.Resolve<IAbwasserAuslegungsOptionenController>().BerechnungOptions.DimensioningOptions
                .AbwasserTeilstreckenOptions;
        }
    }
}
