/*
 * Removes the fixed product choice from the sections named by a Teilstrecken exception. For the
 * insulation exception it clears the fixed insulation product sequence; for the other exception it
 * clears the fixed pipe sequence. Execute clears the active selection before changing any section.
 */
using System.Collections.Generic;
using Talrovel.Studio.Hydraulic.Persistence.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Common.UiServices.Messages;

namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	[ApplyQuickfixTo(typeof(InvalidTeilstreckenProduktFestsetzungException))]
	[ApplyQuickfixTo(typeof(InvalidDämmungsProduktFestsetzungException))]
	internal class TeilstreckenProduktFestsetzungAufhebenQuickfix : QuickFix
	{
		private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
		/// <summary>
		/// Chosen once in SetTargetFromObject; it decides for all sections whether insulation or
		/// pipe is reset.
		/// </summary>
		private bool _resetDämmung;
		public IEnumerable<Teilstrecke> Teilstrecken { get; private set; }

		public TeilstreckenProduktFestsetzungAufhebenQuickfix(
			IAktivesSelectionViewModel aktivesSelectionViewModel)
		: base("Aufheben", "Hebt die Produkt-Fixierung auf", null, false)
		{
			_aktivesSelectionViewModel = aktivesSelectionViewModel;
			DeletesMessage = true;
		}

		public override void SetTargetFromObject(object exception)
		{
			// Teilstrecken is assigned only when the object is an InvalidTeilstreckenException;
			// any other object leaves the previous value in place.
			if (exception is InvalidTeilstreckenException invalidTeilstreckenException)
			{
				Teilstrecken = invalidTeilstreckenException.Teilstrecken;
			}
			_resetDämmung = exception is InvalidDämmungsProduktFestsetzungException;
		}

		public override void Execute(object parameter)
		{
			_aktivesSelectionViewModel.ClearSelection();
			foreach (var teilstrecke in Teilstrecken)
			{
				if (_resetDämmung)
				{
					// A section without fixed insulation has nothing to reset and is skipped.
					if (teilstrecke.Merkmale.FestgelegteDämmung != null)
					{
						teilstrecke.Merkmale.FestgelegteDämmung.FestgelegteProduktfolgeId = null;
					}
				}
				else
				{
					// In this branch only the pipe sequence is cleared; any fixed insulation on
					// the section stays as it is.
					teilstrecke.Merkmale.FestgelegteRohrFolgeId = null;
				}
			}
			base.Execute(parameter);
		}
	}
}
