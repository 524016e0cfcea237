/*
 * User control whose DataContext tracks the active document and Gewerk of the shared selection
 * view model. Any PropertyChanged from that view model re-runs UpdateDataContext. That method
 * clears the DataContext when no document or Gewerk is active, and otherwise resolves an
 * ITeilstreckenSpinViewModel from the global Unity container.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Controls;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaktionslogik für TeilstreckenSpinControl.xaml
    /// </summary>
    public partial class TeilstreckenSpinControl : UserControl
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

        public TeilstreckenSpinControl()
        {
            this.InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _aktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
                // The empty property name means a change of any property, not only AktivesDokument
                // or AktivesGewerk, re-evaluates the DataContext.
                PropertyChangedEventManager.AddHandler(_aktivesSelectionViewModel, OnPropertyChangedHandler, string.Empty);

                UpdateDataContext();
            }
        }

        private void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs args)
        {
            this.UpdateDataContext();
        }

        private void UpdateDataContext()
        {
            // Both a document and a Gewerk must be active; if either is null, the control is
            // unbound.
            if (_aktivesSelectionViewModel.AktivesDokument == null || _aktivesSelectionViewModel.AktivesGewerk == null)
            {
                DataContext = null;
                return;
            }
            // TryResolveHack may yield null, leaving the control unbound just as in the inactive
            // case. The resolve runs again on every property change.
            DataContext = ServiceLocator.UnityContainer.TryResolveHack<ITeilstreckenSpinViewModel>();
        }
    }
}
