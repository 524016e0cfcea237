/*
 * Defines a tool view base whose data context is refreshed whenever the active trade changes. At
 * construction it resolves the shared selection view model from the ServiceLocator. It then
 * listens for that view model's "AktivesGewerk" property only, and calls UpdateDataContext when
 * that property changes.
 */
using System.ComponentModel;
using System.Windows;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
   public class GewerkAbhängigerToolView
      : ToolView
   {
      public GewerkAbhängigerToolView()
      : this(ViewDockingLocation.Docked)
      { }
      
      public GewerkAbhängigerToolView(
         ViewDockingLocation viewLocation, 
         bool isPinned = true)
         :
         base(viewLocation, isPinned)
      {
         // In the designer the container is not set up, so resolving and subscribing are skipped
         // and AktivesSelectionViewModel stays null there.
         if (!DesignerProperties.GetIsInDesignMode(this))
         {
            AktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
            // Uses a weak event subscription, so the view model does not keep this view alive. The
            // resolved instance must implement INotifyPropertyChanged, or this cast throws.
            PropertyChangedEventManager.AddHandler(
               (INotifyPropertyChanged)AktivesSelectionViewModel,
               OnChangeOfAktivesGewerk,
               "AktivesGewerk");
         }
      }
      
      private void OnChangeOfAktivesGewerk(object sender, System.ComponentModel.PropertyChangedEventArgs args)
      {
         // Both arguments are false for every trade change.
         UpdateDataContext(false, false);
      }
      
      public IAktivesSelectionViewModel AktivesSelectionViewModel
      {
         get;
         set;
      }
   }
}
