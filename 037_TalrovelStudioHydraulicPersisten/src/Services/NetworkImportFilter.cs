/*
 * Loads the options of one trade (drinking water, heating or waste water) from a project archive
 * while a document opens, and registers them in Unity containers. LadeOptionen picks the trade and
 * calls the matching Lade method. That method reads the stored model through LoadModel and fills a
 * fresh defaults model for the manufacturer Id. If nothing was stored, it uses a second freshly
 * filled model. Finally it merges missing default entries into the result with
 * BereinigeTeilstreckenTypen and BereinigeProdukfolgen. The ref flag
 * mustConfirmMigrationOfOldVersion is cleared once a version prompt has been shown, so a caller
 * reusing the variable sees no second prompt.
 */
using Talrovel.Common;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Contracts;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.PinkPersistence;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Exceptions;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.Engine.DocumentModel.Exceptions;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Microsoft.Practices.Unity;
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DomainTypesHydraulik = Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    /// <summary>
    /// Holds no per-document state: everything document-specific comes in through LadeOptionen's
    /// parameters.
    /// </summary>
    internal class NetworkImportFilter : IPipeNetworkImportFilter
    {
        /// <summary>
        /// Reads a versioned model from the archive and reports the stored and most recent version
        /// numbers.
        /// </summary>
        private readonly IPinkImportUtils _pinkImportUtils;
        /// <summary>
        /// Fills an options model with the manufacturer's data for a given map name.
        /// </summary>
        private readonly IHerstellerDatenManager _herstellerDatenManager;
        /// <summary>
        /// Registers material-configuration objects and the loaded options in the Unity containers.
        /// </summary>
        private readonly HerstellerDatenRegistrierungsService _herstellerDatenRegistrierungsService;
        /// <summary>
        /// Shows the migration prompt, the version and load error notices, and the drinking water
        /// notice about added circulation options.
        /// </summary>
        private readonly IMessageBox _messageBox;
        /// <summary>
        /// Passed to SetVorwandsystem for the drinking water and waste water options.
        /// </summary>
        private readonly IComponentRepository _bauteilRepository;

        public NetworkImportFilter(
            IPinkImportUtils pinkImportUtils,
            IHerstellerDatenManager herstellerDatenManager,
            HerstellerDatenRegistrierungsService herstellerDatenRegistrierungsService,
            IMessageBox messageBox,
            IComponentRepository bauteilRepository)
        {
            _pinkImportUtils = pinkImportUtils;
            _herstellerDatenManager = herstellerDatenManager;
            _herstellerDatenRegistrierungsService = herstellerDatenRegistrierungsService;
            _messageBox = messageBox;
            _bauteilRepository = bauteilRepository;
            // Name, description and the ".archiv" extension are fixed here; the public setters
            // allow later changes.
            Name = "Network Filter";
            Description = "Filter zum laden eines Netzwerks";
            FileExtension = ".archiv";
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string FileExtension { get; set; }

        public void LadeOptionen(PinkArchiv archive, IUnityContainer documentUnityContainer, ref bool mustConfirmMigrationOfOldVersion,
            IGewerk gewerk)
        {
            // The per-trade child container is resolved by the trade's Id as registration name.
            // Options go into it, while material-configuration objects are registered with the
            // document container.
            var gewerkUnityContainer = documentUnityContainer.Resolve<IUnityContainer>(gewerk.Id);

            if (gewerk == TrinkwasserGewerk.Gewerk)
            {
                var trinkwasserOptionen = new TrinkwasserOptionen();
                // The defaults object is filled with manufacturer data inside the load call, so
                // both the defaults and the project options are handed to registration.
                var options = LadeTrinkwasserOptionen(trinkwasserOptionen, archive, ref mustConfirmMigrationOfOldVersion);
                // The manufacturer Id comes from the loaded options, or "telviro" when the archive
                // had none, so registration always gets a non-empty Id.
                _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(options.HerstellerId, documentUnityContainer, gewerk);
                _herstellerDatenRegistrierungsService.RegisterTrinkwasserOptions(
                    options.HerstellerId,
                    trinkwasserOptionen,
                    options,
                    gewerkUnityContainer);
            }
            else if (gewerk == HeizungsGewerk.Gewerk)
            {
                var heizungsOptionen = new HeizungsOptionen();
                var options = LadeHeizungsOptionen(heizungsOptionen, archive, ref mustConfirmMigrationOfOldVersion);
                _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(options.HerstellerId, documentUnityContainer, gewerk);

                _herstellerDatenRegistrierungsService.RegisterHeizungsOptions(
                    options.HerstellerId,
                    heizungsOptionen,
                    options,
                    gewerkUnityContainer);
            }
            else if (gewerk == AbwasserGewerk.Gewerk)
            {
                var abwasserOptionen = new AbwasserOptionen();
                var options = LadeAbwasserOptionen(abwasserOptionen, archive, ref mustConfirmMigrationOfOldVersion);
                _herstellerDatenRegistrierungsService.RegistriereMaterialKonfigurationsAbhängigeObjekte(options.HerstellerId, documentUnityContainer, gewerk);

                _herstellerDatenRegistrierungsService.RegisterAbwasserOptions(
                    options.HerstellerId,
                    abwasserOptionen,
                    options,
                    gewerkUnityContainer);
            }
            else
            {
                // Any trade other than these three cannot be loaded.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the project's drinking water options, or a fresh manufacturer-filled model when
        /// none is stored. It also fills the passed defaults object as a side effect.
        /// </summary>
        private TrinkwasserOptionen LadeTrinkwasserOptionen(TrinkwasserOptionen defaultTrinkwasserOptionen, PinkArchiv archive, ref bool mustConfirmMigrationOfOldVersion)
        {
            var fileName = "TrinkwasserOptions";
            // The file name changes with the fallback, but the map name passed to LoadModel stays
            // "TrinkwasserOptions" in both cases.
            if (!File.Exists(archive.ProvidePath(fileName + ".xml")))
            {
                fileName = "Options";        // für Rückwärtskompatibilität
            }
            // Returns None when loading failed and the user held exactly Ctrl+Shift. Other
            // failures and a declined migration throw AbortDocumentOpenException.
            Optional<TrinkwasserOptionen> optionenOption = LoadModel<TrinkwasserOptionen>(fileName, archive, "TrinkwasserOptions", ref mustConfirmMigrationOfOldVersion);
            TrinkwasserOptionen options = null;
            if (optionenOption.IsSome)
                options = optionenOption.Value;
            var herstellerId = options?.HerstellerId;
            // A missing model and an empty manufacturer Id are both treated as "telviro", and the
            // Id is written back so the saved file carries it from then on.
            if (string.IsNullOrEmpty(herstellerId))
            {
                //Migration der alten Systemstände, bei denen die Hersteller-Id nicht gesetzt war.
                herstellerId = "telviro";
                if (options != null)
                    options.HerstellerId = herstellerId;
            }

            // The defaults must be filled before the next line reads the pre-wall system Id from
            // them.
            _herstellerDatenManager.SetzeHerstellerOptionen(defaultTrinkwasserOptionen, herstellerId, "TrinkwasserOptions");
            // The pre-wall system Id is taken from the defaults, not from the stored options. It
            // is applied to the defaults and to a freshly created model, but not to options loaded
            // from the archive.
            var vorwandSystemId = defaultTrinkwasserOptionen.LoadObject<BauteilEigenschaftenOptionen>().VorwandSystemId;
            defaultTrinkwasserOptionen.SetVorwandsystem("Trinkwasser", vorwandSystemId, _bauteilRepository);

            // A separate instance, not the defaults object itself, is returned, filled with the
            // same manufacturer Id and map name.
            if (options == null)
            {
                // keine Trinkwasseroptionen im Projekt vorhanden. Daher die Optionen aus Default-Optionen verwenden.
                options = new TrinkwasserOptionen();
                _herstellerDatenManager.SetzeHerstellerOptionen(options, herstellerId, "TrinkwasserOptions");
                options.SetVorwandsystem("Trinkwasser", vorwandSystemId, _bauteilRepository);
            }

            // The flag is true only when a circulation entry or the PWC installation water entry
            // had to be added; only this trade reports it to the user.
            BereinigeTeilstreckenTypen(defaultTrinkwasserOptionen, options, out var trinkwasserOptionenErgänzt);
            if (trinkwasserOptionenErgänzt)
                _messageBox.Show("Es wurden Optionen für die Kaltwasser-Zirkulation ergänzt. Bitte überprüfen Sie diese in den Optionen.", "Hinweis");

            // Runs after the section-type merge and restores symbol mappings missing from the
            // loaded options.
            BereinigeProdukfolgen(defaultTrinkwasserOptionen, options);

            return options;
        }

        /// <summary>
        /// Merges section-type entries keyed by the pair TeilstreckenTyp plus Medium. First, every
        /// default entry missing from optionen is added and initialised from neighbouring entries.
        /// Then every entry that was loaded but has no default counterpart is removed. For example,
        /// a stored (X, Wasser) entry absent from the defaults is dropped, and a default (Y,
        /// Zirkulation) entry absent from the project is added.
        /// </summary>
        private void BereinigeTeilstreckenTypen(
            OptionenModel defaultOptionen,
            OptionenModel optionen,
            out bool pwccOptionenErgänzt)
        {
            pwccOptionenErgänzt = false;
            var currentTsOptions = optionen.LoadObject<TeilstreckenTypSpezifischeOptionen>();
            // This snapshot of the loaded keys is taken before any additions, so the removal pass
            // only considers entries from the archive and never iterates the list it removes from.
            var allRequiredTsOptions = (from option in currentTsOptions.TeilstreckenTypen
                                        select new { option.TeilstreckenTyp, option.Medium }).ToArray();

            var defaultTsOptions = defaultOptionen.LoadObject<TeilstreckenTypSpezifischeOptionen>();

            //Default Optionen hinzufügen falls noch nicht vorhandend
            foreach (var option in defaultTsOptions.TeilstreckenTypen)
            {
                // A lookup that finds more than one entry for the same pair throws instead of
                // returning null.
                if (currentTsOptions.TryGetOption(option.TeilstreckenTyp, option.Medium) == null)
                {
                    // The following lines adjust the added entry so it matches the project's own
                    // settings rather than plain defaults.
                    currentTsOptions.TeilstreckenTypen.Add(option);

                    if (option.Medium == DomainTypesHydraulik.Medium.Zirkulation)
                    {
                        // The warm-water constant-annual circulation entry gets the DIN EN 806-4
                        // calculation mode, the ambient temperature of the cold-water
                        // constant-annual Wasser entry, and the defaults' circulation pipe
                        // sequence.
                        if (option.TeilstreckenTyp == TeilstreckenTyp.Trinkwasser_KonstanterJahreswertWarmwasser)
                        {
                            option.Dämmung.DämmstoffBerechnungsArt = DämmstoffBerechnungsArt.Enstpsrechend_DIN_EN_806_4_A2_Abbildung_1;
                            // The result is dereferenced directly, so the cold-water
                            // constant-annual Wasser entry must already exist in optionen, either
                            // loaded or added earlier in this loop.
                            var optionKWZirkulation = currentTsOptions.TryGetOption(TeilstreckenTyp.Trinkwasser_KonstanterJahreswertKaltwasser, DomainTypesHydraulik.Medium.Wasser);
                            option.DefaultUmgebungsTemperatur = optionKWZirkulation.DefaultUmgebungsTemperatur;
                            var defaultZirkulationRohrFolgeId = defaultOptionen.GetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Zirkulation);
                            optionen.SetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Zirkulation, defaultZirkulationRohrFolgeId);
                        }
                        else
                        {
                            // Any other circulation entry copies ambient temperature and
                            // insulation from the Wasser entry of the same section type, which
                            // must exist. It also takes the project's active Wasser pipe sequence
                            // rather than the default one.
                            var optionKWZirkulation = currentTsOptions.TryGetOption(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Wasser);
                            option.DefaultUmgebungsTemperatur = optionKWZirkulation.DefaultUmgebungsTemperatur;
                            // A clone rather than the Wasser entry's own insulation object is
                            // assigned to the circulation entry.
                            option.Dämmung = optionKWZirkulation.Dämmung.Clone();
                            var rohrConfigId = optionen.GetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Wasser);
                            optionen.SetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Zirkulation, rohrConfigId);
                        }

                        // Setting the flag here makes the caller show the circulation notice.
                        pwccOptionenErgänzt = true;
                    }
                    else if (option.Medium == DomainTypesHydraulik.Medium.Wasser && option.TeilstreckenTyp == TeilstreckenTyp.Trinkwasser_InstallationPWC)
                    {
                        // The PWC installation entry copies ambient temperature and insulation
                        // from the cold-water constant-annual Wasser entry, which must be present.
                        // Its pipe sequence comes from the defaults.
                        var optionKWZirkulation = currentTsOptions.TryGetOption(TeilstreckenTyp.Trinkwasser_KonstanterJahreswertKaltwasser, DomainTypesHydraulik.Medium.Wasser);
                        option.DefaultUmgebungsTemperatur = optionKWZirkulation.DefaultUmgebungsTemperatur;
                        option.Dämmung = optionKWZirkulation.Dämmung.Clone();
                        var rohrConfigId = defaultOptionen.GetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Wasser);
                        optionen.SetAktiveRohrFolgeId(option.TeilstreckenTyp, DomainTypesHydraulik.Medium.Wasser, rohrConfigId);
                        pwccOptionenErgänzt = true;
                    }
                }
            }

            //TS-Optionen entfernen bei denen der Typ nicht mehr unterstützt wird
            foreach (var option in allRequiredTsOptions)
            {
                // Single in the next line throws if optionen holds the same pair more than once.
                if (defaultTsOptions.TryGetOption(option.TeilstreckenTyp, option.Medium) == null)
                {
                    var optionToRemove = currentTsOptions.TeilstreckenTypen.Single(ts => ts.TeilstreckenTyp == option.TeilstreckenTyp && ts.Medium == option.Medium);
                    currentTsOptions.TeilstreckenTypen.Remove(optionToRemove);
                }
            }
        }

        /// <summary>
        /// Adds a mapping for each default SymbolId that optionen lacks and keeps existing mappings
        /// unchanged. Example: defaults map A→1 and B→2, options map A→5, giving A→5 and B→2.
        /// </summary>
        private static void BereinigeProdukfolgen(OptionenModel defaultOptionen, OptionenModel optionen)
        {
            // Produktfolgezuordnungen, die zu einem anderen Gewerk gehören können vorhanden sein.
            // in diesem Fall wurden diese Zuordnungen beim Laden der Produktfolge Optionen entfernt. Diese werden jetzt wieder Zugeordnet.
            foreach (var p in defaultOptionen
                .AktiveProduktFolgen
                .Where(p => optionen.AktiveProduktFolgen.All(pa => pa.SymbolId != p.SymbolId))
                .ToArray())
            {
                // A new mapping object is added, so the defaults' mapping instances are not placed
                // into optionen's list.
                optionen.AktiveProduktFolgen.Add(new SymbolToProduktfolgeMapping
                {
                    ProduktfolgeId = p.ProduktfolgeId,
                    SymbolId = p.SymbolId
                });
            }
        }

        /// <summary>
        /// Works like the drinking water loader, but reads a single file name, sets no pre-wall
        /// system and ignores the flag for added entries.
        /// </summary>
        private HeizungsOptionen LadeHeizungsOptionen(HeizungsOptionen defaultHeizungsOptionen, PinkArchiv archive, ref bool mustConfirmMigrationOfOldVersion)
        {
            Optional<HeizungsOptionen> optionenOption = LoadModel<HeizungsOptionen>("HeizungsOptions", archive, "HeizungsOptions", ref mustConfirmMigrationOfOldVersion);
            HeizungsOptionen options = null;
            if (optionenOption.IsSome)
                options = optionenOption.Value;

            // An empty or missing manufacturer Id is replaced by "telviro" and written back into
            // loaded options, as in the drinking water loader.
            var herstellerId = options?.HerstellerId;
            if (string.IsNullOrEmpty(herstellerId))
            {
                //Migration der alten Systemstände, bei denen die Hersteller-Id nicht gesetzt war.
                herstellerId = "telviro";
                if (options != null)
                    options.HerstellerId = herstellerId;
            }

            // The defaults are filled before the fallback below so they are ready for the merge
            // steps even when options were loaded.
            _herstellerDatenManager.SetzeHerstellerOptionen(defaultHeizungsOptionen, herstellerId, "HeizungsOptions");

            if (options == null)
            {
                // keine Heizungsoptionen im Projekt vorhanden. Daher die Optionen aus Default-Optionen verwenden.
                options = new HeizungsOptionen();
                _herstellerDatenManager.SetzeHerstellerOptionen(options, herstellerId, "HeizungsOptions");
            }

            // The flag is discarded because this trade shows no notice about added entries.
            BereinigeTeilstreckenTypen(defaultHeizungsOptionen, options, out _);
            BereinigeProdukfolgen(defaultHeizungsOptionen, options);

            return options;
        }

        /// <summary>
        /// Works like the drinking water loader with a single file name and the "Abwasser" pre-wall
        /// system, and likewise discards the flag for added entries.
        /// </summary>
        private AbwasserOptionen LadeAbwasserOptionen(AbwasserOptionen defaultAbwasserOptionen, PinkArchiv archive, ref bool mustConfirmMigrationOfOldVersion)
        {
            Optional<AbwasserOptionen> optionenOption = LoadModel<AbwasserOptionen>("AbwasserOptions", archive, "AbwasserOptions", ref mustConfirmMigrationOfOldVersion);
            AbwasserOptionen options = null;
            if (optionenOption.IsSome)
                options = optionenOption.Value;
            var herstellerId = options?.HerstellerId;
            if (string.IsNullOrEmpty(herstellerId))
            {
                //Migration der alten Systemstände, bei denen die Hersteller-Id nicht gesetzt war.
                herstellerId = "telviro";
                if (options != null)
                    options.HerstellerId = herstellerId;
            }

            _herstellerDatenManager.SetzeHerstellerOptionen(defaultAbwasserOptionen, herstellerId, "AbwasserOptions");
            // The pre-wall system Id again comes from the filled defaults and is applied to them
            // and to a freshly created model only.
            var vorwandSystemId = defaultAbwasserOptionen.LoadObject<BauteilEigenschaftenOptionen>().VorwandSystemId;
            defaultAbwasserOptionen.SetVorwandsystem("Abwasser", vorwandSystemId, _bauteilRepository);

            if (options == null)
            {
                // keine Abwasseroptionen im Projekt vorhanden. Daher die Optionen aus Default-Optionen verwenden.
                options = new AbwasserOptionen();
                _herstellerDatenManager.SetzeHerstellerOptionen(options, herstellerId, "AbwasserOptions");
                options.SetVorwandsystem("Abwasser", vorwandSystemId, _bauteilRepository);
            }

            BereinigeTeilstreckenTypen(defaultAbwasserOptionen, options, out _);
            BereinigeProdukfolgen(defaultAbwasserOptionen, options);

            return options;
        }

        /// <summary>
        /// Wraps the import with user prompts. It returns the model or None, and throws
        /// AbortDocumentOpenException when the load should stop the document from opening.
        /// mustConfirmMigrationOfOldVersion gates both version prompts and is cleared after either
        /// one is shown.
        /// </summary>
        private Optional<T> LoadModel<T>(string fileName, PinkArchiv archiv, string mapName, ref bool mustConfirmMigrationOfOldVersion) where T : new()
        {
            // Starting from None means an exception leaves the result empty, which the abort check
            // below relies on.
            var model = Optional<T>.None();
            // Set by a declined migration, a version error while prompts are enabled, or any other
            // load error; evaluated once after the try block.
            var hideDocumentDueToException = false;

            try
            {
                model = _pinkImportUtils.LoadModel<T>(fileName, archiv, mapName, out var currentVersion, out var mostRecentVersion);
                // The prompt appears only when a model was actually read and currentVersion
                // exceeds mostRecentVersion.
                if (model.IsSome && currentVersion > mostRecentVersion)
                {
                    if (mustConfirmMigrationOfOldVersion)
                    {
                        // No is the default button; only an explicit Yes keeps the document open.
                        var res = _messageBox.Show("Das Dokument wurde mit einer älteren Programmversion erstellt und wird beim Speichern " +
                                                   "auf die aktuelle Version konvertiert. Wollen Sie das Dokument trotzdem öffnen?" +
                                                   "\nAchtung:" +
                                                   "\n- Das Dokument kann nicht mehr in älteren Versionen geöffnet werden." +
                                                   "\n- Die zeichnerische Darstellung kann sich auf Grund eines Blockupdates ändern und offene Rohrenden können entstehen." +
                                                   "\n- Die Berechnungsergebnisse können auf Grund neuer Stammdaten / Berechnungsgänge verändert werden." +
                                                   "\n", "Hinweis", StudioMessageBoxButton.YesNo, StudioMessageBoxImage.Information, StudioMessageBoxResult.No);
                        if (res != StudioMessageBoxResult.Yes)
                            hideDocumentDueToException = true;
                        // Cleared whatever the answer was, so the caller's variable suppresses
                        // further prompts.
                        mustConfirmMigrationOfOldVersion = false;
                    }
                }
            }
            catch (CannotLoadNewVersionException)
            {
                // With prompts already disabled, this exception is swallowed and None is returned,
                // so the caller falls back to the defaults.
                if (mustConfirmMigrationOfOldVersion)
                {
                    var text = "Das Dokument wurde mit einer neueren Programmversion erstellt und kann daher nicht geladen werden. " +
                               "Um das Dokument zu öffnen,  installieren Sie bitte die neueste Version von Talrovel STUDIO.";
                    _messageBox.Show(text, "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information, StudioMessageBoxResult.OK);
                    hideDocumentDueToException = true;
                    mustConfirmMigrationOfOldVersion = false;
                }
            }
            catch (Exception ex)
            {
                // Any other failure always shows a message naming the file and marks the load as
                // failed, without touching the prompt flag.
                var text = Common.Exceptions.DitaText.FehlerBeimLadenDerDatenAusDatei(Path.GetFileName(fileName), ex.Message).Text;
                _messageBox.Show(text, "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information, StudioMessageBoxResult.OK);
                hideDocumentDueToException = true;
            }
            // Example: a load exception while exactly Ctrl+Shift are held leaves model None, so no
            // throw happens and defaults are used. A declined migration has model Some, so it
            // always aborts whatever keys are held.
            if (hideDocumentDueToException && (model.IsSome || Keyboard.Modifiers != (ModifierKeys.Shift | ModifierKeys.Control)))
            {
                // Ein Beenden des Dokument öffnens ist nicht vorgesehen beim laden von eingebetteten Optionen. 
                // da eine Exception generiert. Die durch try catch von InsertFile abgefangen, zu einem nicht erwünschten Verhalten führen würde.
                throw new AbortDocumentOpenException();
            }

            // Either the loaded model, or None when nothing was stored or a failure was let
            // through.
            return model;
        }
    }
}
