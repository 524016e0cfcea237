// Stand-in for the building-services application part Talrovel.Studio.Heizlast: its context (the active drawing's
// CAD document) and its configuration section (defaults).
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Heizlast
{
	public partial class HaustechnikContext
	{
		public static HaustechnikContext Instance { get; } = new HaustechnikContext();

		/// <summary>The CAD document of the active drawing, else null.</summary>
		public ICadDocument ActiveDocument => (ActiveDocumentEventAggregator.ActiveDocument as IDwgDocument)?.CadDocument;
	}
}

namespace Talrovel.Studio.Heizlast.Configuration
{
	public partial class HaustechnikConfigurationSection
	{
		public static HaustechnikConfigurationSection Default { get; } = new HaustechnikConfigurationSection();

		public bool UseLastSymbolAsGroupActiveSymbol { get; set; }

		public bool ClearSymbolFilteronInsterSymbol { get; set; }
	}
}
