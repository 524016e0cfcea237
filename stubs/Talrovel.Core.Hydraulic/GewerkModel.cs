// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (trade model): the trades the program knows
// (drinking water, heating, waste water, heat/cooling load), their ids and capture layers (pipes and connections), and the base of the
// events of one drawing and trade.
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Hydraulic.Services.GewerkModel
{
	public partial interface IGewerk
	{
		/// <summary>Id of the trade ("Trinkwasser", "Heizung", ...), also the name of its files in a project archive.</summary>
		string Id { get; }

		/// <summary>Short id of older versions ("TW", "HZ", "AW").</summary>
		string OldId { get; }

		int Priority { get; }

		/// <summary>CAD layers whose entities belong to the trade's network.</summary>
		IEnumerable<string> ZuErfassendeLayer { get; }

		IEnumerable<string> GetPipeLayerIds();

		/// <summary>The media the trade's networks carry.</summary>
		IEnumerable<Talrovel.Common.Domaintypes.Hydraulik.Medium> Medien { get; }
	}

	public partial class Gewerk : IGewerk
	{
		public Gewerk(string id, string oldId, int priority, string[] zuErfassendeLayer, string[] pipeLayerIds)
		{
			Id = id;
			OldId = oldId;
			Priority = priority;
			ZuErfassendeLayer = zuErfassendeLayer;
			_pipeLayerIds = pipeLayerIds;
		}

		private readonly string[] _pipeLayerIds;

		public string Id { get; }

		public string OldId { get; }

		public int Priority { get; }

		public IEnumerable<string> ZuErfassendeLayer { get; }

		public IEnumerable<string> GetPipeLayerIds() => _pipeLayerIds;

		public IEnumerable<Talrovel.Common.Domaintypes.Hydraulik.Medium> Medien { get; set; } = new Talrovel.Common.Domaintypes.Hydraulik.Medium[0];

		public override string ToString() => Id;

		// A trade captures its pipe layers and the layers its components' connections lie on (DEND_*).
		public static readonly Gewerk Trinkwasser = new Gewerk("Trinkwasser", "TW", 1, new[] { "KW", "WW", "ZK", "DEND_TW", "DEND_TWW", "DEND_TWZ" }, new[] { "KW", "WW", "ZK" });
		public static readonly Gewerk Heizung = new Gewerk("Heizung", "HZ", 2, new[] { "VL", "RL", "DEND_VL", "DEND_RL" }, new[] { "VL", "RL" });
		public static readonly Gewerk Abwasser = new Gewerk("Abwasser", "AW", 3, new[] { "SW", "RW", "MW", "DEND_LT", "DEND_SW", "DEND_RW", "DEND_AMW" }, new[] { "SW", "RW", "MW", "DEND_LT" });
		/// <summary>The trade of the older heat/cooling-load part; it has no pipe network of its own.</summary>
		public static readonly Gewerk HeizUndKühlLast = new Gewerk("HeizUndKühlLast", "Heizung", 10, new string[0], new string[0]);

		/// <summary>The pipe-network trades.</summary>
		public static List<Gewerk> Gewerke { get; } = new List<Gewerk> { Trinkwasser, Heizung, Abwasser };
	}

	/// <summary>Base of the events of one drawing (Sender) and trade (Gewerk).</summary>
	public partial class GewerkAndDocumentEvent
	{
		public object Sender { get; set; }

		public IGewerk Gewerk { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts
{
	public static partial class TrinkwasserGewerk
	{
		public static Hydraulic.Services.GewerkModel.Gewerk Gewerk => Hydraulic.Services.GewerkModel.Gewerk.Trinkwasser;
	}
}

namespace Talrovel.Core.Hydraulic.Heizung
{
	public static partial class HeizungsGewerk
	{
		public static Talrovel.Core.Hydraulic.Services.GewerkModel.Gewerk Gewerk => Talrovel.Core.Hydraulic.Services.GewerkModel.Gewerk.Heizung;
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser
{
	public static partial class AbwasserGewerk
	{
		public static Talrovel.Core.Hydraulic.Services.GewerkModel.Gewerk Gewerk => Talrovel.Core.Hydraulic.Services.GewerkModel.Gewerk.Abwasser;
	}
}
