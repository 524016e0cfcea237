// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (drinking-water kernel, as the console
// calculation tools (022) call it): the kernel, its result, the options controller over the trade's options and the
// check of the available pressure. The kernel builds the section model of the loaded
// network and a result holding its sections (see ConsolenTools.cs); it sizes nothing.
using System;
using System.Collections.Generic;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	public partial interface ITrinkwasserAuslegungsErgebnis : IAuslegungsErgebnis
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options
{
	public partial class TrinkwasserErfassungOptions
	{
		public TrinkwasserErfassungOptions(Länge mindestLänge, IBauteilPrefixRepository bauteilPrefixRepository) : this(mindestLänge)
		{
			BauteilPrefixRepository = bauteilPrefixRepository;
		}

		public IBauteilPrefixRepository BauteilPrefixRepository { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung
{
	[Serializable]
	public partial class TrinkwasserAuslegungsErgebnis : KernelAuslegungsErgebnis, ITrinkwasserAuslegungsErgebnis
	{
		public TrinkwasserAuslegungsErgebnis(TeilstreckenModell teilstreckenModell) : base(teilstreckenModell)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Kernel
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;

	public partial class TrinkwasserRechenkern
	{
		public TeilstreckenModell BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, TrinkwasserErfassungOptions erfassungOptions)
			=> TeilstreckenModellErmittlung.Ermittle(network, importierteTeilstreckenMerkmale, Talrovel.Core.Hydraulic.Shared.Events.CreateTeilstreckeEvent.NeueTeilstrecke(this, CreateTeilstrecke));

		public IAuslegungsErgebnis BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, TrinkwasserOptionen berechnungOptions)
			=> new TrinkwasserAuslegungsErgebnis(teilstreckenModell);
	}
}

namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	public partial interface ITrinkwasserAuslegungsOptionenController
	{
	}

	public partial class MaterialOptionen
	{
		/// <summary>Single connection lines shorter than this are left out of the section model.</summary>
		public Länge UnterdrückungVonEinzelanschlussLeitungenWennKleinerAls { get; set; }
	}

	/// <summary>The drinking-water options of a document as the kernel reads them.</summary>
	public partial class TrinkwasserAuslegungsOptionenController : ITrinkwasserAuslegungsOptionenController
	{
		private readonly Func<TrinkwasserOptionen> _trinkwasserOptionenFactory;
		private readonly Func<MaterialOptionen> _materialOptionenFactory;

		public TrinkwasserAuslegungsOptionenController(Func<TrinkwasserOptionen> trinkwasserOptionenFactory, Func<BauteilEigenschaftenOptionen> bauteilEigenschaftenOptionenFactory, Func<MaterialOptionen> materialOptionenFactory)
		{
			_trinkwasserOptionenFactory = trinkwasserOptionenFactory;
			_materialOptionenFactory = materialOptionenFactory;
		}

		public MaterialOptionen MaterialOptionen => _materialOptionenFactory();

		public IBauteilPrefixRepository BauteilPrefixRepository => _trinkwasserOptionenFactory();

		public TrinkwasserOptionen BerechnungOptions => _trinkwasserOptionenFactory();
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung
{
	/// <summary>Checks the pressure available at the draw-off points of a result.</summary>
	public partial interface IVerfügbarerDruckÜberprüfungsRegel
	{
		void PrüfeVerfügbarenDruck(IAuslegungsErgebnis auslegungsErgebnis);
	}
}
