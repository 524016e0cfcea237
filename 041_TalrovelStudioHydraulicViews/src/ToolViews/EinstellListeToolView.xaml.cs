/*
 * Defines the right-docked set-list result view for the heating calculation perspective, and the
 * shared base that result views derive from. Each result view passes its docking location up to
 * ErgebnisToolView, which forwards it to ToolView with the second argument fixed to true. The view
 * then names StudioToCoreUiViewModelAdapter as its view model type.
 */
using System.Windows;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.Views.Contracts;
using Talrovel.Studio.UI.WPF.Views;
using Microsoft.Practices.Unity;


namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
   /// <summary>
   /// Interaction logic for EinstellListe.
   /// </summary>
   [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
   public partial class EinstellListeToolView
   : ErgebnisToolView
   {
      public EinstellListeToolView()
      : base(ViewDockingLocation.Right)
      {
         InitializeComponent();

         SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
      }
   }

   /// <summary>
   /// Its parameterless constructor docks the view in the SideBar.
   /// </summary>
   public class ErgebnisToolView
   : ToolView,
     ISupportsErgebnisGridStyle
   {
      /// <summary>
      /// Unity fills this through property injection when the view is built by the container, not
      /// in the constructor.
      /// </summary>
      [Dependency]
      public IAktivesSelectionViewModel AktivesSelectionViewModel
      {
         get;
         set;
      }


      public ErgebnisToolView()
      : this(ViewDockingLocation.SideBar)
      {
      }

      /// <summary>
      /// Passes true in the slot that GewerkAbhängigerToolView fills from its isPinned parameter.
      /// </summary>
      public ErgebnisToolView(ViewDockingLocation viewDockingLocation)
      : base(viewDockingLocation, true)
      {
      }
   }
}
