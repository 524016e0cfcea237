/*
 * Rebuilds a pipe network from the CAD drawing. Execute collects the pipe-network entities on the
 * trade's capture layers, turns each line entity into a PipeSegment and each symbol into a
 * component built by the component factory, then copies the new network into the target network.
 * Properties (Merkmale) from the previous network are reused when the old ObjectId matches an
 * entity's handle and the runtime type is the same. Connection points are mapped to 3D by a
 * coordinate transformation created on each Execute call. In floor-plan drawings, connections with
 * a geodetic height are raised and joined to the original point by extra offset pipes. Errors from
 * single entities are collected and raised together only after every entity has been tried.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.BauteilLibrary.Persistence;
using Talrovel.Core.BauteilLibrary.Repositories;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.LayerColors;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;
using Talrovel.Studio.Hydraulic.Shared.Extensions;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Rules
{
    public class BauteilErfassungsRegel : ServiceRule, IRohrnetzErfassungsRegel
    {
        private readonly IBauteilFactory _bauteilFactory;
        private readonly IComponentRepository _bauteilRepository;
        private readonly ICadDocument _cadDocument;
        /// <summary>
        /// Called once at the start of each Execute, so every capture run uses a fresh
        /// transformation stored in _koordinatenTransformation.
        /// </summary>
        private readonly Func<IZeichnungsKoordinatenTransformation> _koordinatenTransformationFactory;
        private readonly IMessageCollection _messageCollection;
        private readonly ICadEntityDataMerkmaleController _cadEntityDataMerkmaleController;
        private readonly IDrawingInfo _drawingInfo;
        private readonly IProgressIndicator _progressIndicator;
        private IZeichnungsKoordinatenTransformation _koordinatenTransformation;
        /// <summary>
        /// Set for the whole duration of Execute, including the copy into the target, and cleared
        /// in a finally block, so a nested Execute on the same instance is rejected.
        /// </summary>
        private bool _recursiveCall;
        /// <summary>
        /// Gives the sort rank of a connection by its LayerID, with the empty layer first at 0. A
        /// LayerID that is not a key here makes GetSortedEntityConnections fail, and the component
        /// is then reported as having no connection assignment.
        /// </summary>
        private readonly Dictionary<string,int> _connectionMapping=new Dictionary<string, int>
        {
            {"",0},
            {"DEND_TW",1 },
            {"DEND_TWW", 2},
            {"DEND_TWZ",3 },
            {"DEND_TWAB",4 },
            {"DEND_SW", 5},
            {"DEND_VL",6 },
            {"DEND_RL",7 },
            {"DEND_TWC",8 },
            {"DEND_LT",9 },
            {"DEND_RW",10 },
            {"DEND_AMW",11 },
            {"DEND_NE",12 },
            {"DEND_FT",13 }
        };

        public BauteilErfassungsRegel(
            ICadDocument cadDocument,
            IBauteilFactory bauteilFactory,
            IComponentRepository bauteilRepository,
            Func<IZeichnungsKoordinatenTransformation> koordinatenTransformationFactory,
            IProgressIndicator progressIndicator,
            IMessageCollection messageCollection, 
            ICadEntityDataMerkmaleController cadEntityDataMerkmaleController,
            IDrawingInfo drawingInfo)
            : base("Zeichnung erfassen", "Erfasst alle Zeichnungs Objekte")
        {
            _cadDocument = cadDocument;
            _bauteilFactory = bauteilFactory;
            _bauteilRepository = bauteilRepository;
            _koordinatenTransformationFactory = koordinatenTransformationFactory;
            _progressIndicator = progressIndicator;
            _messageCollection = messageCollection;
            _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
            _drawingInfo = drawingInfo;
            // Runs once per rule instance, before any Execute, so the Merkmale controller is ready
            // when entities are captured.
            _cadEntityDataMerkmaleController.InitialisiereErfassungVonCadMerkmalen();
            Priority = 10;
        }

        public void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer)
        {
            // The transformation is created before the re-entry check, so a rejected nested call
            // still replaces the transformation used by the running one.
            _koordinatenTransformation = _koordinatenTransformationFactory();

            if (_recursiveCall)
                throw new InvalidOperationException("Die Netzwerk-Erfassungsmethode darf nicht rekursiv verwendet werden.");
            try
            {
                _recursiveCall = true;

                // Merkmale updates in the CAD data stay disabled until the new network has been
                // copied into the target. This covers every capture step and CopyFrom.
                using (_cadEntityDataMerkmaleController.CreateCadMerkmaleUpdateDisabledBlock())
                {
                    // This must run before the old Merkmale are collected, so that components
                    // sharing a fixed ID carry no fixed ID when their Merkmale are reused.
                    ResetDoppelteBauteilIds(targetNetwork);
                    // Keyed by ObjectId, so a duplicate ObjectId in the target network makes
                    // ToDictionary throw before any capture starts.
                    var merkmaleDictionary = targetNetwork.Bauteile.ToDictionary(b => b.ObjectId, b => b.Merkmale);
            
                    var newNetwork = ErfasseNetzwerk(merkmaleDictionary, gewerk);

                    // This is reached only if ErfasseNetzwerk did not throw. When any entity
                    // failed, the target network keeps its previous content apart from the IDs
                    // cleared above.
                    targetNetwork.CopyFrom(newNetwork);
                }
            }
            finally
            {
                _recursiveCall = false;
            }
        }

        private void ResetDoppelteBauteilIds(IPipeNetwork targetNetwork)
        {
            // Groups by BauteilId and keeps only groups with more than one member, so every member
            // of a duplicate group is reset, including the first one. For example, IDs A, A, B
            // clear the fixed ID on both A components and leave B untouched.
            var bauteileMitGleicherBauteilId = targetNetwork.Bauteile.GroupBy(bauteil => bauteil.BauteilId)
                .Where(kv => kv.Count() > 1);

            foreach (var bauteil in bauteileMitGleicherBauteilId.SelectMany(bb => bb))
            {
                bauteil.Merkmale.FestgelegteBauteilId = null;
            }
        }

        private PipeNetworkBase ErfasseNetzwerk(IDictionary<string, BauteilMerkmale> alteBauteilMerkmaleDictionary, IGewerk gewerk)
        {
            // A network captured from a riser diagram (Strangschema) is flagged as schematic.
            var networkBase = new PipeNetworkBase { IsNetworkSourceSchematicDrawing = _cadDocument.DrawingInfo.DrawingType == DrawingType.Strangschema };

            var entityRepository = _cadDocument.GetEntityRepository();

            _progressIndicator.StartWork("Zeichnungsobjekte sammeln...");

            // Keying by Handle makes ToDictionary throw if two entities share a handle. Taking the
            // values afterwards leaves one entity per handle.
            var rohrnetzBaseEntities = entityRepository.GetEntities(layers: gewerk.ZuErfassendeLayer.ToArray())
                .OfType<RohrnetzBaseEntity>()
                .ToDictionary(e => e.Handle)
                .Values
                .ToArray();

            var pipeLayers = new HashSet<string>(gewerk.GetPipeLayerIds().Select(id => id.ToLower()));

            // Keeps an entity only if at least one connection accepts any layer: an empty list,
            // "all", "self", or a layer found among the trade's pipe layer IDs, which are compared
            // in lower case.
            rohrnetzBaseEntities = rohrnetzBaseEntities.Where(e => e.Connections.Any(c => !c.AnschliessbareLayer.Any() || c.AnschliessbareLayer.Contains("all") || c.AnschliessbareLayer.Contains("self") || c.AnschliessbareLayer.Any(l => pipeLayers.Contains(l)))).ToArray();

            var zuErfassendeLayers = new HashSet<string>(gewerk.ZuErfassendeLayer);
            // Second filter: at least one connection must have no layer ("") or lie on a layer the
            // trade captures.
            rohrnetzBaseEntities = rohrnetzBaseEntities.Where(e => e.Connections.Any(c => c.LayerID == "" || zuErfassendeLayers.Contains(c.LayerID))).ToArray();
            
            var invalidDrawingObjectExceptions = new List<InvalidDrawingObjectException>();

            _progressIndicator.StartWork("Zeichnungsobjekte erfassen...", rohrnetzBaseEntities.Length);

            // Each entity is captured on its own, so one faulty drawing object does not stop the
            // others. All problems end up in a single report.
            foreach (var rohrnetzBaseEntity in rohrnetzBaseEntities)
            {
                _progressIndicator.ProgressValue++;

                try
                {
                    BauteilMerkmale alteBauteilMerkmale;
                    // The old Merkmale are found by the entity's handle. Without a match the value
                    // stays null, which later marks the entity as newly captured.
                    alteBauteilMerkmaleDictionary.TryGetValue(rohrnetzBaseEntity.Handle, out alteBauteilMerkmale);

                    ErfasseEntity(rohrnetzBaseEntity, networkBase, gewerk, alteBauteilMerkmale);
                }
                catch (InvalidDrawingObjectException e)
                {
                    invalidDrawingObjectExceptions.Add(e);
                }
                catch (TalrovelException e)
                {
                    // Other TalrovelExceptions are wrapped with the handle of the CAD object, so
                    // every entry in the report points to a drawing object.
                    invalidDrawingObjectExceptions.Add(new InvalidDrawingObjectException(e.DitaText, rohrnetzBaseEntity.GetCadObject().Handle, e));
                }
            }

            if (invalidDrawingObjectExceptions.Any())
            {
                // The partly built network is discarded and every collected error is passed on at
                // once.
                throw new FatalServiceException(DitaText.ZeichnungKonnteNichtErfasstWerden(), invalidDrawingObjectExceptions);
            }

            return networkBase;
        }

        private void ErfasseEntity(RohrnetzBaseEntity entity, IMutablePipeNetwork network, IGewerk gewerk, BauteilMerkmale alteBauteilMerkmale)
        {
            // The class is told apart by runtime type name only. Every other entity type goes
            // through the component path.
            if (entity.GetType().Name=="RohrsegmentEntity")
            {
                ErfasseLeitung(entity, network, alteBauteilMerkmale);
            }
            else
            {
                ErfasseBauteil(entity, network, gewerk, alteBauteilMerkmale);
            }
        }

        private void ErfasseBauteil(RohrnetzBaseEntity entity, IMutablePipeNetwork netWork, IGewerk gewerk, BauteilMerkmale alteBauteilMerkmale)
        {
            // The symbol ID is resolved outside the try block, so a missing symbol ID arrives as
            // the InvalidDrawingObjectException from CreateBadSymbolIdException and is not
            // re-wrapped.
            var symbolId = GetSafeSymbolId(entity);
            var entityConnectionsSorted = GetSortedEntityConnections(entity.Connections, symbolId, entity.Handle);

            RohrnetzBauteil rohrnetzBauteil;
            try
            {
                // A null result means the symbol has no component class for this trade, is a
                // drawing aid, or does not fit the trade's media. In that case nothing is added to
                // the network.
                rohrnetzBauteil = TryCreateBauteil(entity, gewerk, entityConnectionsSorted, alteBauteilMerkmale);
                if (rohrnetzBauteil != null)
                {
                    var positionsFuer3DModell = Berechne3DAnschlussPositionen(entity, netWork, rohrnetzBauteil, entityConnectionsSorted, gewerk);
                    netWork.AddObject(rohrnetzBauteil, positionsFuer3DModell);
                }
            }
            catch (Exception e)
            {
                // Any failure while creating, wiring or adding the component is turned into a
                // drawing-object error for this handle that includes the symbol ID and the
                // original message.
                throw new InvalidDrawingObjectException(DitaText.Internal_BauteilFuerSymbolKannNichtErstelltWerden(symbolId, e.Message), entity.Handle);
            }

            if (rohrnetzBauteil != null)
            {
                // The last argument is true only when no previous Merkmale existed for this
                // handle.
                _cadEntityDataMerkmaleController.ErfasseBauteilUndTeilstreckenMerkmale(entity, rohrnetzBauteil, alteBauteilMerkmale == null);
            }
        }

        private PointWithMedium[] Berechne3DAnschlussPositionen(RohrnetzBaseEntity entity, IMutablePipeNetwork netWork, RohrnetzBauteil bauteil, CadEntityConnection[] entityConnectionsSorted,
            IGewerk gewerk)
        {
            // The entity layer serves as the fallback medium for connections whose own layer has
            // no medium.
            var usedEntityConnections = UpdateBauteilAnschlüsse(bauteil, entityConnectionsSorted, entity.GetCadObject().LayerID).ToArray();

            // Each used connection point becomes a 3D point in the same order as the used
            // connections. The medium comes from the connection's layer, or Undefined when that
            // layer maps to none.
            var pointsWithMedium = usedEntityConnections.Select(cadEntityConnection => new PointWithMedium(_koordinatenTransformation.To3dModel(cadEntityConnection.VerbindungsPunkt).AsPoint3D(), LayerMappingService.TryGetMediumOfLayer(cadEntityConnection.LayerID) ?? Medium.Undefined))
                .ToArray();

            return ErzeugeGrundrissOffsetRohrUndPassePointsAn(netWork, bauteil.ObjectId, usedEntityConnections, pointsWithMedium, gewerk);
        }

        internal CadEntityConnection[] GetSortedEntityConnections(IEnumerable<CadEntityConnection> connections, string symbolId, string handle)
        {
            CadEntityConnection[] entityConnectionsSorted;
            try
            {
                // The connections are ordered by the rank in _connectionMapping, then by Direction
                // in descending order. ToArray is inside the try block, so a missing key found
                // while sorting is still caught here.
                entityConnectionsSorted = connections.OrderBy(con=>_connectionMapping[con.LayerID]).ThenByDescending(con=>con.Direction).ToArray();
            }
            catch
            {
                // Any failure, such as a LayerID absent from the mapping, is reported as a missing
                // connection assignment for this symbol and handle.
                throw new SymbolNotFoundException(DitaText.KeineAnschlussbelegungFuerBauteil(symbolId, handle), handle);
            }
            return entityConnectionsSorted;
        }

        private bool IsGewerkKompatibel(RohrnetzBauteil bauteil, IGewerk gewerk)
        {
            // A component with no connections is never compatible. An undefined medium counts as
            // compatible, and media are still undefined at this point because
            // UpdateBauteilAnschlüsse has not run yet.
            return bauteil.Anschlüsse.Any(anschluss => gewerk.Medien.Contains(anschluss.Medium) || anschluss.Medium == Medium.Undefined);
        }

        /// <summary>
        /// Mutates the component's connections: it fills missing media and sets the connection type
        /// from the symbol's Direction. It returns the symbol connections in the order of the
        /// component's connections, and symbol connections without a same-named component
        /// connection are left out.
        /// </summary>
        internal IEnumerable<CadEntityConnection> UpdateBauteilAnschlüsse(RohrnetzBauteil bauteil, CadEntityConnection[] entityConnections, string entityLayerId)
        {
            var result = new List<CadEntityConnection>();
            if (bauteil == null)
            {
                // Without a component the symbol connections are passed through unchanged.
                return entityConnections;
            }

            var anschlüsse = bauteil.Anschlüsse.ToArray();
            // In that case the connections keep their media and types, and all symbol connections,
            // sorted, become the 3D points.
            if (anschlüsse.Length > entityConnections.Length)
            {
                // die Symbolinfo verhindert, dass es wegen zu wenig Anschlüsse zu einem Fehler kommt, daher muss das hier geprüft werden... sonst kommt es bei Symbolen mit wenig Connections aber mehr Anschlüssen zu einem Fehler
                return entityConnections;
            }

            foreach (var anschluss in anschlüsse)
            {
                CadEntityConnection c;
                try
                {
                    // Für den Anschluss (im Entity) wird die Connection (im Symbol) mit dem gleichen Namen gesucht
                    c = entityConnections.Single(ec => ec.ConnectionName == anschluss.Name);
                }
                catch (InvalidOperationException)
                {
                    // Single failed, either because no symbol connection has this name or because
                    // several do.
                    throw new InvalidOperationException(
                        "Interner Fehler: Zu dem Anschluss '" + anschluss.Name + "' konnte keine gleichnamige Connection-Id im Symbol gefunden werden.");
                }

                if (anschluss.Medium == Medium.Undefined)
                {
                    // Medium lookup order: the connection's own layer, then the entity layer, then
                    // Undefined.
                    anschluss.Medium = LayerMappingService.TryGetMediumOfLayer(c.LayerID) ?? LayerMappingService.TryGetMediumOfLayer(entityLayerId) ?? Medium.Undefined;
                }

                if (c.Direction != Direction.Undefined)
                {
                    // Input maps to Eingang; any other defined direction maps to Ausgang.
                    var anschlusstyp = c.Direction == Direction.Input ? Anschlusstyp.Eingang : Anschlusstyp.Ausgang;

                    // A type already fixed by the component class must agree with the symbol. An
                    // undefined type is simply overwritten.
                    if (anschluss.Anschlusstyp != Anschlusstyp.Undefiniert && anschlusstyp != anschluss.Anschlusstyp)
                        throw new InvalidOperationException(
                            $"AnschlussTyp '{anschlusstyp}' von Symbol '{bauteil.BauteilSymbolId}' stimmt nicht mit Anschlusstyp '{anschluss.Anschlusstyp}' von Bauteilklasse '{bauteil.GetType().Name}' überein.");

                    anschluss.Anschlusstyp = anschlusstyp;
                }

                result.Add(c);
            }

            return result;
        }

        /// <summary>
        /// Expects one connection for each point, matched by index. Outside floor plans the points
        /// are returned unchanged.
        /// </summary>
        internal PointWithMedium[] ErzeugeGrundrissOffsetRohrUndPassePointsAn(IMutablePipeNetwork netWork, string bauteilObjectId,
            CadEntityConnection[] connections, PointWithMedium[] pointsWithMedium, IGewerk gewerk)
        {
            if (_drawingInfo.DrawingType != DrawingType.Grundriss)
            {
                // In der 3D-Datei sind die Anschlüsse direkt gezeichnet -> Attribut GEO_HOEHE wird ignoriert
                return pointsWithMedium;
            }

            var creatednewGrundrissOffsets = false;
            var result = new List<PointWithMedium>();

            // In der Grundrisszeichnung wird eine Verbindung zur Geodaetischen Höhe gezeichnet, wenn GeodaetischeHoehe > 0
            for (var i = 0; i < pointsWithMedium.Length; i++)
            {
                var cadEntityConnection = connections[i];
                var punktMitMedium = pointsWithMedium[i];
                Point3D neuerPunkt;

                // Example: a point at Z = 2.0 with GeodaetischeHoehe 0.5 becomes Z = 2.5.
                // Connections with height 0 or less keep their point.
                if (cadEntityConnection.GeodaetischeHoehe > 0)
                {
                    creatednewGrundrissOffsets = true;

                    neuerPunkt = new Point3D(punktMitMedium.Position.X, punktMitMedium.Position.Y,
                        punktMitMedium.Position.Z + cadEntityConnection.GeodaetischeHoehe);

                    var oldpoint = new PointWithMedium(punktMitMedium.Position, punktMitMedium.Medium);
                    var newpoint = new PointWithMedium(neuerPunkt, punktMitMedium.Medium);

                    // The point is raised even when no offset pipe is added, which happens when
                    // the connection layer is neither empty nor captured.
                    if (string.IsNullOrEmpty(cadEntityConnection.LayerID) || gewerk.ZuErfassendeLayer.Contains(cadEntityConnection.LayerID))
                    {
                        // Wenn der Anschluss (der GeodaetischeHoehe hat) im Layer des Symbols liegt...
                        var grundrissOffsetRohr = new GrundrissOffsetRohr
                        {
                            ObjectId = bauteilObjectId + "_grohr" + i.ToString(),
                            Medium = punktMitMedium.Medium
                        };
                        // The offset pipe ID joins the component ID, "_grohr" and the connection
                        // index, e.g. "X_grohr1" for index 1 of component "X". This keeps IDs
                        // unique per connection.
                        netWork.AddObject(grundrissOffsetRohr, oldpoint, newpoint);
                    }
                }
                else
                {
                    neuerPunkt = new Point3D(punktMitMedium.Position.X, punktMitMedium.Position.Y, punktMitMedium.Position.Z);
                }

                result.Add(new PointWithMedium(neuerPunkt, punktMitMedium.Medium));
            }

            // When no connection was raised, the original array is returned instead of the copy.
            if (!creatednewGrundrissOffsets)
                return pointsWithMedium;

            return result.ToArray();
        }

        private RohrnetzBauteil TryCreateBauteil(RohrnetzBaseEntity entity, IGewerk gewerk, CadEntityConnection[] entityConnectionsSorted, 
            BauteilMerkmale alteBauteilMerkmale)
        {
            // A drawing-aid symbol yields null here, and null then matches no registered class
            // below.
            var symbol = TryGetSymbolInfo(entity, gewerk.Id);

            // SingleOrDefault throws if several registered classes share the kind. That error
            // reaches ErfasseBauteil and is reported as a creation failure.
            if (_bauteilFactory.GetRegisteredBauteilKlassen(gewerk.Id).SingleOrDefault(b => b.ComponentKind == symbol?.ComponentKind) == null)
            {
                // Es gibt zu der ComponentClass keine assoziierte BauteilKlasse. => es soll intern ein anderes Bauteil erfasst werden
                return null;
            }

            // The number of sorted connections is passed on for component classes that are set up
            // by connection count.
            var bauteil = CreateBauteil(symbol, entity.Handle, gewerk.Id, entityConnectionsSorted.Length, alteBauteilMerkmale);
            if (!IsGewerkKompatibel(bauteil, gewerk))
            {
                return null;
            }
            return bauteil;
        }

        /// <summary>
        /// The type check on the old Merkmale runs before the symbol properties are copied, so a
        /// reused Merkmale object still receives the current symbol properties for this handle.
        /// </summary>
        internal RohrnetzBauteil CreateBauteil(IComponent symbol, string handle, string gewerkId, int? anzahlAnschlüsseFürBauteileMitInitMethode = null, BauteilMerkmale alteBauteilMerkmale = null)
        {
            var bauteil = _bauteilFactory.CreateBauteil(symbol.Id.ToString(), symbol.Name, handle, anzahlAnschlüsseFürBauteileMitInitMethode, gewerkId);
            // The name is the component class name plus the handle. For handle "1A3" and class "X"
            // it becomes "X_1A3".
            bauteil.Name = bauteil.GetType().Name + "_" + handle;

            if (alteBauteilMerkmale != null && alteBauteilMerkmale.GetType() == bauteil.Merkmale.GetType())
                bauteil.Merkmale = alteBauteilMerkmale;

            _bauteilRepository.CopySymbolPropertiesToMerkmale(bauteil.Merkmale, symbol.Id, handle);

            return bauteil;
        }

        private void ErfasseLeitung(RohrnetzBaseEntity entity, IMutablePipeNetwork netWork, BauteilMerkmale alteBauteilMerkmale)
        {
            // Line entities are read as CadLine for their endpoints, layer and length.
            var rohrleitungEntity = (CadLine)entity.GetCadObject();
            var mediumFromLayer = LayerMappingService.TryGetMediumOfLayer(rohrleitungEntity.LayerID);
            if (!mediumFromLayer.HasValue)
            {
                // Lines on a layer without a known medium are skipped silently. They produce
                // neither an error nor a segment.
                return; //Die Layer-ID entspricht keiner erwarteten Gewerks- und Mediumskombination
            }

            var startPoint = _koordinatenTransformation.To3dModel(rohrleitungEntity.StartPoint).AsPoint3D();
            var endPoint = _koordinatenTransformation.To3dModel(rohrleitungEntity.EndPoint).AsPoint3D();

            var points = new[]
            {
                new PointWithMedium(startPoint, mediumFromLayer.Value),
                new PointWithMedium(endPoint, mediumFromLayer.Value)
            };

            // The handle becomes the ObjectId, which is the key the next Execute uses to find this
            // segment's Merkmale.
            var newPipeSegment = new PipeSegment {ObjectId = rohrleitungEntity.Handle, BauteilSymbolId = "PipeSegment"};

            netWork.AddObject(newPipeSegment, points);

            // The old Merkmale are reused only when their runtime type is exactly that of the new
            // segment's Merkmale.
            if (alteBauteilMerkmale != null && alteBauteilMerkmale.GetType() == newPipeSegment.Merkmale.GetType())
                newPipeSegment.Merkmale = alteBauteilMerkmale;

            _cadEntityDataMerkmaleController.ErfasseBauteilUndTeilstreckenMerkmale(entity, newPipeSegment, alteBauteilMerkmale == null);

            // The medium and the length from the CAD line are set only after the Merkmale have
            // been captured.
            newPipeSegment.Medium = mediumFromLayer.Value;
            newPipeSegment.Länge = new Länge(rohrleitungEntity.Length);
        }

        private IComponent TryGetSymbolInfo(RohrnetzBaseEntity entity, string gewerkId)
        {
            var rawSymbolId = TryGetSymbolId(entity);

            if (rawSymbolId == null)
            {
                // No symbol ID could be determined, so the same error as in GetSafeSymbolId is
                // raised.
                throw CreateBadSymbolIdException(entity);
            }

            var symbolId = new ComponentId(rawSymbolId);

            try
            {
                var bauteil = _bauteilRepository.GetComponent(symbolId);

                if (bauteil == null) //sollte eigentlich nie passieren, aber man weiß nie ;-)
                {
                    throw new KeyNotFoundException();
                }

                // Drawing aids are not captured. The null return leads TryCreateBauteil to skip
                // the entity.
                if (bauteil.ComponentKind == componentKind.zchnZeichnungshilfe)
                {
                    return null;
                }

                return bauteil;
            }
            catch (KeyNotFoundException)
            {
                // Both a repository miss and a null result end here, as a missing-component error
                // naming the symbol ID, the layer and the handle.
                throw new InvalidDrawingObjectException(DitaText.FehlendesBauteilFuerBlock(symbolId.ToString(), entity.GetCadObject().LayerID, entity.Handle), entity.Handle);
            }
        }

        private string GetSafeSymbolId(RohrnetzBaseEntity entity)
        {
            var symbolId = TryGetSymbolId(entity);

            if (symbolId == null)
            {
                throw CreateBadSymbolIdException(entity);
            }

            return symbolId;
        }

        private InvalidDrawingObjectException CreateBadSymbolIdException(RohrnetzBaseEntity entity)
        {
            return new InvalidDrawingObjectException(DitaText.AltesHeizflaechenSymbol(), entity.Handle);
        }

        private string TryGetSymbolId(RohrnetzBaseEntity entity)
        {
            // The original symbol ID takes precedence over the current one.
            var symbolId = entity.OriginalSymbolId ?? entity.SymbolId;
            var typeName = entity.GetType().Name;
            // Only these three heating entity types with a "/" in their ID get their ID from the
            // block name. All others return the ID as is.
            if (typeName == "HeizkoerperEntity" || typeName == "FlaechenheizungEntity" || typeName == "HeizflaechenBasisEntity")
            {
                if (symbolId.Contains("/"))
                {
                    var cadBlockReference = entity.GetCadObject() as CadBlockReference;
                    if (cadBlockReference != null)
                    {
                        var blockName = cadBlockReference.ReferencedBlockName;
                        // Only blocks with the "$STUDIO_" prefix are parsed further, after the
                        // prefix is removed. Other block names get fixed IDs by entity type and
                        // class.
                        if (blockName.StartsWith("$STUDIO_"))
                        {
                            blockName = blockName.Substring("$STUDIO_".Length);
                        }
                        else
                        {
                            if (typeName == "FlaechenheizungEntity")
                            {
                                return "FUSSBODEN_BIFILAR";
                            }
                            else
                            {
                                if (entity.Bauteilklasse == "Ventilheizkoerper")
                                {
                                    return "VENTILHEIZKOERPER";
                                }
                                else
                                {
                                    return "RADIATOR_WECHSELSEITIG_RECHTS";
                                }
                            }
                        }

                        // The match ignores case and must not be at position 0. "ABC_Classic_PLAN"
                        // gives "ABC_Classic", keeping "_CLASSIC" and the original case.
                        var classic = blockName.IndexOf("_CLASSIC", StringComparison.InvariantCultureIgnoreCase);
                        if (classic > 0)
                        {
                            return blockName.Substring(0, classic + "_CLASSIC".Length);
                        }

                        var plan = blockName.IndexOf("_PLAN", StringComparison.InvariantCultureIgnoreCase);
                        if (plan > 0)
                        {
                            // "_PLAN" and "_SCHEMA" are cut off together with everything after
                            // them. For example, "RAD_A_PLAN" gives "RAD_A".
                            return blockName.Substring(0, plan);
                        }

                        var schema = blockName.IndexOf("_SCHEMA", StringComparison.InvariantCultureIgnoreCase);
                        if (schema > 0)
                        {
                            return blockName.Substring(0, schema);
                        }

                        // These suffix checks are case-sensitive and only match lower-case "plan"
                        // or "schema" at the very end.
                        if (blockName.EndsWith("plan"))
                        {
                            return blockName.Substring(0, blockName.LastIndexOf("plan", StringComparison.InvariantCulture));
                        }

                        if (blockName.EndsWith("schema"))
                        {
                            return blockName.Substring(0, blockName.LastIndexOf("schema", StringComparison.InvariantCulture));
                        }

                        // Fallback: the last two underscore parts are dropped when there are at
                        // least three, otherwise the last one. "RAD_X_12" gives "RAD", "RAD_X"
                        // gives "RAD", and a single part such as "RAD" gives an empty string and
                        // therefore null.
                        var split = blockName.Split('_');
                        var shorten = split.Length >= 3 ? 2 : 1;
                        var symbolIdVorschlag = string.Join("_", split.Take(split.Length - shorten));
                        if (!string.IsNullOrWhiteSpace(symbolIdVorschlag))
                        {
                            return symbolIdVorschlag;
                        }
                    }

                    // Reached when the CAD object is not a block reference or no ID could be
                    // derived. Callers turn this null into the bad-symbol error.
                    return null;
                }
            }

            return symbolId;
        }
    }
}
