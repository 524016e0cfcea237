/*
 * Drinking-water variant of the CAD feature controller. It creates plain TeilstreckenMerkmale.
 * When component features are captured for the first time, it checks a consumer's usage-type and
 * usage-unit ids against catalogues built by injected factories. An unknown id adds a warning for
 * the component and is then cleared to null. Both catalogues are cached in fields after first use
 * and dropped whenever capture is initialised again, so each capture run fetches them on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Trinkwasser.Services.Erfassung
{
	public class TrinkwasserCadEntityDataMerkmaleController : CadEntityDataMerkmaleController
	{
		private ICollection<Nutzungsart> _nutzungsarten;
		private ICollection<Nutzungseinheit> _nutzungsEinheiten;

		private readonly IMessageCollection _messageCollection;
		private readonly Func<ICollection<Nutzungsart>> _nutzungsartenFactory;
		private readonly Func<ICollection<Nutzungseinheit>> _nutzungsEinheitenFactory;

		/// <summary>
		/// Calls the factory only when the cache is null, so later reads reuse the same collection
		/// until a reset. A factory that returns null is called again on the next read.
		/// </summary>
		private ICollection<Nutzungsart> Nutzungsarten
		{
			get { return _nutzungsarten ?? (_nutzungsarten = _nutzungsartenFactory()); }
		}

		private ICollection<Nutzungseinheit> NutzungsEinheiten
		{
			get { return _nutzungsEinheiten ?? (_nutzungsEinheiten = _nutzungsEinheitenFactory()); }
		}

		public TrinkwasserCadEntityDataMerkmaleController(IMessageCollection messageCollection, ICadDocument cadDocument,
			Func<ICollection<Nutzungsart>> nutzungsartenFactory, Func<ICollection<Nutzungseinheit>> nutzungsEinheitenFactory,
			Func<ICollection<Talrovel.Core.Hydraulic.Bauabschnitt>> bauabschnittFactory, IGlobalEventAggregator globalEventAggregator, IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
			IGewerk gewerk, Talrovel.Core.Hydraulic.Persistence.IronPersistenceMerkmaleController ironPersistenceMerkmaleController, Func<IComponentRepository> productDataFunc)
			: base(messageCollection, cadDocument, bauabschnittFactory, globalEventAggregator, gewerkAndDocumentEventAggregator, gewerk, ironPersistenceMerkmaleController,
				productDataFunc)
		{
			_messageCollection = messageCollection;
			_nutzungsartenFactory = nutzungsartenFactory;
			_nutzungsEinheitenFactory = nutzungsEinheitenFactory;
		}

		public override void InitialisiereErfassungVonCadMerkmalen()
		{
			base.InitialisiereErfassungVonCadMerkmalen();

			// Cleared after the base initialisation so that the next validation fetches current
			// catalogues instead of those from an earlier run.
			_nutzungsarten = null;
			_nutzungsEinheiten = null;
		}

		public override TeilstreckenMerkmale CreateTeilstreckenMerkmale()
		{
			return new TeilstreckenMerkmale();
		}

		public override void KorrigiereBauteilMerkmaleBeiErstmaligerErfassung(IRohrnetzBauteil referenzBauteil, BauteilMerkmale merkmale)
		{
			base.KorrigiereBauteilMerkmaleBeiErstmaligerErfassung(referenzBauteil, merkmale);

			// Only consumer features carry these ids. Other features get only the base correction.
			var verbraucherMerkmale = merkmale as VerbraucherMerkmale;
			if (verbraucherMerkmale != null)
			{
				// A null id counts as unset, is not checked, and does not trigger loading the
				// catalogue. For example, an id matching no Nutzungsart yields one warning and
				// ends up null.
				if (verbraucherMerkmale.NutzungsartId != null && Nutzungsarten.All(na => na.NutzungsartId != verbraucherMerkmale.NutzungsartId))
				{
					// The warning is added before clearing so the message can still name the
					// unknown id.
					_messageCollection.Add(new InvalidBauteilExceptionWithoutDeleteQuickFix(referenzBauteil, DitaText.TW_unbekannteNutzungsart(verbraucherMerkmale.NutzungsartId)), MessageLevel.Warning);
					verbraucherMerkmale.NutzungsartId = null;
				}

				if (verbraucherMerkmale.NutzungseinheitId != null && NutzungsEinheiten.All(ne => ne.NutzungseinheitId != verbraucherMerkmale.NutzungseinheitId))
				{
					_messageCollection.Add(new InvalidBauteilExceptionWithoutDeleteQuickFix(referenzBauteil, DitaText.TW_unbekannteNutzungseinheit(verbraucherMerkmale.NutzungseinheitId)),
						MessageLevel.Warning);
					verbraucherMerkmale.NutzungseinheitId = null;
				}
			}
		}
	}
}
