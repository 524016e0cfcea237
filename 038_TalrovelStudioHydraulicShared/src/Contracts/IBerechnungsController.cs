using System.Collections.Generic;
using System.Threading.Tasks;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;

namespace Talrovel.Studio.Hydraulic.Shared.Contracts
{
	/// <summary>
	/// Calculation controller of one trade in one drawing: captures the sections of the captured
	/// network, calculates them and keeps the last result.
	/// </summary>
	public interface IBerechnungsController
	{
		AuslegungsStatus AuslegungsStatus { get; }

		TeilstreckenErfassungsStatus TeilstreckenErfassungsStatus { get; }

		IImmutableOptions Options { get; }

		void AnfordernZeichnungsErfassung(string oldGewerkId = null);

		void ClearNetwork();

		IEnumerable<Teilstrecke> GetZuletztErfassteTeilstrecken();

		Task<IEnumerable<Teilstrecke>> GetTeilstreckenAsync();

		Task<IAuslegungsErgebnis> GetAuslegungsErgebnisAsync();

		IAuslegungsErgebnis TryGetZuletztBerechnetesAuslegungsErgebnis();
	}
}
