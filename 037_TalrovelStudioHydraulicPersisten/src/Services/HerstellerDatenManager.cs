/*
 * Builds manufacturer-specific option sets for the drinking water, heating and drainage trades and
 * installs them in each trade's child container within the document's Unity container. Options are
 * loaded from the ProgramData folder via OptionenModel.Load and pruned of symbol mappings whose
 * IDs are not in the component repository. Import creates a default and a working copy per trade,
 * applies the pre-wall system to drinking water and drainage, registers everything and then
 * publishes change events for all three trades. ResetToCurrentHerstellerDefaults loads fresh
 * working copies by manufacturer ID and registers them against the defaults already in the
 * containers.
 */
using Talrovel.Common.Installation;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    public class HerstellerDatenManager : IHerstellerDatenManager
    {
        private readonly IPinkImportUtils _pinkImportUtils;
        private readonly IApplicationFolders _applicationFolders;
        /// <summary>
        /// The document's container; each trade's own container is resolved from it by name, using
        /// the trade's Id.
        /// </summary>
        private readonly IUnityContainer _documentUnityContainer;
        private readonly Func<IHerstellerAuswahlDatenCollection> _herstellerAuswahlDatenCollectionFactory;
        private readonly HerstellerDatenRegistrierungsService _herstellerDatenRegistrierungsService;
        
        private readonly IComponentRepository _bauteilRepository;
        private readonly Derivat _derivat;
        
        /// <summary>
        /// Component IDs as strings, captured once in the constructor; components added to the
        /// repository later are not seen when options are pruned.
        /// </summary>
        private readonly HashSet<string> _bauteileIdsMap;
        
        public HerstellerDatenManager(IPinkImportUtils pinkImportUtils, IApplicationFolders applicationFolders, IDocument document,
                                      Func<IHerstellerAuswahlDatenCollection> herstellerAuswahlDatenCollectionFactory,
                                      HerstellerDatenRegistrierungsService herstellerDatenRegistrierungsService,
                                      IComponentRepository bauteilRepository, Derivat derivat)
        {
            _pinkImportUtils = pinkImportUtils;
            _applicationFolders = applicationFolders;
            _documentUnityContainer = document.UnityContainer;
            _herstellerAuswahlDatenCollectionFactory = herstellerAuswahlDatenCollectionFactory;
            _herstellerDatenRegistrierungsService = herstellerDatenRegistrierungsService;
            _bauteilRepository = bauteilRepository;
            _derivat = derivat;
            _bauteileIdsMap = new HashSet<string>(bauteilRepository.Components.Select(b => b.Id.ToString()));
        }

        public void Import(HerstellerAuswahlDaten hersteller)
        {
            // The default and working options come from two separate loads, so they are distinct
            // objects.
            var trinkwasserOptionen = ErzeugeOptionen<TrinkwasserOptionen>(hersteller, "TrinkwasserOptions",
                                                                           out var defaultTrinkwasserOptionen);
            // The pre-wall system ID is read from the defaults and applied to both copies; heating
            // options get no such step.
            var vorwandSystemId = defaultTrinkwasserOptionen.LoadObject<BauteilEigenschaftenOptionen>().VorwandSystemId;
            defaultTrinkwasserOptionen.SetVorwandsystem("Trinkwasser", vorwandSystemId, _bauteilRepository);
            trinkwasserOptionen.SetVorwandsystem("Trinkwasser", vorwandSystemId, _bauteilRepository);

            var heizungsOptionen = ErzeugeOptionen<HeizungsOptionen>(hersteller, "HeizungsOptions",
                                                                     out var defaultHeizungsOptionen);

            var abwasserOptionen = ErzeugeOptionen<AbwasserOptionen>(hersteller, "AbwasserOptions",
                                                                     out var defaultAbwasserOptionen);
            vorwandSystemId = defaultAbwasserOptionen.LoadObject<BauteilEigenschaftenOptionen>().VorwandSystemId;
            defaultAbwasserOptionen.SetVorwandsystem("Abwasser", vorwandSystemId, _bauteilRepository);
            abwasserOptionen.SetVorwandsystem("Abwasser", vorwandSystemId, _bauteilRepository);


            // Non-null defaults are passed here, so the container fallback in
            // ResetOptionenToHerstellerDefaults is not used on this path.
            ResetOptionenToHerstellerDefaults(hersteller.HerstellerId, defaultTrinkwasserOptionen,
                                              trinkwasserOptionen, defaultHeizungsOptionen, heizungsOptionen, defaultAbwasserOptionen, abwasserOptionen);

            //Da ein fehlender Event wirklich schwer zu finden ist (Demowasser in return)
            //Und sehr leicht in ResetOptionenToHerstellerDefaults vergessen wird zu publishen, machen wir lieber immer alles
            //Nicht elegant aber robust
            PublishEventsFürGewerk(TrinkwasserGewerk.Gewerk);
            PublishEventsFürGewerk(HeizungsGewerk.Gewerk);
            PublishEventsFürGewerk(AbwasserGewerk.Gewerk);
        }

        /// <summary>
        /// Loads the manufacturer model twice and feeds each load into a new TOptions, returning
        /// one and handing out the other as defaults.
        /// </summary>
        private TOptions ErzeugeOptionen<TOptions>(HerstellerAuswahlDaten hersteller, string optionsPinkmapName,
                                                   out TOptions defaultOptionen) where TOptions : OptionenModel, new()
        {
            defaultOptionen = new TOptions();
            defaultOptionen.SetzeHerstellerOptionen(LadeHerstellerModel<TOptions>(hersteller, optionsPinkmapName),
                                                    hersteller.HerstellerId);

            var trinkwasserOptionen = new TOptions();
            trinkwasserOptionen.SetzeHerstellerOptionen(LadeHerstellerModel<TOptions>(hersteller, optionsPinkmapName),
                                                        hersteller.HerstellerId);

            return trinkwasserOptionen;
        }

        private void PublishEventsFürGewerk(IGewerk gewerk)
        {
            // Events go through the trade's aggregator, which is resolved from the trade's child
            // container.
            var gewerkUnityContainer = _documentUnityContainer.Resolve<IUnityContainer>(gewerk.Id);
            var gewerkAndDocumentEventAggregator = gewerkUnityContainer.Resolve<IGewerkAndDocumentEventAggregator>();
            gewerkAndDocumentEventAggregator.Publish(new BauteilOderTeilstreckenPropertyChangedEvent());
            gewerkAndDocumentEventAggregator.Publish(new HydraulikOptionenChangedEvent());
        }

        /// <summary>
        /// Handles the three trades in a fixed sequence. For each trade,
        /// material-configuration-dependent objects are registered first, then the trade container
        /// is resolved and the options are registered into it. A null default is replaced by the
        /// one the trade container currently resolves, which happens when this is called from
        /// ResetToCurrentHerstellerDefaults.
        /// </summary>
        private void ResetOptionenToHerstellerDefaults(string herstellerId,
                                                       IDefaultTrinkwasserOptionen defaultTrinkwasserOptionen, TrinkwasserOptionen trinkwasserOptionen,
                                                       IDefaultHeizungsOptionen defaultHeizungsOptionen,
                                                       HeizungsOptionen heizungsOptionen,
                                                       IDefaultAbwasserOptionen defaultAbwasserOptionen,
                                                       AbwasserOptionen abwasserOptionen)
        {
            _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(herstellerId,
                                                                                                    _documentUnityContainer,
                                                                                                    TrinkwasserGewerk.Gewerk);

            // Reassigned for each trade below; after each reassignment it must refer to the trade
            // whose options are registered next.
            var gewerkUnityContainer = _documentUnityContainer.Resolve<IUnityContainer>(TrinkwasserGewerk.Gewerk.Id);

            if (defaultTrinkwasserOptionen == null)
            {
                defaultTrinkwasserOptionen = gewerkUnityContainer.Resolve<IDefaultTrinkwasserOptionen>();
            }

            _herstellerDatenRegistrierungsService.RegisterTrinkwasserOptions(herstellerId, defaultTrinkwasserOptionen,
                                                                             trinkwasserOptionen, gewerkUnityContainer);

            _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(herstellerId,
                                                                                                    _documentUnityContainer,
                                                                                                    HeizungsGewerk.Gewerk);

            gewerkUnityContainer = _documentUnityContainer.Resolve<IUnityContainer>(HeizungsGewerk.Gewerk.Id);

            if (defaultHeizungsOptionen == null)
            {
                defaultHeizungsOptionen = gewerkUnityContainer.Resolve<IDefaultHeizungsOptionen>();
            }

            _herstellerDatenRegistrierungsService.RegisterHeizungsOptions(herstellerId, defaultHeizungsOptionen,
                                                                          heizungsOptionen, gewerkUnityContainer);

            _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(herstellerId,
                                                                                                    _documentUnityContainer,
                                                                                                    AbwasserGewerk.Gewerk);

            gewerkUnityContainer = _documentUnityContainer.Resolve<IUnityContainer>(AbwasserGewerk.Gewerk.Id);

            if (defaultAbwasserOptionen == null)
            {
                defaultAbwasserOptionen = gewerkUnityContainer.Resolve<IDefaultAbwasserOptionen>();
            }

            _herstellerDatenRegistrierungsService.RegisterAbwasserOptions(herstellerId, defaultAbwasserOptionen,
                                                                          abwasserOptionen, gewerkUnityContainer);
        }

        private TOptionen LadeHerstellerModel<TOptionen>(HerstellerAuswahlDaten hersteller, string mapName)
            where TOptionen : OptionenModel, new()
        {
            // Reads the options map for this manufacturer from the ProgramData folder, then prunes
            // it before it is used.
            var herstellerOptionenModel = OptionenModel.Load<TOptionen>(hersteller.HerstellerId, mapName, _applicationFolders.ProgramData, _pinkImportUtils, mapName, _derivat);

            BereinigeOptionen(herstellerOptionenModel);

            return herstellerOptionenModel;
        }

        /// <summary>
        /// Removes prefix mappings whose symbol ID is unknown to the component repository, then
        /// removes active product sequences for exactly those removed IDs. Example: with components
        /// {A, B}, prefix mappings A, C, C and product sequences C, D, mapping A and sequence D are
        /// left; D survives because only IDs dropped from the prefix mappings are looked up.
        /// </summary>
        private void BereinigeOptionen<TOptionen>(TOptionen optionen) where TOptionen : OptionenModel
        {
            // Iterating a copy lets the loop remove entries from the original list without
            // changing the sequence it enumerates.
            var list = new List<SymbolToPrefixMapping>(optionen.PrefixMappings);
            var symbolIdsToDelete = new HashSet<string>();

            foreach (var element in list)
            {
                if (!_bauteileIdsMap.Contains(element.SymbolId))
                {
                    if (!symbolIdsToDelete.Contains(element.SymbolId))
                    {
                        symbolIdsToDelete.Add(element.SymbolId);
                    }
                    optionen.PrefixMappings.Remove(element);
                }
            }

            // The same copy-then-remove pattern is used for the product sequences.
            foreach (var element in new List<SymbolToProduktfolgeMapping>(optionen.AktiveProduktFolgen))
            {
                if (symbolIdsToDelete.Contains(element.SymbolId))
                {
                    optionen.AktiveProduktFolgen.Remove(element);
                }
            }
        }

        /// <summary>
        /// Fills the given model in place from the manufacturer's stored options and then stamps
        /// the manufacturer ID on it.
        /// </summary>
        public void SetzeHerstellerOptionen<TOptionen>(TOptionen optionenModell, string herstellerId, string mapName)
            where TOptionen : OptionenModel, new()
        {
            // FirstOrDefault makes an unknown ID a silent no-op: the model is left exactly as
            // passed in.
            var hersteller = _herstellerAuswahlDatenCollectionFactory.Invoke().FirstOrDefault(h => h.HerstellerId == herstellerId);
            if (hersteller == null)
            {
                return;
            }

            var herstellerOptionenModel = LadeHerstellerModel<TOptionen>(hersteller, mapName);

            optionenModell.SetzeHerstellerOptionen(herstellerOptionenModel, herstellerId);
            // Set after loading, so the model ends up with the requested ID regardless of what
            // SetzeHerstellerOptionen assigned.
            optionenModell.HerstellerId = herstellerId;
        }

        /// <summary>
        /// Builds new working options for all three trades and registers them, keeping the defaults
        /// the trade containers already hold.
        /// </summary>
        public void ResetToCurrentHerstellerDefaults(string herstellerId)
        {
            // The ID is set up front so the fresh options still carry it when the manufacturer is
            // not found and SetzeHerstellerOptionen returns early.
            var optionenTw = new TrinkwasserOptionen { HerstellerId = herstellerId };
            var optionenHg = new HeizungsOptionen { HerstellerId = herstellerId };
            var optionenAw = new AbwasserOptionen { HerstellerId = herstellerId };
            SetzeHerstellerOptionen(optionenTw, herstellerId, "TrinkwasserOptions");
            SetzeHerstellerOptionen(optionenHg, herstellerId, "HeizungsOptions");
            SetzeHerstellerOptionen(optionenAw, herstellerId, "AbwasserOptions");

            // Null defaults make ResetOptionenToHerstellerDefaults resolve each trade's current
            // defaults from its container.
            ResetOptionenToHerstellerDefaults(herstellerId, null, optionenTw, null, optionenHg, null, optionenAw);
        }
    }
}
