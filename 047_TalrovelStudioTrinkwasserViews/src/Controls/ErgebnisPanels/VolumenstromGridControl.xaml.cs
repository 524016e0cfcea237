/*
 * Highlights the peak-flow summary row of the volume flow grid by giving it a light grey
 * background and bold text as each row loads.
 */
using System.Windows.Controls;
using System.Windows.Media;
using Talrovel.Studio.Hydraulic.ViewModels.UiHelpers;
using Telerik.Windows.Controls.GridView;

namespace Talrovel.Studio.Trinkwasser.Views.Controls.ErgebnisPanels
{
    /// <summary>
    /// Interaktionslogik für VolumenstromGridControl.xaml
    /// </summary>
    public partial class VolumenstromGridControl : UserControl
    {
        public VolumenstromGridControl()
        {
            InitializeComponent();
        }

        private void GridView2_OnRowLoaded(object sender, RowLoadedEventArgs e)
        {
            // The label match is an exact, case-sensitive comparison, and rows holding any other
            // item type or label keep the default styling.
            if (e.Row.Item is VolumenstromAufteilungHelper helper && helper.Bezeichnung == "Spitzendurchfluss")
            {
                e.Row.Background = new SolidColorBrush(Color.FromRgb(241, 241, 241));
                e.Row.FontWeight = System.Windows.FontWeights.Bold;
            }
        }
    }
}
