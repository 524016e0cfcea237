/*
 * Declares the Nennweitenverteilung tool view, docked on the left. It is offered in the three
 * Berechnen perspectives without default activation or auto show.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.Nennweitenverteilung;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective")]
    public partial class NennweitenverteilungToolView
    {
        /// <summary>
        /// Creates new instance of NennweitenverteilungView
        /// </summary>
        public NennweitenverteilungToolView()
            : base(ViewDockingLocation.Left)
        {
            this.InitializeComponent();
            // NennweitenverteilungsToolViewViewModel is registered by type, after
            // InitializeComponent has built the XAML content.
            SetViewModelType(typeof(NennweitenverteilungsToolViewViewModel));
        }
    }
}
