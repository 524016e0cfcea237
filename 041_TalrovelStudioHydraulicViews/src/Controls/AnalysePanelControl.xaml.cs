/*
 * Code-behind for a panel that, whenever its data context changes, hands the nested analysis view
 * model of its own view model down to the inner AnalyseControl.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
	/// <summary>
	/// Interaction logic for AnalysePanelControl.xaml
	/// </summary>
    public partial class AnalysePanelControl
    {
	    public AnalysePanelControl()
	    {
	        InitializeComponent();
	    }

	    public AnalysePanelViewModel ViewModel => DataContext as AnalysePanelViewModel;

	    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	    {
	        // Leaves AnalyseControl untouched when the new context is null or not an
	        // AnalysePanelViewModel.
	        if(ViewModel == null) return;

	        AnalyseControl.DataContext = ViewModel.AnalyseViewModel;
	    }
	}
}
