/*
 * Defines the flow-paths result view, which docks at the Top. It is registered for three
 * perspectives: drinking-water, heating and wastewater calculation. It uses the same view-model
 * adapter as the other result views.
 */
using System.Windows;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.Contracts;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
   /// <summary>
   /// Interaction logic for FließwegeToolView.xaml
   /// </summary>
   [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
   [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
   [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective")]
   public partial class FließwegeToolView
      : ErgebnisToolView
   {
      public FließwegeToolView()
      : base(ViewDockingLocation.Top)
      {
         InitializeComponent();

	      SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
      }
   }
}
