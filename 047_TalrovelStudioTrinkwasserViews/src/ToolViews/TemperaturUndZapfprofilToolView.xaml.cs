/*
 * Declares a right-docked ToolView for the "TrinkwasserBerechnenPerspective" perspective whose
 * code-behind matches DruckVerlaufToolView except for the class name.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class TemperaturUndZapfprofilToolView : ToolView
    {
        public TemperaturUndZapfprofilToolView() : base(ViewDockingLocation.Right, true)
        {
            InitializeComponent();
            // Uses the same view model type as DruckVerlaufToolView, so a change to that type
            // affects both views.
            SetViewModelType(typeof (DruckUndTemperaturVerlaufToolViewViewModel));
        }

  

   
    }
}
