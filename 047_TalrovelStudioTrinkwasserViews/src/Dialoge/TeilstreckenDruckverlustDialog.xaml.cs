using System.Windows;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Views.Dialoge
{
	/// <summary>
	/// Modeless dialog listing the sections of the current drinking-water result.
	/// </summary>
	public partial class TeilstreckenDruckverlustDialog : Window
	{
		public TeilstreckenDruckverlustDialog(TrinkwasserSelectionSingleton trinkwasserSelectionSingleton)
		{
			InitializeComponent();
			DataContext = trinkwasserSelectionSingleton.ErgebnisSelectionViewModel;
		}
	}
}
