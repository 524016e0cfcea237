// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (components): the kinds of components of a
// network (built-in parts, T-pieces), the rule that finds T-pieces and the media of the drawing layers.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic
{
	/// <summary>A construction phase of a project.</summary>
	[Serializable]
	public partial class Bauabschnitt
	{
		public string Id { get; set; }

		public string Name { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	/// <summary>A built-in part of a section: a component or one of its parts (HauptBauteil: the component).</summary>
	[Serializable]
	public partial class Einbauteil : RohrnetzBauteil
	{
		public RohrnetzBauteil HauptBauteil { get; set; }

		/// <summary>Id of the part within its component: the component's object id (and the part's name when it is a part).</summary>
		public string BerechneIdVonEinbauteil()
		{
			var haupt = HauptBauteil ?? this;
			return ReferenceEquals(haupt, this) ? haupt.ObjectId : haupt.ObjectId + "_" + Name;
		}
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile
{
	[Serializable]
	public partial class Tstück : RohrnetzBauteil
	{
		public override bool IstGeneriertesBauteil => true;
	}
}

namespace Talrovel.Core.Hydraulic.Services.TeilstreckenErkennung
{
	/// <summary>Finds the T-pieces of a network (where three pipes meet) and adds them (the kernel's rule is not here: it adds none).</summary>
	public partial class TstückErfassungsRegel<TStückType> where TStückType : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.Tstück, new()
	{
		public void Execute(IMutablePipeNetwork network)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Extensions
{
	public static partial class HydraulicExtensions
	{
	}
}

namespace Talrovel.Core.Hydraulic.LayerColors
{
	/// <summary>The medium a drawing layer carries.</summary>
	public static partial class LayerMappingService
	{
		private static readonly Dictionary<string, Medium> Medien = new Dictionary<string, Medium>(StringComparer.OrdinalIgnoreCase)
		{
			{ "DEND_TW", Medium.Trinkwasser },
			{ "DEND_TWW", Medium.Warmwasser8060 },
			{ "DEND_TWZ", Medium.Warmwasser8060 },
			{ "DEND_VL", Medium.HeizungswasserVorlauf },
			{ "DEND_RL", Medium.HeizungswasserRücklauf },
			{ "SW", Medium.Schmutzwasser },
			{ "RW", Medium.Regenwasser },
			{ "MW", Medium.Mischwasser },
			{ "DEND_LT", Medium.Lüftung },
			// The capture layers of the drinking-water trade: cold water, hot water, circulation.
			{ "KW", Medium.Kaltwasser },
			{ "WW", Medium.Trinkwarmwasser },
			{ "ZK", Medium.Zirkulation },
			// The capture layers of the heating trade: flow, return.
			{ "VL", Medium.HeizungswasserVorlauf },
			{ "RL", Medium.HeizungswasserRücklauf },
			// The connection layers of the waste-water components (after the pipe layers of their media).
			{ "DEND_SW", Medium.Schmutzwasser },
			{ "DEND_RW", Medium.Regenwasser },
			{ "DEND_AMW", Medium.Mischwasser }
		};

		/// <summary>The medium of the layer, null for a layer that carries none.</summary>
		public static Medium? TryGetMediumOfLayer(string layerId)
			=> layerId != null && Medien.TryGetValue(layerId, out var medium) ? medium : (Medium?)null;
	}
}
