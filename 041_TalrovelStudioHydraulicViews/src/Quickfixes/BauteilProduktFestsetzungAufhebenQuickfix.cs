/*
 * Offers a quick fix that removes the fixed product choice from pipe network components.
 * SetBauteile stores the faulty components. Execute first clears the active selection, then sets
 * both the fixed Datanorm link and the fixed product sequence id of each component to null, and
 * finally calls the base Execute.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Studio.Hydraulic.Persistence.Exceptions;
	using Talrovel.Core.Hydraulic.Services.QuickFixes;
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;
	using Talrovel.Studio.Hydraulic.ViewModels.Selection;

	[ApplyQuickfixTo(typeof(InvalidBauteilProduktFestsetzungException), false)]
	internal class BauteilProduktFestsetzungAufhebenQuickfix
		: BauteileQuickfix, IRohrnetzBauteileQuickFix
	{
		private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

		public BauteilProduktFestsetzungAufhebenQuickfix(
			IAktivesSelectionViewModel aktivesSelectionViewModel)
				: base("Aufheben", "Hebt die Produkt-Fixierung auf")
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
				// Both fixed values are cleared together, so neither the link nor the sequence id
				// keeps pinning a product.
				rohrnetzBauteil.Merkmale.FestgelegterDatanormLink = null;
				rohrnetzBauteil.Merkmale.FestgelegteProduktfolgeId = null;
			}

			base.Execute(parameter);
		}

		/// <inheritdoc />
		public IRohrnetzBauteileQuickFix SetBauteile(params IRohrnetzBauteil[] fehlerhafteBauteile)
		{
			// Stores the array as given and returns this so the call can be chained; called with
			// no arguments, the array is empty and Execute changes no component.
			this.RohrnetzBauteile = fehlerhafteBauteile;
			return this;
		}
	}
}
