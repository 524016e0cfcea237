// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): what the waste-water result view models (023)
// read of a ratio.
namespace Talrovel.Common.Domaintypes
{
	public partial struct Verhältnis
	{
		public static Verhältnis Eins => new Verhältnis(1);

		public double Value => Wert;
	}
}
