// Stand-in for the maker's Talrovel.Common: what the drinking-water trade (044, 047) calls: the dialog view-model base
// and the message texts of the drinking-water capture (a text is its key and its arguments).
namespace Talrovel.Common.ViewModels
{
	/// <summary>View model of a dialog.</summary>
	public abstract partial class TalrovelDialogViewModel : ViewModelBase
	{
	}
}

namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public static DitaText TW_unbekannteNutzungsart(string nutzungsartId) => new DitaText(nameof(TW_unbekannteNutzungsart), nutzungsartId);
		public static DitaText TW_unbekannteNutzungseinheit(string nutzungseinheitId) => new DitaText(nameof(TW_unbekannteNutzungseinheit), nutzungseinheitId);
	}
}
