/*
 * Rebuilds the pipe network of one trade from a Pink archive. LadeNetzwerk loads the stored model
 * and falls back to an empty one when nothing could be loaded. It creates all nodes first, then
 * each component, and wires each component's connections to those nodes by stored connection id.
 * Component attributes are taken over, migrated or reported as errors, and connection media are
 * filled in once the component is in the network. Finally the pipe-section attributes are returned
 * keyed by section id, and fixed products are restored on the components that carry one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Talrovel.Common;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Persistence.Services;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.PinkPersistence;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Exceptions;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.DocumentModel.Exceptions;
using Talrovel.Studio.Hydraulic.Converter.Model;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    internal class NetworkImporter
    {
        private readonly IBauteilFactory _bauteilFactory;
        private readonly IExceptionHandler _exceptionHandler;
        private readonly IMessageCollection _messageCollection;
        private readonly IPinkImportUtils _pinkImportUtils;
        /// <summary>
        /// Invoked once per LadeNetzwerk call, so each load works with the service instance the
        /// factory returns at that moment.
        /// </summary>
        private readonly Func<ProduktWiederherstellungsService> _produktWiederherstellungsServiceFactory;
        private readonly IMessageBox _messageBox;
        private readonly IComponentRepository _bauteilRepository;

        public NetworkImporter(IBauteilFactory bauteilFactory, IExceptionHandler exceptionHandler, IMessageCollection messageCollection, IPinkImportUtils pinkImportUtils, Func<ProduktWiederherstellungsService> produktWiederherstellungsServiceFactory, IMessageBox messageBox, IComponentRepository bauteilRepository)
        {
            _bauteilFactory = bauteilFactory;
            _exceptionHandler = exceptionHandler;
            _messageCollection = messageCollection;
            _pinkImportUtils = pinkImportUtils;
            _produktWiederherstellungsServiceFactory = produktWiederherstellungsServiceFactory;
            _messageBox = messageBox;
            _bauteilRepository = bauteilRepository;
        }

        /// <summary>
        /// Order matters: nodes must exist before components are built because connections look
        /// their nodes up by id, and products are restored only after every component has been
        /// added to gewerkNetzwerk.
        /// </summary>
        public void LadeNetzwerk(PinkArchiv archive, IMutablePipeNetwork gewerkNetzwerk, IGewerk gewerk, out IDictionary<string, TeilstreckenMerkmale> teilstreckenMerkmale)
        {
            // The archive entry is named after the trade's ToString() value and read with the map
            // "NetworkModel".
            var networkPersistenceModell = LoadModel<NetworkPersistenceModel>(gewerk.ToString(), archive, "NetworkModel");
            // When no model comes back, for example after an ignored newer-version error, an empty
            // model is used, so the network stays empty and the returned dictionary has no
            // entries.
            var model = networkPersistenceModell.IsSome ? networkPersistenceModell.Value : new NetworkPersistenceModel();
            LadePinkNetzwerk(model, gewerkNetzwerk, gewerk);
            // ToDictionary throws if two stored sections share a TeilstreckenId; that exception is
            // not caught here and reaches the caller.
            teilstreckenMerkmale = model.Teilstrecken.ToDictionary(m => m.TeilstreckenId, m => m);
            var wiederherstellungsService = _produktWiederherstellungsServiceFactory();
            // Only components implementing IBauteilMitFixemProdukt are handed to the restoration
            // service.
            var bauteileMitProdukt = gewerkNetzwerk.Bauteile.OfType<IBauteilMitFixemProdukt>().ToArray();
            wiederherstellungsService.SetzeProdukte(bauteileMitProdukt);
        }

        /// <summary>
        /// Returns None when the entry is from a newer version, because
        /// CannotLoadNewVersionException is ignored. Any other load error is shown to the user as a
        /// hint. The document open is then aborted, unless Control+Shift are held, in which case
        /// None is returned and loading continues with an empty model.
        /// </summary>
        private Optional<T> LoadModel<T>(string fileName, PinkArchiv archiv, string mapName) where T : new()
        {
            var optionalMeta = Optional<T>.None();
            var showHint = false;
            try
            {
                optionalMeta = _pinkImportUtils.LoadModel<T>(fileName, archiv, mapName, out _, out _);
            }
            catch (CannotLoadNewVersionException)
            {
            }
            catch (Exception exception)
            {
                var message = DitaText.FehlerBeimLadenDerDatenAusDatei(Path.GetFileName(fileName), exception.Message);
                _messageBox.Show(message.Text, "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information);
                showHint = true;
            }
            // After a caught error optionalMeta is still None, so the modifier keys decide:
            // exactly Control+Shift lets the open go on, and any other state aborts it, e.g. no
            // keys or Control+Shift+Alt.
            if (showHint && (optionalMeta.IsSome || Keyboard.Modifiers != (ModifierKeys.Control | ModifierKeys.Shift)))
            {
                throw new AbortDocumentOpenException();
            }
            return optionalMeta;
        }

        /// <summary>
        /// An exception while creating nodes ends the whole method and is reported once, so no
        /// components are built. Failures of single components are caught inside ErzeugeBauteil and
        /// do not stop the loop.
        /// </summary>
        private void LadePinkNetzwerk(NetworkPersistenceModel pmodel, IMutablePipeNetwork targetNetwork, IGewerk gewerk)
        {
            try
            {
                // Each node keeps its stored id, which GetNodeVonAnschluss later uses to find it
                // in targetNetwork.
                pmodel.Knoten.ForEach(k => targetNetwork.CreateNode(k.NodeId, k.Position.Value, k.Medium));
                // Counts failed components; passed by ref so every ErzeugeBauteil call adds to the
                // same counter.
                var exceptionCounter = 0;
                foreach (var bauteil in pmodel.Bauteile)
                {
                    ErzeugeBauteil(targetNetwork, bauteil, gewerk, ref exceptionCounter);
                }
            }
            catch (Exception exception)
            {
                var talrovelException = new TalrovelException(DitaText.FehlerBeimLadenDerNetzwerkdaten(exception.Message), exception);
                _exceptionHandler.HandleException(talrovelException);
            }
        }

        /// <summary>
        /// Builds one component from its stored form and adds it to targetNetwork. Any exception is
        /// counted and reported through the exception handler, and the caller goes on with the next
        /// component.
        /// </summary>
        private void ErzeugeBauteil(IMutablePipeNetwork targetNetwork, PersistiertesBauteil persistiertesBauteil, IGewerk gewerk, ref int exceptionCounter)
        {
            PersistierteVerbindung[] persistierteAnschlüsse;
            try
            {
                persistierteAnschlüsse = persistiertesBauteil.Verbindungen.ToArray();
                var bauteil = _bauteilFactory.CreateBauteil(persistiertesBauteil.BauteilSymbolId, persistiertesBauteil.DisplayName, persistiertesBauteil.Id, persistierteAnschlüsse.Length, gewerk.Id);
                // Matches each created connection to the stored connection with the same
                // AnschlussId and takes that connection's node. A connection with no stored match
                // gets a null node. Two stored matches make SingleOrDefault throw, so the
                // component is skipped.
                var nodeVonAnschluss = bauteil.Anschlüsse.Select(anschluss => GetNodeVonAnschluss(targetNetwork, persistierteAnschlüsse, anschluss.Name)).ToArray();

                if (persistiertesBauteil.RealMerkmale != null)
                {
                    // Stored attributes are used as they are only if their runtime type equals
                    // that of the freshly created attributes; otherwise they go through
                    // TryMigrate.
                    if (persistiertesBauteil.RealMerkmale.GetType() == bauteil.Merkmale.GetType())
                    {
                        bauteil.Merkmale = persistiertesBauteil.RealMerkmale;
                    }
                    else if (!TryMigrate(bauteil, persistiertesBauteil.RealMerkmale))
                    {
                        // If migration fails, the factory's default attributes stay and an error
                        // is recorded against the component id. The component is still added to
                        // the network.
                        var message = DitaText.BauteilMerkmaleKonntenNichtMigriertWerden(persistiertesBauteil.DisplayName);
                        var exception = new InvalidDrawingObjectException(message, persistiertesBauteil.Id) { CanDeleteDrawingObject = false };
                        _messageCollection.Add(exception, MessageLevel.Error);
                    }
                    //entferne Hydraulik-Eigenschaften vom Symbol und setze sie neu für Symbolunterstützung
                    if (!bauteil.IstGeneriertesBauteil && persistiertesBauteil.BauteilSymbolId != null)
                    {
                        // Runs only when stored attributes were present and the component is not
                        // generated. It works on whichever attributes were kept above: taken over,
                        // migrated or left as defaults.
                        _bauteilRepository.CopySymbolPropertiesToMerkmale(bauteil.Merkmale, new ComponentId(persistiertesBauteil.BauteilSymbolId), persistiertesBauteil.Id);
                    }
                }
                // From here on the component is in the network, so an exception thrown in
                // SetzeBauteilMedium is reported but the component stays in place.
                targetNetwork.AddObject(bauteil, nodeVonAnschluss);
                // Runs after AddObject has linked the connections to their nodes; only connections
                // linked to a node take the stored medium.
                SetzeBauteilMedium(bauteil, persistiertesBauteil);
            }
            catch (Exception exception)
            {
                exceptionCounter++;
                var talrovelException = new TalrovelException(DitaText.FehlerBeimLadenVonBauteil(persistiertesBauteil.Id, exception.Message), exception);
                _exceptionHandler.HandleException(talrovelException);
            }
        }

        /// <summary>
        /// Converts only single-consumer attributes found on an Anschlussteil into
        /// AnschlussteilMerkmale. Every other pair of component and attribute type returns false
        /// and leaves bauteil unchanged.
        /// </summary>
        private bool TryMigrate(RohrnetzBauteil bauteil, BauteilMerkmale realMerkmale)
        {
            if (bauteil is Anschlussteil)
            {
                if (realMerkmale is EinzelVerbraucherMerkmale einzelVerbraucherMerkmale)
                {
                    // Properties not listed here keep whatever a new AnschlussteilMerkmale sets
                    // for them.
                    bauteil.Merkmale = new AnschlussteilMerkmale
                    {
                        ZapfStelle = einzelVerbraucherMerkmale.ZapfStelle,
                        VerbraucherVariante = einzelVerbraucherMerkmale.VerbraucherVariante,
                        IstSpülrelevant = einzelVerbraucherMerkmale.IstSpülrelevant,
                        StandardAnbindeArt = einzelVerbraucherMerkmale.StandardAnbindeArt,
                        Is30SekundenRegel = einzelVerbraucherMerkmale.Is30SekundenRegel,
                        DurchflussBerechnungsTypDefault = einzelVerbraucherMerkmale.DurchflussBerechnungsTypDefault,
                        DurchflussBerechnungsTyp = einzelVerbraucherMerkmale.DurchflussBerechnungsTyp,
                        NutzungsartId = einzelVerbraucherMerkmale.NutzungsartId,
                        NutzungseinheitId = einzelVerbraucherMerkmale.NutzungseinheitId,
                        AusstattungsMusterId = einzelVerbraucherMerkmale.AusstattungsMusterId,
                        VorwandSystemId = einzelVerbraucherMerkmale.VorwandSystemId,
                        FestgelegteBauteilId = einzelVerbraucherMerkmale.FestgelegteBauteilId,
                        FestgelegterDatanormLink = einzelVerbraucherMerkmale.FestgelegterDatanormLink,
                        FestgelegteProduktfolgeId = einzelVerbraucherMerkmale.FestgelegteProduktfolgeId
                    };
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills in the medium only for connections that are still Unbekannt and linked to a node.
        /// The medium comes from the stored connection with the same NodeId.
        /// </summary>
        private void SetzeBauteilMedium(IRohrnetzBauteil bauteil, PersistiertesBauteil persistiertesBauteil)
        {
            foreach (var anschluss in bauteil.Anschlüsse)
            {
                if (anschluss.Medium == Medium.Unbekannt && anschluss.Node != null)
                {
                    // Single throws when no stored connection, or more than one, uses this node
                    // id, e.g. when two stored connections of the component point to the same
                    // node. ErzeugeBauteil then reports the exception.
                    var medium = persistiertesBauteil.Verbindungen.Single(a => a.NodeId == anschluss.Node.NodeId).Medium;
                    // Components implementing IMediumBauteil hold the medium themselves, so it is
                    // set on them instead of on the connection.
                    if (anschluss.Einbauteil is IMediumBauteil mediumBauteil)
                    {
                        mediumBauteil.Medium = medium;
                    }
                    else
                    {
                        anschluss.Medium = medium;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a connection with no stored entry; otherwise it returns whatever
        /// targetNetwork.GetNode gives for the stored node id.
        /// </summary>
        private static NetworkNode GetNodeVonAnschluss(IPipeNetwork targetNetwork, IEnumerable<PersistierteVerbindung> persistierteAnschlüsse, string anschlussId)
        {
            var persistierteVerbindung = persistierteAnschlüsse.SingleOrDefault(a => a.AnschlussId == anschlussId);
            if (persistierteVerbindung == null)
            {
                return null;
            }
            return targetNetwork.GetNode(persistierteVerbindung.NodeId);
        }
    }
}
