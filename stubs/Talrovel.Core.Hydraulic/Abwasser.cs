// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (waste-water kernel, as the console calculation
// tools (022) call it): the kernel, its result, the options controller over the trade's options with the rainfall of
// the project's postcode, and the rainfall and maximum geodetic height data read from the
// program data (Abwasser\Regenspenden.xml: <Regenspende Plz="..." Wert="l/(s*ha)"/>; Abwasser\MaximaleGeodätischeHöhen.xml).
// The kernel builds the section model of the loaded network and a result holding its sections and the rainfall (see
// ConsolenTools.cs); it sizes nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Hydraulic.Abwasser.Kernel;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Services.Auslegung.RegenwasserBerechnung;
using Talrovel.Core.Hydraulic.Abwasser.Services.Validation.ErgebnisValidierung.MaximaleGeodätischeHöhe;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.Products;

namespace Talrovel.Core.Hydraulic.Abwasser.Model
{
	public partial interface IAbwasserAuslegungsErgebnis : IAuslegungsErgebnis
	{
		/// <summary>Rainfall of the project's postcode in l/(s*ha) (null: none known).</summary>
		double? Regenspende { get; }
	}

	[Serializable]
	public partial class AbwasserAuslegungsErgebnis : KernelAuslegungsErgebnis, IAbwasserAuslegungsErgebnis
	{
		public AbwasserAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, double? regenspende) : base(teilstreckenModell)
		{
			Regenspende = regenspende;
		}

		public double? Regenspende { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Kernel
{
	/// <summary>What the waste-water kernel calculates with: the trade's options and the rainfall of the project.</summary>
	public partial class AbwasserBerechnungsParameter
	{
		public AbwasserOptionen Optionen { get; set; }

		public double? Regenspende { get; set; }
	}

	public partial class AbwasserRechenkern
	{
		public AbwasserRechenkern(IComponentRepository componentRepository, IProductData productData, IProductServices productServices, MaximaleGeodätischeHöheErmittlungsService maximaleGeodätischeHöheErmittlungsService)
		{
		}

		public TeilstreckenModell BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, AbwasserOptionen capturingOptions)
			=> TeilstreckenModellErmittlung.Ermittle(network, importierteTeilstreckenMerkmale);

		public IAbwasserAuslegungsErgebnis BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, AbwasserBerechnungsParameter berechnungOptions)
			=> new AbwasserAuslegungsErgebnis(teilstreckenModell, berechnungOptions.Regenspende);
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Optionen
{
	/// <summary>Gives the postcode of the project.</summary>
	public delegate string ProjektPostLeitZahlGetter();

	public partial interface IAbwasserAuslegungsOptionenController
	{
	}

	/// <summary>The waste-water options of a document as the kernel reads them.</summary>
	public partial class AbwasserAuslegungsOptionenController : IAbwasserAuslegungsOptionenController
	{
		private readonly Func<AbwasserOptionen> _abwasseroptionen;
		private readonly ProjektPostLeitZahlGetter _postLeitZahlErmittler;
		private readonly RegenwasserSpendenErmittlungsService _regenwasserSpendenErmittlungsService;

		public AbwasserAuslegungsOptionenController(Func<AbwasserOptionen> abwasseroptionen, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, Func<IRohrConfigurationRepository> rohrConfigurationRepositoryFactory, ProjektPostLeitZahlGetter postLeitZahlErmittler, RegenwasserSpendenErmittlungsService regenwasserSpendenErmittlungsService)
		{
			_abwasseroptionen = abwasseroptionen;
			_postLeitZahlErmittler = postLeitZahlErmittler;
			_regenwasserSpendenErmittlungsService = regenwasserSpendenErmittlungsService;
		}

		public AbwasserOptionen CapturingOptions => _abwasseroptionen();

		public AbwasserBerechnungsParameter BerechnungOptions => new AbwasserBerechnungsParameter
		{
			Optionen = _abwasseroptionen(),
			Regenspende = _regenwasserSpendenErmittlungsService.TryGetRegenspende(_postLeitZahlErmittler())
		};
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Services.Auslegung.RegenwasserBerechnung
{
	/// <summary>The rainfall per postcode, read from ProgramData\Abwasser\Regenspenden.xml.</summary>
	public partial class RegenwasserSpendenErmittlungsService
	{
		private readonly XDocument _regenspenden;

		public RegenwasserSpendenErmittlungsService(IApplicationFolders applicationFolders)
		{
			_regenspenden = XDocument.Load(Path.Combine(applicationFolders.ProgramData, "Abwasser", "Regenspenden.xml"));
		}

		/// <summary>The rainfall of the postcode in l/(s*ha), null when the data know none.</summary>
		public double? TryGetRegenspende(string plz)
		{
			var wert = _regenspenden.Root.Elements("Regenspende").FirstOrDefault(e => (string)e.Attribute("Plz") == plz)?.Attribute("Wert");
			return wert == null ? (double?)null : double.Parse(wert.Value, CultureInfo.InvariantCulture);
		}
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Services.Validation.ErgebnisValidierung.MaximaleGeodätischeHöhe
{
	/// <summary>The maximum geodetic heights, read from ProgramData\Abwasser\MaximaleGeodätischeHöhen.xml.</summary>
	public partial class MaximaleGeodätischeHöheErmittlungsService
	{
		public MaximaleGeodätischeHöheErmittlungsService(string programData)
		{
			Daten = XDocument.Load(Path.Combine(programData, "Abwasser", "MaximaleGeodätischeHöhen.xml"));
		}

		public XDocument Daten { get; }
	}
}
