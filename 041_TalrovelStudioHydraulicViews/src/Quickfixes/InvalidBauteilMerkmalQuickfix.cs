/*
 * Offers a quick fix whose action comes from an InvalidBauteilMerkmalException.
 * SetTargetFromObject takes the exception's adjustment handler, action name and description.
 * Execute clears the active selection and applies that handler to each component in
 * RohrnetzBauteile before calling the base Execute. The fix counts as applicable only when the
 * exception supplies a handler.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System;
	using System.Collections.Generic;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;
	using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
	using Talrovel.Studio.Hydraulic.ViewModels.Selection;

	[ApplyQuickfixTo(typeof(InvalidBauteilMerkmalException), false)]
	internal class InvalidBauteilMerkmalQuickfix
		: BauteileQuickfix
	{
		private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

		/// <summary>
		/// Set only in SetTargetFromObject; Execute invokes it once per component, so it must be
		/// non-null by then.
		/// </summary>
		private Action<IRohrnetzBauteil> BauteilMerkmalAnpassenHandler { get; set; }

		public InvalidBauteilMerkmalQuickfix(
			IAktivesSelectionViewModel aktivesSelectionViewModel)
				: base("Merkmal anpassen", "Passt das Bauteil-Merkmal an")
		{
			this._aktivesSelectionViewModel = aktivesSelectionViewModel;
			this.DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// Damit Änderung an Selection durchgegeben werden
			// Es bringt ohne SelectionClear nichts...Die UI aktualisiert sich nicht..
			this._aktivesSelectionViewModel.ClearSelection();
			foreach (var rohrnetzBauteil in this.RohrnetzBauteile)
			{
				this.BauteilMerkmalAnpassenHandler(rohrnetzBauteil);
			}

			base.Execute(parameter);
		}

		public override IEnumerable<IRohrnetzBauteil> RohrnetzBauteile { get; set; }

		/// <inheritdoc />
		public override void SetTargetFromObject(object exception)
		{
			// The base call runs first, so the Text and Description assigned afterwards come from
			// the exception; a missing description falls back to the action name.
			base.SetTargetFromObject(exception);
			var invalidBauteilMerkmalQuickfix = (InvalidBauteilMerkmalException)exception;
			this.BauteilMerkmalAnpassenHandler = invalidBauteilMerkmalQuickfix.BauteilMerkmalAnpassenHandler;
			this.Text = invalidBauteilMerkmalQuickfix.DisplayNameAktion;
			this.Description = invalidBauteilMerkmalQuickfix.DescriptionAktion ?? this.Text;
		}

		/// <inheritdoc />
		public override bool IsQuickfixApplicable(object exception)
		{
			// Checks only that a handler exists; the exception is cast directly.
			return ((InvalidBauteilMerkmalException)exception).BauteilMerkmalAnpassenHandler != null;
		}
	}
}
