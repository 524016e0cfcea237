// Stand-in for the maker's WPF helper library Talrovel.Common.WPF: what the product-sequence editor (052) names:
// the styled combo box.
using System.Windows.Controls;

namespace Talrovel.Common.WPF.Controls
{
	public partial class TalrovelComboBox : ComboBox
	{
	}
}
