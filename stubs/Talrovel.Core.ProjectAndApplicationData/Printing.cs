// Stand-in for the maker's Talrovel.Core.ProjectAndApplicationData (outside code): the project's cover sheet,
// the page header/footer settings and the material settings the parts-list report is handed.
namespace Talrovel.Core.ProjectAndApplicationData.ProjectData
{
	public partial class ProjektDeckblatt
	{
	}
}

namespace Talrovel.Core.ProjectAndApplicationData.ApplicationData
{
	public partial class SeitenLayoutOptionen
	{
		public string Firmenlogo { get; set; }
		public string FußzeileLinks1 { get; set; }
		public string FußzeileLinks2 { get; set; }
		public string FußzeileLinks3 { get; set; }
		public string FußzeileMitte1 { get; set; }
		public string FußzeileMitte2 { get; set; }
		public string FußzeileMitte3 { get; set; }
		public string FußzeileRechts1 { get; set; }
		public string FußzeileRechts2 { get; set; }
		public string FußzeileRechts3 { get; set; }
		public string Kopfzeile1 { get; set; }
		public string Kopfzeile2 { get; set; }
	}

	public partial class MaterialConfiguration
	{
	}
}
