/*
 * Offers a quick fix that applies a Teilstrecken feature adjustment supplied by an
 * InvalidTeilstreckenMerkmalException. SetTargetFromObject stores the exception's Teilstrecken,
 * handler, action name and description. Execute clears the active selection and fetches the most
 * recently captured Teilstrecken from the Gewerk's calculation controller. It then runs the
 * handler for each stored Teilstrecke, preferring the captured one with the same TeilstreckenId.
 * The fix is applicable only when the exception carries a handler.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.Hydraulic.Services.Exceptions;
	using Talrovel.Core.Hydraulic.Teilstrecken;
	using Talrovel.Studio.Hydraulic.Shared.Contracts;
	using Talrovel.Studio.Hydraulic.Shared.Gewerke;
	using Talrovel.Studio.Hydraulic.ViewModels.Selection;

	[ApplyQuickfixTo(typeof(InvalidTeilstreckenMerkmalException), false)]
	internal class InvalidTeilstreckenMerkmalQuickfix
		: QuickFix
	{
		private readonly IAktivesSelectionViewModel _aktivesDokumentViewModel;
		private readonly IGewerkSpezifischeFactory<IBerechnungsController> _berechnungsControllerFactory;

		private Action<Teilstrecke> TeilstreckenMerkmalAnpassenHandler { get; set; }

		public InvalidTeilstreckenMerkmalQuickfix(
			IAktivesSelectionViewModel aktivesDokumentViewModel,
			IGewerkSpezifischeFactory<IBerechnungsController> berechnungsControllerFactory)
				: base("Merkmal anpassen", "Passt das Teilstreckenmerkmal an", null)
		{
			this._aktivesDokumentViewModel = aktivesDokumentViewModel;
			this._berechnungsControllerFactory = berechnungsControllerFactory;

			this.DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// Damit Änderung an Selection durchgegeben werden
			// Es bringt ohne SelectionClear nichts...Die UI aktualisiert sich nicht..
			this._aktivesDokumentViewModel.ClearSelection();
			// Materialized once, so each lookup in the loop scans the same array instead of
			// querying the controller again.
			var letzteErfassung = this._berechnungsControllerFactory.Create().GetZuletztErfassteTeilstrecken().ToArray();
			foreach (var teilstrecke in this.Teilstrecken)
			{
				// Merkmal an der richtigen Zeichnung setzen (letzte Zeichnung gewinnt)
				var way = letzteErfassung.FirstOrDefault(ts => ts.TeilstreckenId == teilstrecke.TeilstreckenId) ?? teilstrecke;
				// For example, with stored ids A and B and only B in the last capture, the handler
				// receives the stored A and the captured B.
				this.TeilstreckenMerkmalAnpassenHandler(way);
			}

			base.Execute(parameter);
		}

		public IEnumerable<Teilstrecke> Teilstrecken { get; set; }

		/// <inheritdoc />
		public override void SetTargetFromObject(object exception)
		{
			var invalidTsMerkmal = (InvalidTeilstreckenMerkmalException)exception;
			this.Teilstrecken = invalidTsMerkmal.Teilstrecken;
			this.TeilstreckenMerkmalAnpassenHandler = invalidTsMerkmal.TeilstreckenMerkmalAnpassenHandler;
			this.Text = invalidTsMerkmal.DisplayNameAktion;
			// Unlike the Bauteil variant, a missing description falls back to a fixed text rather
			// than to the action name.
			this.Description = invalidTsMerkmal.DescriptionAktion ?? "Passt das Teilstreckenmerkmal an";
		}

		/// <inheritdoc />
		public override bool IsQuickfixApplicable(object exception)
		{
			// Checks only that a handler exists; the exception is cast directly.
			return ((InvalidTeilstreckenMerkmalException)exception).TeilstreckenMerkmalAnpassenHandler != null;
		}
	}
}
