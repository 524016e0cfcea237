/*
 * Registers one hydraulic trade's option objects in a Unity child container, and registers
 * manufacturer-filtered picker and product data for a document. Each of the three Register…Options
 * methods puts a single options object into the trade container under its concrete type and
 * several repository interfaces, so every consumer resolving any of those interfaces shares that
 * one object. RegistriereMaterialKonfigurationsAbhängigeObjekte builds one manufacturer filter,
 * which both the picker repository and the product data use. It looks up the trade container by
 * name, using gewerk.Id, in the document container. That named registration must exist before the
 * call. The product data resolves IAktiveProduktfolgenRepository from the trade container only
 * when it needs it, so the matching Register…Options call must have registered it by then.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Common.Installation;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices;
using Talrovel.Core.Hydraulic;
using Talrovel.Core.Hydraulic.Abwasser.Abflussbeiwerte;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Bauteile;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfsermittlung;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktfolgen;
using Talrovel.Core.Produktfolgen.Contracts;
using Talrovel.Core.Products;
using Talrovel.Core.Products.Filter;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
	public class HerstellerDatenRegistrierungsService
	{
		/// <summary>
		/// Factory handed to every DokumentHerstellerFilterRepository created below, so each filter
		/// can produce its own selection-data collection on demand.
		/// </summary>
		private readonly Func<IHerstellerAuswahlDatenCollection> _herstellerAuswahlDatenCollectionFactory;
		private readonly IUnfilteredProductData _unfilteredProductData;
		private readonly IPickerDataRepository _pickerDataRepository;
		private readonly Derivat _derivat;

		/// <summary>
		/// Only stores its dependencies and checks none for null, so a missing one surfaces later
		/// when a registration method uses it.
		/// </summary>
		public HerstellerDatenRegistrierungsService
		(
			Func<IHerstellerAuswahlDatenCollection> herstellerAuswahlDatenCollectionFactory,
			IUnfilteredProductData unfilteredProductData,
			IPickerDataRepository pickerDataRepository,
			Derivat derivat
		)
		{
			_herstellerAuswahlDatenCollectionFactory = herstellerAuswahlDatenCollectionFactory;
			_unfilteredProductData = unfilteredProductData;
			_pickerDataRepository = pickerDataRepository;
			_derivat = derivat;
		}

		public void RegisterTrinkwasserOptions
		(
			string herstellerId,
			IDefaultTrinkwasserOptionen defaultTrinkwasserOptionen,
			TrinkwasserOptionen trinkwasserOptionen,
			IUnityContainer gewerkContainer
		)
		{
			// The default options go in under both the general and the drinking-water interface,
			// so code asking for either receives the same instance.
			gewerkContainer.RegisterInstance<IDefaultHydraulicOptionen>(defaultTrinkwasserOptionen);
			gewerkContainer.RegisterInstance<IDefaultTrinkwasserOptionen>(defaultTrinkwasserOptionen);
			// The options object is registered under its concrete type and each repository
			// interface it implements. Changes made through one interface are visible through all
			// the others, because they all resolve the same object.
			gewerkContainer.RegisterInstance(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IHydraulicOptionen>(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IAktiveProduktfolgenRepository>(trinkwasserOptionen);

			// These collections are registered as the live instances held by the options, so
			// additions made through the container change the options' own lists.
			gewerkContainer.RegisterInstance<ICollection<Nutzungsart>>(trinkwasserOptionen.Nutzungsarten);
			gewerkContainer.RegisterInstance<ICollection<Bauabschnitt>>(trinkwasserOptionen.Bauabschnitte);
			gewerkContainer.RegisterInstance<ICollection<Nutzungseinheit>>(trinkwasserOptionen.Nutzungseinheiten);

			gewerkContainer.RegisterInstance<IDocumentDataRepository>(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IAktiveRohrfolgenRepository>(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IReadOnlyAktiveRohrfolgenRepository>(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IRohrConfigurationRepository>(trinkwasserOptionen);
			gewerkContainer.RegisterInstance<IBauteilPrefixRepository>(trinkwasserOptionen);

			// Die Nutzungsarten und Nutzungseinheiten müssen typisiert als Bedarfsermittlung.INutzungsart und Bedarfsermittlung.INutzungseinheit registriert sein, da die Unity-Container allein anhand des Typs auflösen und nicht aufgrund von überschriebenen Eigenschaften.
			gewerkContainer.RegisterType<ICollection<INutzungsart>>(new InjectionFactory(s => trinkwasserOptionen.Nutzungsarten.Cast<INutzungsart>().ToList()));
			// The factory has no lifetime manager, so Unity runs the lambda on every resolve and
			// returns a new list copied from the options at that moment. Items added to the
			// options later do not appear in a list that was resolved earlier.
			gewerkContainer.RegisterType<ICollection<INutzungseinheit>>(new InjectionFactory(s => trinkwasserOptionen.Nutzungseinheiten.Cast<INutzungseinheit>().ToList()));

			// Each options section is taken from the drinking-water options once, at registration.
			// It is stored as a singleton under its concrete type, so later resolves return that
			// same object.
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<VolumenstromBerechnungsOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<BauteilEigenschaftenOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels.MaterialOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<TeilstreckenTypSpezifischeOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<TrinkwasserDimensionierungsOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<ApparateDimensionierungsOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<StagnationBeiTerminierungsbauteilenValidierungsOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<MindestdruckOptionen>());
			gewerkContainer.RegisterInstance(trinkwasserOptionen.LoadObject<TrinkwasserValidierungsOptionen>());
		}

		public void RegisterHeizungsOptions(string herstellerId, IDefaultHeizungsOptionen defaultHeizungsOptionen, HeizungsOptionen heizungsOptionen, IUnityContainer gewerkContainer)
		{
			// Heating mirrors the drinking-water registrations but has no usage types of its own.
			gewerkContainer.RegisterInstance<IDefaultHydraulicOptionen>(defaultHeizungsOptionen);
			gewerkContainer.RegisterInstance<IDefaultHeizungsOptionen>(defaultHeizungsOptionen);
			gewerkContainer.RegisterInstance(heizungsOptionen);
			gewerkContainer.RegisterInstance<IHydraulicOptionen>(heizungsOptionen);
			gewerkContainer.RegisterInstance<IAktiveProduktfolgenRepository>(heizungsOptionen);

			gewerkContainer.RegisterInstance<IDocumentDataRepository>(heizungsOptionen);
			gewerkContainer.RegisterInstance<IAktiveRohrfolgenRepository>(heizungsOptionen);
			gewerkContainer.RegisterInstance<IReadOnlyAktiveRohrfolgenRepository>(heizungsOptionen);
			gewerkContainer.RegisterInstance<IBauteilPrefixRepository>(heizungsOptionen);

			//Default, falls KEIN Kontext ohne Nutzungsart existiert
			gewerkContainer.RegisterInstance<ICollection<Nutzungsart>>(new ObservableCollection<Nutzungsart>());
			// The empty collections let consumers that depend on Bauabschnitt or Nutzungseinheit
			// collections still resolve in a heating container.
			gewerkContainer.RegisterInstance<ICollection<Bauabschnitt>>(new ObservableCollection<Bauabschnitt>());
			gewerkContainer.RegisterInstance<ICollection<Nutzungseinheit>>(new ObservableCollection<Nutzungseinheit>());

			gewerkContainer.RegisterInstance<IRohrConfigurationRepository>(heizungsOptionen);
			// A freshly constructed instance is used here, not one obtained from heizungsOptionen
			// through LoadObject.
			gewerkContainer.RegisterInstance<IHeizungsDimensionierungsOptionen>(new HeizungsDimensionierungsOptionen());
			gewerkContainer.RegisterInstance(heizungsOptionen.LoadObject<TeilstreckenTypSpezifischeOptionen>());
		}

		public void RegisterAbwasserOptions(string herstellerId, IDefaultAbwasserOptionen defaultAbwasserOptionen, AbwasserOptionen abwasserOptionen, IUnityContainer gewerkContainer)
		{
			// Wastewater registers the same shared defaults and repository interfaces as the other
			// trades, all backed by the abwasserOptionen object.
			gewerkContainer.RegisterInstance<IDefaultHydraulicOptionen>(defaultAbwasserOptionen);
			gewerkContainer.RegisterInstance<IDefaultAbwasserOptionen>(defaultAbwasserOptionen);
			gewerkContainer.RegisterInstance(abwasserOptionen);
			gewerkContainer.RegisterInstance<IHydraulicOptionen>(abwasserOptionen);
			gewerkContainer.RegisterInstance<IAktiveProduktfolgenRepository>(abwasserOptionen);

			gewerkContainer.RegisterInstance<IDocumentDataRepository>(abwasserOptionen);
			gewerkContainer.RegisterInstance<IAktiveRohrfolgenRepository>(abwasserOptionen);
			gewerkContainer.RegisterInstance<IReadOnlyAktiveRohrfolgenRepository>(abwasserOptionen);
			gewerkContainer.RegisterInstance<IBauteilPrefixRepository>(abwasserOptionen);

			// Like the drinking-water collections, these live lists are shared, while the
			// interface-typed registrations below produce a new copy on each resolve.
			gewerkContainer.RegisterInstance<ICollection<Gleichzeitigkeit>>(abwasserOptionen.Gleichzeitigkeiten);
			gewerkContainer.RegisterInstance<ICollection<Abflussbeiwert>>(abwasserOptionen.Abflussbeiwerte);
			gewerkContainer.RegisterInstance(abwasserOptionen.AbwasserTeilstreckenOptionen);

			// Die Gleichzeitigkeiten und Abflussbeiwerte müssen typisiert als IGleichzeitigkeit und IAbflussbeiwert registriert sein, da die Unity-Container allein anhand des Typs auflösen und nicht aufgrund von überschriebenen Eigenschaften.
			gewerkContainer.RegisterType<ICollection<IGleichzeitigkeit>>(new InjectionFactory(s => abwasserOptionen.Gleichzeitigkeiten.Cast<IGleichzeitigkeit>().ToList()));
			// If any element does not implement IAbflussbeiwert, Cast throws InvalidCastException
			// when the list is resolved, not here at registration.
			gewerkContainer.RegisterType<ICollection<IAbflussbeiwert>>(new InjectionFactory(s => abwasserOptionen.Abflussbeiwerte.Cast<IAbflussbeiwert>().ToList()));

			//Default, falls KEIN Kontext ohne Nutzungsart existiert
			gewerkContainer.RegisterInstance<ICollection<Bauabschnitt>>(new ObservableCollection<Bauabschnitt>());

			// The rest of the wastewater setup follows the heating pattern: the repository backed
			// by the options, a freshly built dimensioning options object, and the
			// section-specific options loaded once.
			gewerkContainer.RegisterInstance<IRohrConfigurationRepository>(abwasserOptionen);
			gewerkContainer.RegisterInstance<IAbwasserDimensionierungsOptionen>(new AbwasserDimensionierungsOptionen());
			gewerkContainer.RegisterInstance(abwasserOptionen.LoadObject<TeilstreckenTypSpezifischeOptionen>());
		}

		/// <summary>
		/// The picker repository goes into the document container, and the product data goes into
		/// the trade's named child container. The single herstellerFilter instance ties both to the
		/// same manufacturer selection for herstellerId.
		/// </summary>
		public void RegistriereMaterialKonfigurationsAbhängigeObjekte(string herstellerId, IUnityContainer documentUnityContainer, IGewerk gewerk)
		{
			// Registrieren der Objekte nachdem die Umstellung geladen wurde.
			var herstellerFilter = new DokumentHerstellerFilterRepository(_herstellerAuswahlDatenCollectionFactory, herstellerId);
			// erstelle gefiltertes Picker Data Repository für die Anzeige.
			documentUnityContainer.RegisterInstance<IGefiltertesPickerDataRepository>(
				new GefiltertesPickerDataRepository(
					_pickerDataRepository,
					herstellerFilter,
					_derivat
				)
			);

			// leere Materialien registrieren
			documentUnityContainer.Resolve<IMaterialRepository>();

			// gefilterte Produktdaten pro Fachstudio als Singleton registrieren
			var gewerksContainer = documentUnityContainer.Resolve<IUnityContainer>(gewerk.Id);
			// The lambda captures gewerksContainer and resolves the active product-sequence
			// repository only when FilteredProductData invokes it. This is why the registration
			// order with the Register…Options methods matters at use time rather than at this
			// point.
			gewerksContainer.RegisterInstance<IProductData>(new FilteredProductData(_unfilteredProductData, _derivat, herstellerFilter, gewerk.Id, () => gewerksContainer.Resolve<IAktiveProduktfolgenRepository>()));
		}
	}
}
