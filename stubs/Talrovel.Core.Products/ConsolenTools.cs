// Stand-in for the maker's product data services Talrovel.Core.Produktdaten.Services as the console calculation tools
// (022) register them: the standard flow rates of draw-off points, read from an XML file.
using System.Xml.Linq;

namespace Talrovel.Core.Produktdaten.Services.Contracts
{
	public partial interface INormVolumenstromRepository
	{
	}
}

namespace Talrovel.Core.Produktdaten.Services
{
	internal static class ConsolenToolsNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Produktdaten.Services.NormVolumenströme
{
	/// <summary>The standard flow rates read from an XML file (a missing file throws).</summary>
	public partial class NormVolumenstromRepository : Contracts.INormVolumenstromRepository
	{
		public NormVolumenstromRepository(string fileName)
		{
			Document = XDocument.Load(fileName);
		}

		public XDocument Document { get; }
	}
}
