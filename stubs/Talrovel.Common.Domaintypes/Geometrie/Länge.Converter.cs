// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): Länge from centimetres (converter part 035).
namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Länge
	{
		public static Länge FromCm(double wert) => new Länge(wert * 0.01);
	}
}
