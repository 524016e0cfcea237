using System.Windows;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten;

namespace Talrovel.Studio.Trinkwasser.Views.Dialoge
{
	/// <summary>
	/// Lists the usage units of the drawing; the chosen one is given to the selected consumers.
	/// </summary>
	public partial class NutzungseinheitenDialog : Window, INutzungseinheitenDialog
	{
		public NutzungseinheitenDialog()
		{
			InitializeComponent();
		}

		private NutzungseinheitenEditorViewModel ViewModel => (NutzungseinheitenEditorViewModel)DataContext;

		public bool? ShowDialog(NutzungseinheitenEditorViewModel viewModel)
		{
			DataContext = viewModel;
			return ShowDialog();
		}

		private void NeuButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(NameTextBox.Text))
			{
				ViewModel.NeueNutzungseinheit(NameTextBox.Text.Trim());
				NameTextBox.Clear();
			}
		}

		private void EntfernenButton_OnClick(object sender, RoutedEventArgs e)
		{
			ViewModel.EntferneAusgewählteNutzungseinheit();
		}

		private void OkButton_OnClick(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
