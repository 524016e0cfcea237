// Stand-in for the maker's Talrovel.Common (outside code): the message texts the heating library (028) raises.
namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public static DitaText EinkammernVerteilerHatKeinEindeutigesMedium() => new DitaText(nameof(EinkammernVerteilerHatKeinEindeutigesMedium));
	}
}
