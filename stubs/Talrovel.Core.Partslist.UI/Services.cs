// Stand-in for the maker's Talrovel.Core.Partslist.UI (small working replacement): decides whether a drawing's
// parts list must be recalculated and/or saved before printing, asks the user, and runs what was agreed.
using System;
using System.Threading.Tasks;

namespace Talrovel.Core.Partslist.UI.Services
{
	public enum StücklistenAktion
	{
		Keine,
		Speichern,
		BerechnenUndSpeichern,
	}

	public static partial class StücklistenUpdateLogic
	{
		public static StücklistenAktion UpdateDokumentStückliste(bool berechnet, bool geändert, bool stücklisteExistiert) =>
			!berechnet ? StücklistenAktion.BerechnenUndSpeichern
			: geändert || !stücklisteExistiert ? StücklistenAktion.Speichern
			: StücklistenAktion.Keine;
	}

	public partial class StücklistenActionInterpreter
	{
		public enum Result
		{
			Yes,
			No,
			Cancel,
		}

		private readonly Func<string, Result> _frage;
		private readonly Func<Task<bool>> _berechne;
		private readonly Func<Task<bool>> _speichere;

		public StücklistenActionInterpreter(Func<string, Result> frage, Func<Task<bool>> berechne, Func<Task<bool>> speichere)
		{
			_frage = frage;
			_berechne = berechne;
			_speichere = speichere;
		}

		/// <summary>Nothing to do answers No without asking.</summary>
		public Result Ask(StücklistenAktion aktion) =>
			aktion == StücklistenAktion.Keine ? Result.No
			: _frage(aktion == StücklistenAktion.Speichern
				? "Die Stückliste der aktuellen Zeichnung ist nicht gespeichert. Zeichnung jetzt speichern?"
				: "Die aktuelle Zeichnung ist nicht berechnet. Zeichnung jetzt berechnen und speichern?");

		public async Task<bool> ExecuteAsync(StücklistenAktion aktion)
		{
			if (aktion == StücklistenAktion.BerechnenUndSpeichern && !await _berechne())
			{
				return false;
			}

			return aktion == StücklistenAktion.Keine || await _speichere();
		}
	}
}
