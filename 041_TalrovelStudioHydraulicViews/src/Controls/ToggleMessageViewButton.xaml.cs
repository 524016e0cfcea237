/*
 * Button control bound to a ToggleMessageViewButtonViewModel built around the single
 * MessageViewToolView registered with the docking manager and its ControlViewModel.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.ToolViews;
using Talrovel.Studio.UI.WPF.Services.Docking;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaktionslogik für ToggleMessageViewButton.xaml
    /// </summary>
    public partial class ToggleMessageViewButton : UserControl
    {
        public ToggleMessageViewButton()
        {
            this.InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // Single throws unless the docking manager holds exactly one MessageViewToolView,
                // so the control can only be created once that view is registered.
                var view = ServiceLocator.Resolve<IDockingManager>().GetViews<MessageViewToolView>().Single();
                this.DataContext = new ToggleMessageViewButtonViewModel(view, view.ControlViewModel);
            }
        }
    }
}
