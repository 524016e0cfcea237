// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the common face of the quantity
// types, their value in the base unit, so curves (DatenReihe) can interpolate any pair of quantities.
namespace Talrovel.Common.Domaintypes
{
	public partial interface IGröße<T>
	{
		double Basiswert { get; }

		T AusBasiswert(double wert);
	}
}
