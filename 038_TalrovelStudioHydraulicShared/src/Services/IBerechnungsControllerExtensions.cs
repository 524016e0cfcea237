using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

namespace Talrovel.Studio.Hydraulic.Shared.Services
{
	/// <summary>
	/// The calculation controller as the trade's bootstrapper, persistence and hidden commands
	/// use it: loading and storing its inputs and results.
	/// </summary>
	public interface IBerechnungsControllerExtensions : IBerechnungsController
	{
		void InitEventListening();

		void SetMaxFlowpathCount(int maxFlowpathCount);

		void SetErgebnisModell(TeilstreckenModell teilstreckenModell, IAuslegungsErgebnis auslegungsErgebnis);

		void SetEingabenModell(IDictionary<string, TeilstreckenMerkmale> teilstreckenMerkmale);

		/// <summary>The sections of the current network (captured now when needed); throws when they cannot be found.</summary>
		IEnumerable<Teilstrecke> GetTeilstrecken();

		TeilstreckenModell TryGetZuletztBerechnetesTeilstreckenModell(bool nurWennGültig);

		/// <summary>The trade's network with the components captured now (captured when needed).</summary>
		IMutablePipeNetwork GetNetzwerk();

		IDictionary<string, TeilstreckenMerkmale> GetZuletztGeltendeTeilstreckenMerkmale();
	}
}
