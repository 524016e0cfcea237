// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the right angle.
namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Winkel
	{
		public static readonly Winkel RechterWinkel = FromGrad(90);
	}
}
