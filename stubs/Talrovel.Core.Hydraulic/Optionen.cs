// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (options of the trades), small working
// replacement: a trade's options model holds its option groups (one object per group type, made when first asked
// for), the prefix and product-sequence mappings per symbol and the active pipe sequence per section type and
// medium. A manufacturer's options lie in ProgramData\Manufacturer\<manufacturer id>\<file>.xml (written as the
// persistence stand-in writes objects; a missing file gives empty options). What the persistence part (037) and the
// trade parts read of the options; the option groups hold no values of their own here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Installation;
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Hydraulic.Abwasser.Abflussbeiwerte;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.RohrConfiguration.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Core.Produktfolgen.Contracts;

namespace Talrovel.Core.Hydraulic.Services
{
	/// <summary>The options of a trade as the document uses them.</summary>
	public partial interface IHydraulicOptionen
	{
		string HerstellerId { get; set; }
	}

	/// <summary>The manufacturer's default options of a trade.</summary>
	public partial interface IDefaultHydraulicOptionen
	{
		string HerstellerId { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.RohrConfiguration.Repositories
{
	/// <summary>The active pipe sequence per section type and medium (read only).</summary>
	public partial interface IReadOnlyAktiveRohrfolgenRepository
	{
		string GetAktiveRohrFolgeId(TeilstreckenTyp teilstreckenTyp, Medium medium);
	}

	public partial interface IAktiveRohrfolgenRepository : IReadOnlyAktiveRohrfolgenRepository
	{
		void SetAktiveRohrFolgeId(TeilstreckenTyp teilstreckenTyp, Medium medium, string rohrFolgeId);
	}

	/// <summary>The pipe configuration of a document's options.</summary>
	public partial interface IRohrConfigurationRepository
	{
	}
}

namespace Talrovel.Core.Hydraulic.RohrConfiguration.Model
{
	/// <summary>The active pipe sequence of a section type and medium.</summary>
	[Serializable]
	public partial class AktiveRohrFolge
	{
		public TeilstreckenTyp TeilstreckenTyp { get; set; }
		public Medium Medium { get; set; }
		public string RohrFolgeId { get; set; }
	}

	/// <summary>How a pipe is laid.</summary>
	[Serializable]
	public partial class VerlegeArt
	{
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	/// <summary>The prefix of the component ids of a symbol.</summary>
	[Serializable]
	public partial class SymbolToPrefixMapping
	{
		public string SymbolId { get; set; }
		public string Prefix { get; set; }
	}

	/// <summary>The active product sequence of a symbol.</summary>
	[Serializable]
	public partial class SymbolToProduktfolgeMapping
	{
		public string SymbolId { get; set; }
		public string ProduktfolgeId { get; set; }
	}

	/// <summary>The options of a trade.</summary>
	[Serializable]
	public abstract partial class OptionenModel : IHydraulicOptionen, IDefaultHydraulicOptionen, IAktiveProduktfolgenRepository, IDocumentDataRepository,
		IAktiveRohrfolgenRepository, IRohrConfigurationRepository, IBauteilPrefixRepository
	{
		public string HerstellerId { get; set; }

		/// <summary>The option groups (one per type).</summary>
		public List<object> Optionen { get; set; } = new List<object>();

		public List<SymbolToPrefixMapping> PrefixMappings { get; set; } = new List<SymbolToPrefixMapping>();

		public List<SymbolToProduktfolgeMapping> AktiveProduktFolgen { get; set; } = new List<SymbolToProduktfolgeMapping>();

		public List<AktiveRohrFolge> AktiveRohrFolgen { get; set; } = new List<AktiveRohrFolge>();

		/// <summary>The option group of the type (made and kept when there is none yet).</summary>
		public T LoadObject<T>() where T : new()
		{
			var objekt = Optionen.OfType<T>().FirstOrDefault();
			if (objekt == null)
			{
				objekt = new T();
				Optionen.Add(objekt);
			}
			return objekt;
		}

		public string GetAktiveRohrFolgeId(TeilstreckenTyp teilstreckenTyp, Medium medium)
			=> AktiveRohrFolgen.FirstOrDefault(r => r.TeilstreckenTyp == teilstreckenTyp && r.Medium == medium)?.RohrFolgeId;

		public void SetAktiveRohrFolgeId(TeilstreckenTyp teilstreckenTyp, Medium medium, string rohrFolgeId)
		{
			AktiveRohrFolgen.RemoveAll(r => r.TeilstreckenTyp == teilstreckenTyp && r.Medium == medium);
			AktiveRohrFolgen.Add(new AktiveRohrFolge { TeilstreckenTyp = teilstreckenTyp, Medium = medium, RohrFolgeId = rohrFolgeId });
		}

		public string GetAktiveProduktFolgeId(string bauteilSymbolId)
			=> AktiveProduktFolgen.FirstOrDefault(p => p.SymbolId == bauteilSymbolId)?.ProduktfolgeId;

		public string TryGetPrefix(string symbolId) => PrefixMappings.FirstOrDefault(p => p.SymbolId == symbolId)?.Prefix;

		/// <summary>Takes over the manufacturer's options (option groups and mappings).</summary>
		public void SetzeHerstellerOptionen(OptionenModel herstellerOptionen, string herstellerId)
		{
			HerstellerId = herstellerId;
			Optionen = herstellerOptionen.Optionen.ToList();
			PrefixMappings = herstellerOptionen.PrefixMappings.ToList();
			AktiveProduktFolgen = herstellerOptionen.AktiveProduktFolgen.ToList();
			AktiveRohrFolgen = herstellerOptionen.AktiveRohrFolgen.ToList();
		}

		/// <summary>The manufacturer's options from ProgramData\Manufacturer\&lt;herstellerId&gt;\&lt;fileName&gt;.xml (empty options when there is no such file).</summary>
		public static TOptionen Load<TOptionen>(string herstellerId, string fileName, string programData, IPinkImportUtils pinkImportUtils, string mapName, Derivat derivat)
			where TOptionen : OptionenModel, new()
		{
			var path = Path.Combine(programData ?? string.Empty, "Manufacturer", herstellerId ?? string.Empty, fileName + ".xml");
			if (!File.Exists(path))
			{
				return new TOptionen { HerstellerId = herstellerId };
			}
			using (var stream = File.OpenRead(path))
			{
				return pinkImportUtils.CreatePinkSerializer(mapName).Deserialize<TOptionen>(stream, out _);
			}
		}
	}

	/// <summary>Base of the option groups of the options models.</summary>
	[Serializable]
	public abstract partial class OptionenGruppe : ServiceRuleOptions
	{
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	/// <summary>Options of one section type and medium.</summary>
	public partial interface ITeilstreckenTypSpezifischeOption
	{
		TeilstreckenTyp TeilstreckenTyp { get; }
		Medium Medium { get; }
		Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung Dämmung { get; set; }
		Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? DefaultUmgebungsTemperatur { get; set; }
	}

	[Serializable]
	public partial class TeilstreckenTypSpezifischeOption : ITeilstreckenTypSpezifischeOption
	{
		public TeilstreckenTyp TeilstreckenTyp { get; set; }
		public Medium Medium { get; set; }
		public Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung Dämmung { get; set; } = new Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung();
		public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? DefaultUmgebungsTemperatur { get; set; }
	}

	/// <summary>The options per section type and medium of a trade.</summary>
	[Serializable]
	public partial class TeilstreckenTypSpezifischeOptionen : OptionenGruppe
	{
		public List<TeilstreckenTypSpezifischeOption> TeilstreckenTypen { get; set; } = new List<TeilstreckenTypSpezifischeOption>();
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	[Serializable]
	public partial class TeilstreckenNode
	{
	}
}

namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	using Talrovel.Core.Hydraulic.Model;

	public partial interface IDefaultTrinkwasserOptionen : IDefaultHydraulicOptionen
	{
	}

	/// <summary>The drinking-water options.</summary>
	[Serializable]
	public partial class TrinkwasserOptionen : OptionenModel, IDefaultTrinkwasserOptionen
	{
		public ObservableCollection<Nutzungsart> Nutzungsarten { get; set; } = new ObservableCollection<Nutzungsart>();
		public ObservableCollection<Bauabschnitt> Bauabschnitte { get; set; } = new ObservableCollection<Bauabschnitt>();
		public ObservableCollection<Nutzungseinheit> Nutzungseinheiten { get; set; } = new ObservableCollection<Nutzungseinheit>();
	}

	[Serializable] public partial class BauteilEigenschaftenOptionen : OptionenGruppe { public string VorwandSystemId { get; set; } }
	[Serializable] public partial class MaterialOptionen : OptionenGruppe { }
	[Serializable] public partial class VolumenstromBerechnungsOptionen : OptionenGruppe { }
	[Serializable] public partial class TrinkwasserDimensionierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class ApparateDimensionierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class StagnationBeiTerminierungsbauteilenValidierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class MindestdruckOptionen : OptionenGruppe { }
	[Serializable] public partial class TrinkwasserValidierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class GezeichnetesRohrnetzOptimierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class NennweitenBerechnungsOptionen : OptionenGruppe { }
	[Serializable] public partial class ZirkulationsDimensionierungsOptionen : OptionenGruppe { }
	[Serializable] public partial class TeilstreckenTypDimensionierungOptionen : OptionenGruppe { }
	[Serializable] public partial class DämmOptionen : OptionenGruppe { }
	[Serializable] public partial class ApparateDruckverlust { }
	[Serializable] public partial class ApparateGeschwindigkeit { }
	[Serializable] public partial class AusgeblendetesRohr { }
	[Serializable] public partial class FließwegLängeMitRWert { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Optionen
{
	using Talrovel.Core.Hydraulic.Model;

	public partial interface IDefaultHeizungsOptionen : IDefaultHydraulicOptionen
	{
	}

	public partial interface IHeizungsDimensionierungsOptionen
	{
	}

	/// <summary>The heating options.</summary>
	[Serializable]
	public partial class HeizungsOptionen : OptionenModel, IDefaultHeizungsOptionen
	{
	}

	[Serializable] public partial class HeizungsDimensionierungsOptionen : OptionenGruppe, IHeizungsDimensionierungsOptionen { }
	[Serializable] public partial class DezentraleTweOptionen : OptionenGruppe { }
	[Serializable] public partial class FluidOptionen : OptionenGruppe { }
	[Serializable] public partial class HeizungsBauteileOptionen : OptionenGruppe { }
	[Serializable] public partial class HeizungsHydraulischerAbgleichOptionen : OptionenGruppe { }
	[Serializable] public partial class HeizungsSystemTemperaturOptionen : OptionenGruppe { }
	[Serializable] public partial class NetzabschnittOptionen : OptionenGruppe { }
	[Serializable] public partial class TrinkwasserErwärmungsOptionen : OptionenGruppe { }
}

namespace Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen
{
	public partial interface IAbwasserDimensionierungsOptionen
	{
	}

	public partial interface IGleichzeitigkeit
	{
	}

	public partial interface IAbflussbeiwert
	{
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten
{
	[Serializable]
	public partial class Gleichzeitigkeit : IGleichzeitigkeit
	{
		public string Id { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Abflussbeiwerte
{
	[Serializable]
	public partial class Abflussbeiwert : IAbflussbeiwert
	{
		public string Id { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Optionen
{
	using Talrovel.Core.Hydraulic.Model;

	public partial interface IDefaultAbwasserOptionen : IDefaultHydraulicOptionen
	{
	}

	/// <summary>The waste-water options.</summary>
	[Serializable]
	public partial class AbwasserOptionen : OptionenModel, IDefaultAbwasserOptionen
	{
		public ObservableCollection<Gleichzeitigkeit> Gleichzeitigkeiten { get; set; } = new ObservableCollection<Gleichzeitigkeit>();
		public ObservableCollection<Abflussbeiwert> Abflussbeiwerte { get; set; } = new ObservableCollection<Abflussbeiwert>();
		public AbwasserTeilstreckenOptionen AbwasserTeilstreckenOptionen { get; set; } = new AbwasserTeilstreckenOptionen();
	}

	[Serializable] public partial class AbwasserDimensionierungsOptionen : OptionenGruppe, IAbwasserDimensionierungsOptionen { }
	/// <summary>The component properties of the waste-water options (with the front-wall system, as the drinking-water ones).</summary>
	[Serializable] public partial class AbwasserBauteilEigenschaftenOptionen : Ui.Trinkwasser.OptionViewModels.BauteilEigenschaftenOptionen { }
	[Serializable] public partial class MaterialOptionen : OptionenGruppe { }
	[Serializable] public partial class GleichzeitigkeitsOptionen : OptionenGruppe { }
	[Serializable] public partial class RegenwasserOptionen : OptionenGruppe { }
	[Serializable] public partial class AbwasserTeilstreckenOptionen { public List<AbwasserTeilstreckeOptionen> Teilstrecken { get; set; } = new List<AbwasserTeilstreckeOptionen>(); }
	[Serializable] public partial class AbwasserTeilstreckeOptionen { }
	[Serializable] public partial class BelüftbarerAbwasserTeilstreckenTyp { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfsermittlung
{
	public partial interface INutzungsart
	{
	}

	public partial interface INutzungseinheit
	{
	}

	[Serializable]
	public partial class VerbraucherDaten
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten
{
	[Serializable]
	public partial class Nutzungsart : Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfsermittlung.INutzungsart
	{
		public string Id { get; set; }
		public string Name { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten
{
	[Serializable]
	public partial class Nutzungseinheit : Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfsermittlung.INutzungseinheit
	{
		public string Id { get; set; }
		public string Name { get; set; }
	}
}
