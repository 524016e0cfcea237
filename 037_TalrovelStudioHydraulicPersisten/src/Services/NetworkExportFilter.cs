/*
 * Holds the network export filter and a service that checks whether referenced products can still
 * be found. NetworkExportFilter writes the hydraulic options into the archive under a map name
 * chosen by Gewerk, then removes three fixed XML entries from the archive location.
 * ProduktVerfügbarkeitValidierungsService checks components, Teilstrecken and options against the
 * product data and the Rohrfolge provider. Lookup failures are caught and each one becomes an
 * error in the shared message collection; only the options overload may change its input.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Persistence.Exceptions;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Microsoft.Practices.Unity;
using System.IO;
using System.Linq;
using System;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.Products;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Persistence.Network;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Persistence.Exceptions;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    internal class NetworkExportFilter : IPipeNetworkExportFilter
    {
        private readonly IPinkExportUtils _pinkExportUtils;

        /// <summary>
        /// Keys are the three Gewerk instances whose options have a map name, and the names match
        /// those used when saving manufacturer options. Any other Gewerk makes the lookup in
        /// SpeichereNetzwerk throw KeyNotFoundException.
        /// </summary>
        Dictionary<IGewerk, string> GewerkToOptionsPinkMapNameMapper = new Dictionary<IGewerk, string>
        {
            { TrinkwasserGewerk.Gewerk, "TrinkwasserOptions"},
            { HeizungsGewerk.Gewerk, "HeizungsOptions"},
            { AbwasserGewerk.Gewerk, "AbwasserOptions"}
        };

        public NetworkExportFilter(IPinkExportUtils pinkExportUtils)
        {
            _pinkExportUtils = pinkExportUtils;

            Name = "Network Filter";
            Description = "Filter zum Speichern eines Netzwerks";
            FileExtension = ".archiv";
        }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// This property is getter-only, so the extension set in the constructor cannot be changed
        /// later, unlike Name and Description.
        /// </summary>
        public string FileExtension { get; }

        public void SpeichereNetzwerk(
            PinkArchiv archive,
            IMutablePipeNetwork gewerkNetzwerk,
            IUnityContainer unityContainer,
            IGewerk gewerk,
            IHydraulicOptionen optionen)
        {
            var mapName = GewerkToOptionsPinkMapNameMapper[gewerk];
            // The options are written into the archive under this Gewerk's map name before the
            // three entries below are removed.
            _pinkExportUtils.SaveObjectToFile(optionen, mapName, archive, mapName);

            // Each entry is deleted only if it is present at the path the archive provides, so
            // archives lacking some of these entries are handled the same way.
            if (File.Exists(archive.ProvidePath("Options.xml")))
            {
                File.Delete(archive.ProvidePath("Options.xml"));
            }

            if (File.Exists(archive.ProvidePath("LabelOptions.xml")))
            {
                File.Delete(archive.ProvidePath("LabelOptions.xml"));
            }

            if (File.Exists(archive.ProvidePath("Network.xml")))
            {
                File.Delete(archive.ProvidePath("Network.xml"));
            }
        }
    }

    /// <summary>
    /// Checks product references against the injected repositories and reports each unavailable one
    /// as an error message rather than throwing; callers read the results from the message
    /// collection.
    /// </summary>
    public class ProduktVerfügbarkeitValidierungsService
    {
        private readonly IMessageCollection _messageCollection;
        private readonly IProductData _productData;
        private readonly IComponentRepository _bauteilRepository;
        private readonly IRohrfolgeProvider _rohrfolgeProvider;

        public ProduktVerfügbarkeitValidierungsService(IMessageCollection messageCollection, IProductData productData, IComponentRepository bauteilRepository, IRohrfolgeProvider rohrfolgeProvider)
        {
            _messageCollection = messageCollection;
            _productData = productData;
            _bauteilRepository = bauteilRepository;
            _rohrfolgeProvider = rohrfolgeProvider;
        }

        /// <summary>
        /// Components are checked before Teilstrecken. Neither pass stops early, so one call can
        /// add many messages.
        /// </summary>
        public void Validate(IEnumerable<IBauteilMitProdukt> bauteile, IEnumerable<Teilstrecke> teilstrecken)
        {
            ValidateBauteile(bauteile);
            ValidateTeilstrecken(teilstrecken);
        }

        public void Validate(OptionenModel options, bool removeInvalidOptions)
        {
            // Invalid mappings are gathered here and removed after the loop, so
            // AktiveProduktFolgen is not changed while it is being enumerated.
            var ungültigeMappings = new List<SymbolToProduktfolgeMapping>();

            void CreateMessage(SymbolToProduktfolgeMapping ch)
            {
                _messageCollection.Add(new InvalidProduktOptionenException(DitaText.OptionenProduktNichtVerfuegbar(ch.SymbolId, ch.ProduktfolgeId)), MessageLevel.Error);
                ungültigeMappings.Add(ch);
            }

            foreach (var produktfolgeMapping in options.AktiveProduktFolgen)
            {
                // The double negation reads: some repository component's Id, as a string, equals
                // SymbolId. A mapping is checked only in that case and only when ProduktfolgeId is
                // non-null. For example, a SymbolId that matches no component is skipped, never
                // reported and never removed.
                if (!_bauteilRepository.Components.All(b => b.Id.ToString() != produktfolgeMapping.SymbolId) && produktfolgeMapping.ProduktfolgeId != null)
                {
                    try
                    {
                        // A thrown lookup and a null Produktfolge are treated alike: both record a
                        // message and mark the mapping for removal.
                        var produktFolgenGruppe = _productData.ProduktfolgenGruppenRepository.GetProduktfolgenGruppe(produktfolgeMapping.SymbolId);
                        var produktfolge = produktFolgenGruppe.TryGetProduktfolge(produktfolgeMapping.ProduktfolgeId);
                        if (produktfolge != null)
                        {
                            continue;
                        }
                        CreateMessage(produktfolgeMapping);
                    }
                    catch (Exception)
                    {
                        CreateMessage(produktfolgeMapping);
                    }
                }
            }

            // With false, the options stay untouched and only the messages remain.
            if (removeInvalidOptions)
            {
                foreach (var mapping in ungültigeMappings)
                {
                    options.AktiveProduktFolgen.Remove(mapping);
                }
            }

            var teilstreckenTypSpezifischeOptionen =
                options.LoadObject<TeilstreckenTypSpezifischeOptionen>();

            // The Rohrfolge checks per Teilstrecken type and Medium only add messages;
            // removeInvalidOptions has no effect on them.
            foreach (ITeilstreckenTypSpezifischeOption teilstreckenTypSpezifischeOption in teilstreckenTypSpezifischeOptionen.TeilstreckenTypen)
            {
                string rohrFolgeId = null;
                try
                {
                    rohrFolgeId = options.GetAktiveRohrFolgeId(teilstreckenTypSpezifischeOption.TeilstreckenTyp, teilstreckenTypSpezifischeOption.Medium);
                    if (rohrFolgeId == null)
                    {
                        // No active Rohrfolge id for this type and Medium means there is nothing
                        // to check, so no message is added.
                        continue;
                    }

                    var rohrfolge = _rohrfolgeProvider.GetRohrfolge(rohrFolgeId, teilstreckenTypSpezifischeOption.TeilstreckenTyp, teilstreckenTypSpezifischeOption.Medium);
                    if (rohrfolge == null)
                    {
                        // Routes a missing active sequence into the same catch so both cases
                        // produce one message.
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    // The symbol in the message is the Medium and the type joined by a hyphen.
                    // rohrFolgeId is still null if GetAktiveRohrFolgeId itself threw.
                    _messageCollection.Add(new InvalidProduktOptionenException(DitaText.OptionenProduktNichtVerfuegbar($"{teilstreckenTypSpezifischeOption.Medium}-{teilstreckenTypSpezifischeOption.TeilstreckenTyp}", rohrFolgeId)), MessageLevel.Error);
                    continue;
                }
            }
        }

        /// <summary>
        /// Each Teilstrecke gets two separate checks, Rohrfolge and Dämmung, each in its own try
        /// block. A failure in the first still lets the second run, so one Teilstrecke can yield
        /// two messages.
        /// </summary>
        private void ValidateTeilstrecken(IEnumerable<Teilstrecke> ausgelegteTeilstrecken)
        {
            foreach (var teilstrecke in ausgelegteTeilstrecken)
            {
                try
                {
                    if (teilstrecke.Merkmale.FestgelegteRohrFolgeId != null)
                    {
                        // Only an exception counts as unavailable; the returned Rohrfolge is not
                        // kept. A null TeilstreckenTyp is passed as its type's default value.
                        _rohrfolgeProvider.GetRohrfolge(teilstrecke.Merkmale.FestgelegteRohrFolgeId, teilstrecke.Merkmale.TeilstreckenTyp.GetValueOrDefault(), teilstrecke.Medium);
                    }
                }
                catch (Exception)
                {
                    var messages = new InvalidTeilstreckenProduktFestsetzungException(teilstrecke,
                        DitaText.TeilstreckeProduktNichtVerfuegbar(teilstrecke.Merkmale.FestgelegteRohrFolgeId),
                        null)
                    {
                    };
                    _messageCollection.Add(messages, MessageLevel.Error);
                }
                try
                {
                    var dämmung = teilstrecke.Merkmale.FestgelegteDämmung;

                    // Only Dämmung whose calculation kind is ÜberProduktFolge is resolved; other
                    // kinds, and a missing Dämmung, pass without a check.
                    if (dämmung != null && dämmung.DämmstoffBerechnungsArt == DämmstoffBerechnungsArt.ÜberProduktFolge)
                    {
                        dämmung.TryGetProduktfolge(_productData.ProduktfolgeProvider, teilstrecke.Merkmale.TeilstreckenTyp.GetValueOrDefault());
                    }
                }
                catch (Exception)
                {
                    // The message names the Dämmung's own FestgelegteProduktfolgeId, not the
                    // Rohrfolge id.
                    var messages = new InvalidTeilstreckenProduktFestsetzungException(teilstrecke,
                        DitaText.TeilstreckeProduktNichtVerfuegbar(teilstrecke.Merkmale.FestgelegteDämmung.FestgelegteProduktfolgeId),
                        null)
                    {
                    };
                    _messageCollection.Add(messages, MessageLevel.Error);
                }
            }
        }

        /// <summary>
        /// Checks each component that has a fixed Datanorm link or Produktfolge id by resolving its
        /// Produktfolge; a component with neither passes unchecked.
        /// </summary>
        private void ValidateBauteile(IEnumerable<IBauteilMitProdukt> bauteile)
        {
            foreach (var bauteil in bauteile)
            {
                try
                {
                    // Pumpe components are skipped entirely, whatever product they fix.
                    if (bauteil is Pumpe)
                    {
                        continue;
                    }
                    if (bauteil.Merkmale.FestgelegterDatanormLink != null || bauteil.Merkmale.FestgelegteProduktfolgeId != null)
                    {
                        bauteil.TryGetProduktfolge(_productData.ProduktfolgeProvider);
                    }
                }
                catch (Exception)
                {
                    // The message shows the Datanorm link when one is set and otherwise the
                    // Produktfolge id; for a component with both, only the link appears.
                    var messages = new InvalidBauteilProduktFestsetzungException(bauteil, DitaText.BauteilProduktNichtVerfuegbar(bauteil.DisplayName, bauteil.Merkmale.FestgelegterDatanormLink != null ? bauteil.Merkmale.FestgelegterDatanormLink.ToString() : bauteil.Merkmale.FestgelegteProduktfolgeId), null);
                    _messageCollection.Add(messages, MessageLevel.Error);
                    continue;
                }
            }
        }
    }
}
