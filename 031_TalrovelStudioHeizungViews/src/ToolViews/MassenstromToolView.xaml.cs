/*
 * Code-behind for a result tool view docked at the top and bound by attribute to
 * HeizungBerechnenPerspective; after loading its XAML it sets MassenstromViewModelAdapter as its
 * view model type.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Heizung.ViewModels;
using Talrovel.Studio.Hydraulic.Views.ToolViews;
using Talrovel.Studio.UI.WPF.Views;
using System.Windows.Controls;

namespace Talrovel.Studio.Heizung.Views.ToolViews
{
	/// <summary>
	/// Interaction logic for MassenstromToolView.xaml
	/// </summary>
	[ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
	public partial class MassenstromToolView : ErgebnisToolView
	{
		public MassenstromToolView()
			: base(ViewDockingLocation.Top)
		{
			InitializeComponent();
			SetViewModelType(typeof(MassenstromViewModelAdapter));
		}
	}
}
