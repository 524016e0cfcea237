/*
 * Defines the flow-path data sheet view, which docks in the SideBar. It is tied to both the
 * drinking-water and heating calculation perspectives with AutoShow set, so it opens when either
 * perspective is entered. Like the other result views, it is backed by
 * StudioToCoreUiViewModelAdapter.
 */
using System.Windows;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.Contracts;
using Talrovel.Studio.UI.WPF.Views;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
   /// <summary>
   /// Interaction logic for FließwegDatenblattToolView.xaml
   /// </summary>
   [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective", AutoShow = true, IsForbidden = false)]
   [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective", AutoShow = true, IsForbidden = false)]
   public partial class FließwegDatenblattToolView
   : ErgebnisToolView
   {
      /// <summary>
      /// Passes SideBar explicitly, although it matches the ErgebnisToolView default.
      /// </summary>
      public FließwegDatenblattToolView()
      : base(ViewDockingLocation.SideBar)
      {
         InitializeComponent();
	      
         SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
	      
      }
   }
}
