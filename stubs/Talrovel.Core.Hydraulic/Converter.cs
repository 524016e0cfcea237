// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: what the converter part (035) calls: the
// service that finds the sections of a network, the restoring of fixed products, the drinking-water consumer
// components and their attributes, the capture options of drinking water and the user-value attribute.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic
{
	/// <summary>Marks a property whose value the user gives (copied over when attributes are migrated).</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public partial class UserValuePropertyAttribute : Attribute
	{
		public static IEnumerable<PropertyInfo> GetUserValuePropertyInfos(Type type)
			=> type.GetProperties().Where(p => p.CanWrite && p.IsDefined(typeof(UserValuePropertyAttribute), true));
	}
}

namespace Talrovel.Core.Hydraulic.Services.Auslegung
{
	/// <summary>Finds the sections of a network (with the stored attributes of each section).</summary>
	public partial interface ITeilstreckenModellErmittlungsService<TOptions>
	{
		TeilstreckenModell BerechneTeilstreckenModell(IPipeNetwork netzwerk, IDictionary<string, TeilstreckenMerkmale> merkmale, TOptions options);
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	/// <summary>A component that can carry a product.</summary>
	public partial interface IBauteilMitProdukt : IRohrnetzBauteil
	{
	}

	/// <summary>A component whose product can be fixed by a Datanorm link.</summary>
	public partial interface IBauteilMitDatanormLink : IBauteilMitProdukt
	{
	}

	/// <summary>A component whose product the user can fix.</summary>
	public partial interface IBauteilMitFixemProdukt : IBauteilMitDatanormLink
	{
	}
}

namespace Talrovel.Core.Hydraulic.Persistence.Services
{
	internal static class ConverterNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	/// <summary>Looks up again the products fixed on loaded components (no product data here: nothing to look up).</summary>
	public partial class ProduktWiederherstellungsService
	{
		public void SetzeProdukte(IEnumerable<IBauteilMitDatanormLink> bauteile)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options
{
	/// <summary>Options of the drinking-water section capture.</summary>
	public partial class TrinkwasserErfassungOptions
	{
		public TrinkwasserErfassungOptions(Länge mindestLänge)
		{
			MindestLänge = mindestLänge;
		}

		public Länge MindestLänge { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	/// <summary>Attributes of a single consumer (older versions).</summary>
	[Serializable]
	public partial class EinzelVerbraucherMerkmale : BauteilMerkmale
	{
		public string ZapfStelle { get; set; }
		public string VerbraucherVariante { get; set; }
		public bool IstSpülrelevant { get; set; }
		public string StandardAnbindeArt { get; set; }
		public bool Is30SekundenRegel { get; set; }
		public string DurchflussBerechnungsTypDefault { get; set; }
		public string DurchflussBerechnungsTyp { get; set; }
		public string NutzungsartId { get; set; }
		public string NutzungseinheitId { get; set; }
		public AusstattungsMusterId AusstattungsMusterId { get; set; }
		public string VorwandSystemId { get; set; }
	}

	/// <summary>Attributes of a connection part of a consumer.</summary>
	[Serializable]
	public partial class AnschlussteilMerkmale : BauteilMerkmale
	{
		public string ZapfStelle { get; set; }
		public string VerbraucherVariante { get; set; }
		public bool IstSpülrelevant { get; set; }
		public string StandardAnbindeArt { get; set; }
		public bool Is30SekundenRegel { get; set; }
		public string DurchflussBerechnungsTypDefault { get; set; }
		public string DurchflussBerechnungsTyp { get; set; }
		public string NutzungsartId { get; set; }
		public string NutzungseinheitId { get; set; }
		public AusstattungsMusterId AusstattungsMusterId { get; set; }
		public string VorwandSystemId { get; set; }
	}

	/// <summary>The connection part of a consumer.</summary>
	[Serializable]
	public partial class Anschlussteil : Einbauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	/// <summary>Id of an equipment pattern of a consumer.</summary>
	[Serializable]
	public partial class AusstattungsMusterId
	{
		public string Id { get; set; }

		public override string ToString() => Id;
	}
}
