/*
 * Selector control that takes its view model from GewerkServiceLocator and asks it to reset the
 * template list whenever the drop-down opens.
 */
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System;
using System.Windows.Controls;

namespace Talrovel.Beschriftung.UI.Views
{
    public partial class BeschriftungsVorlagenSelectorControl : UserControl
    {
        private readonly IBeschriftungsVorlagenSelectorViewModel _viewModel;

        public BeschriftungsVorlagenSelectorControl()
        {
            // DataContext is set before InitializeComponent, so the XAML elements inherit it as
            // soon as they are created.
            DataContext = _viewModel = GewerkServiceLocator.Resolve<IBeschriftungsVorlagenSelectorViewModel>();
            InitializeComponent();
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Called on every drop-down open.
            _viewModel.ResetVorlagen();
        }
    }
}
