/*
 * User control whose DataContext follows the ErgebnisSelectionViewModel of the shared active
 * selection view model. It re-reads that property whenever the view model raises any
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaktionslogik für FließwegSpinControl.xaml
    /// </summary>
    public partial class FließwegSpinControl : UserControl
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

        public FließwegSpinControl()
        {
            this.InitializeComponent();

            // In the designer the lookup is skipped, leaving _aktivesSelectionViewModel null and
            // DataContext unset.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                _aktivesSelectionViewModel = ServiceLocator.Resolve<IAktivesSelectionViewModel>();
                // PropertyChangedEventManager holds the subscription weakly. The empty property
                // name makes every property change trigger an update.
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
            DataContext = _aktivesSelectionViewModel.ErgebnisSelectionViewModel;
        }
    }
}
