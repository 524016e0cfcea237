// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the time unit Sekunde (named by the heating
// library (028) in a using alias only).
namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct Sekunde
	{
	}
}
