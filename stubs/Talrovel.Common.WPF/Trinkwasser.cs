// Stand-in for the maker's Talrovel.Common.WPF (outside code): the result-grid style the drinking-water result panels
// (047) set on their grids (nothing is styled here).
namespace Talrovel.Common.WPF.Extensions
{
	public static partial class ErgebnisGridExtensions
	{
		public static void SetErgebnisStyle(this System.Windows.Controls.Control grid)
		{
		}
	}
}
