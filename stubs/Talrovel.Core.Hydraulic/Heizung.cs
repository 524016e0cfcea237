// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (heating kernel, as the console calculation tools
// (022) call it): the kernel, its result, the options controller over the trade's options. The kernel builds the section model of the loaded network and a result holding its sections (see
// ConsolenTools.cs); it sizes nothing (its sections' heating data say no flow and no pressure loss).
using System;
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Core.Hydraulic.Heizung.Model
{
	public partial interface IHeizungsAuslegungsErgebnis : IAuslegungsErgebnis
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Kernel
{
	[Serializable]
	public partial class HeizungsAuslegungsErgebnis : KernelAuslegungsErgebnis, IHeizungsAuslegungsErgebnis
	{
		public HeizungsAuslegungsErgebnis(TeilstreckenModell teilstreckenModell) : base(teilstreckenModell)
		{
			// The stand-in sizes nothing: each section has the heating data of no flow and no pressure loss.
			foreach (var teilstrecke in Teilstrecken)
			{
				teilstrecke.AuslegungsFall.TeilstreckenDaten ??= new Talrovel.Core.Hydraulic.Heizung.Ergebnisse.HeizungsTeilstreckenDaten { Volumenstrom = Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom.Zero, DruckVerlust = Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust.Zero };
			}
		}
	}

	public partial class HeizungsRechenkern
	{
		public TeilstreckenModell BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, HeizungsOptionen capturingOptions)
			=> TeilstreckenModellErmittlung.Ermittle(network, importierteTeilstreckenMerkmale);

		public IHeizungsAuslegungsErgebnis BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, HeizungsOptionen berechnungOptions)
			=> new HeizungsAuslegungsErgebnis(teilstreckenModell);
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Optionen
{
	public partial interface IHeizungsAuslegungsOptionenController
	{
	}

	/// <summary>The heating options of a document as the kernel reads them.</summary>
	public partial class HeizungsAuslegungsOptionenController : IHeizungsAuslegungsOptionenController
	{
		private readonly Func<HeizungsOptionen> _heizungsoptionen;

		public HeizungsAuslegungsOptionenController(Func<HeizungsOptionen> heizungsoptionen, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, Func<IRohrConfigurationRepository> rohrConfigurationRepositoryFactory)
		{
			_heizungsoptionen = heizungsoptionen;
		}

		public HeizungsOptionen CapturingOptions => _heizungsoptionen();

		public HeizungsOptionen BerechnungOptions => _heizungsoptionen();
	}
}
