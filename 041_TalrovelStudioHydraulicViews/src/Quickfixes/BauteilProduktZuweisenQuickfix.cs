/*
 * Offers a quick fix that opens the product selection for a component with an invalid product or
 * pump. SetTargetFromObject takes the components from an InvalidBauteilException. Execute switches
 * to the editing perspective, highlights those components and their CAD handles, and lets
 * EditProdukt run the selection for the first component. It publishes the property-grid refresh
 * and pipe-network-changed events and calls the base Execute only when a product was chosen and
 * stored.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System.Linq;
	using Talrovel.Common.Domaintypes;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
	using Talrovel.Core.Hydraulic.Services.Exceptions;
	using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.ProduktZuweisung;
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
	using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
	using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
	using Talrovel.Studio.Engine.Events;
	using Talrovel.Studio.Engine.Perspectives;
	using Talrovel.Studio.Engine.Resolver;
	using Talrovel.Studio.Hydraulic.Shared.Events;
	using Talrovel.Studio.Hydraulic.Shared.Gewerke;
	using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor;

	[ApplyQuickfixTo(typeof(UngültigesBauteilProduktException), true)]
	[ApplyQuickfixTo(typeof(InvalidPumpeException), true)]
	internal class BauteilProduktZuweisenQuickfix
		: BauteileQuickfix
	{
		private readonly IGewerkSpezifischeFactory<ProduktAuswahlService> _produktAuswahlServiceFactory;

		private readonly IGlobalEventAggregator _globalEventAggregator;

		private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
		private readonly IFactory<IBauteilAnzeigeService> _bauteilAnzeigeServiceFactory;
		private readonly IPerspectiveController _perspectiveController;

		public BauteilProduktZuweisenQuickfix(
			IGewerkSpezifischeFactory<ProduktAuswahlService> produktAuswahlServiceFactory,
			IGlobalEventAggregator globalEventAggregator,
			IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
			IFactory<IBauteilAnzeigeService> bauteilAnzeigeServiceFactory,
			IPerspectiveController perspectiveController)
				: base("Ändern...", "Öffnet den Dialog zur Auswahl eines Produkts")
		{
			this._produktAuswahlServiceFactory = produktAuswahlServiceFactory;
			this._globalEventAggregator = globalEventAggregator;
			this._gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
			this._bauteilAnzeigeServiceFactory = bauteilAnzeigeServiceFactory;
			this._perspectiveController = perspectiveController;

			this.DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void SetTargetFromObject(object exception)
		{
			// Other exception types leave RohrnetzBauteile unchanged.
			if (exception is InvalidBauteilException invalidBauteilException)
			{
				this.RohrnetzBauteile = invalidBauteilException.RohrnetzBauteile;
			}
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// The editing perspective is activated only when another perspective is active.
			if (this._perspectiveController.ActivePerspective.Id != "EditierenPerspective")
			{
				this._perspectiveController.ActivatePerspective("EditierenPerspective");
			}

			// Highlights the affected components and CAD handles before product selection starts.
			this._bauteilAnzeigeServiceFactory.Create().ShowError(this.RohrnetzBauteile, null, this.CadHandles);

			// When the component has no product or nothing is chosen, this returns without
			// publishing events and without calling base Execute.
			if (!this.EditProdukt())
			{
				return;
			}

			// Refreshes the property grid globally, then notifies the current Gewerk and document
			// that the pipe network changed.
			this._globalEventAggregator.Publish(new GlobalRefreshPropertyGridEvent());
			this._gewerkAndDocumentEventAggregator.Publish(new RohrnetzChangedEvent());

			base.Execute(parameter);
		}

		/// <summary>
		/// Returns true only when the first component's main part supports a product and the
		/// selection succeeds. First throws on an empty sequence, so RohrnetzBauteile must hold at
		/// least one component.
		/// </summary>
		private bool EditProdukt()
		{
			if ((!(this.RohrnetzBauteile.First().HauptBauteil is IBauteilMitProdukt bauteil)))
			{
				return false;
			}

			var produktAuswahlService = this._produktAuswahlServiceFactory.Create();
			var festgelegterDatanormLink = bauteil.Merkmale.FestgelegterDatanormLink;
			// The current fixed values are copied into locals and passed by ref, so the selection
			// starts from them and returns the chosen ones.
			var festgelegteProduktfolgeId = bauteil.Merkmale.FestgelegteProduktfolgeId;

			if (!produktAuswahlService.TryWähleProdukt(bauteil, ref festgelegterDatanormLink, ref festgelegteProduktfolgeId))
			{
				return false;
			}

			// A null link keeps the previous link, while the sequence id below is always
			// overwritten. For example, with link L, a result of link null and id 5 keeps L and
			// sets the id to 5.
			if (festgelegterDatanormLink != null)
			{
				bauteil.Merkmale.FestgelegterDatanormLink = festgelegterDatanormLink;
			}

			bauteil.Merkmale.FestgelegteProduktfolgeId = festgelegteProduktfolgeId;

			return true;
		}
	}
}
