// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): what the label models (002-005, 050) read.
namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Durchmesser
	{
		public Länge Radius => new Länge(_wert / 2);
	}
}
