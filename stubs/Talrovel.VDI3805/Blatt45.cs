// Stand-in for the maker's Talrovel.VDI3805 (outside code): the records of VDI 3805 part 45 (sanitary
// objects) that the product adapters read; the object type is the index of the product main group I.
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805.Blatt45.Records
{
	/// <summary>Sanitary object: description and largest drain flow (l/s).</summary>
	public partial class SanitärobjekteGrunddaten : Bauteildaten
	{
		[Feld(1)] public string Produktbeschreibung { get; set; }
		[Feld(2)] public double? MaxAblaufleistung { get; set; }
	}
}

namespace Talrovel.VDI3805.Blatt45
{
	public enum SanitärObjektTyp
	{
	}
}
