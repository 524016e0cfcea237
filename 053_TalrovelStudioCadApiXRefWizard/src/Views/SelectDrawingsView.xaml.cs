/*
 * The constructor only loads the XAML-defined content of the drawing-selection view.
 */
namespace Talrovel.Studio.CadApi.XRefWizard.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaktionslogik für SelectDrawingsView.xaml
    /// </summary>
    public partial class SelectDrawingsView : UserControl
    {
        public SelectDrawingsView()
        {
            this.InitializeComponent();
        }
    }
}
