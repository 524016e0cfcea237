/*
 * Exports the active trade's pipe network to a UPW file. GetUserInput must run first: it asks for
 * a target path and stores it in _fileName. ExecuteNonInteractive then loads the calculated
 * sections, flattens their components and hands them to PipeNetworkToUpwDocument, along with the
 * trade id, the drawing and a fresh coordinate transformation. The converter turns each eligible
 * component into a UpwComponent with a mapped medium, named connection positions and the binary
 * data of the CAD entity with the same handle. It then appends CONNECTOR entities whose first
 * connection lies on a component connection point, and the result is serialized to the chosen
 * path.
 */
using Talrovel.Core.Upw.Persistence;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using System;
using System.Linq;
using Microsoft.Win32;
using Talrovel.Core.Upw.CadApi;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using System.Collections.Generic;
using Talrovel.Core.Upw;
using Talrovel.Studio.Hydraulic.Shared.Hydrauliken;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic;
using Talrovel.Studio.EntityModel;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using System.Windows.Media.Media3D;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Common.Domaintypes.Hydraulik;
using Teigha.Geometry;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Shared;
using Talrovel.Common.UiServices.Messages;

namespace Talrovel.Studio.UpwExport.Commands
{
    [CommandRegistration("ExportUpw", Hidden = true)]
    // ReSharper disable once UnusedMember.Global
    public class ExportUpwCommand : CadEntityCommand
    {
        private readonly IGewerkController _gewerkController;
        private readonly IBerechnungsController _berechnungsController;
        /// <summary>
        /// A factory rather than an instance, so a new transformation is created on each execution
        /// rather than when the command is constructed.
        /// </summary>
        private readonly Func<IZeichnungsKoordinatenTransformation> _zeichnungsKoordinatenFactory;
        private readonly IMessageCollection _messageCollection;
        
        /// <summary>
        /// Target path set by GetUserInput; while it is null, ExecuteNonInteractive returns without
        /// doing anything.
        /// </summary>
        private string _fileName;

        public ExportUpwCommand(IGewerkController gewerkController, IBerechnungsController berechnungsController,
            Func<IZeichnungsKoordinatenTransformation> zeichnungsKoordinatenFactory, IMessageCollection messageCollection)
        {
            _gewerkController = gewerkController;
            _berechnungsController = berechnungsController;
            _zeichnungsKoordinatenFactory = zeichnungsKoordinatenFactory;
            _messageCollection = messageCollection;
        }

        /// <summary>
        /// Returns true only when the user confirms the dialog, which is also the only case in
        /// which a path is stored.
        /// </summary>
        public override bool GetUserInput()
        {
            var fileDialog = new SaveFileDialog
            {
                DefaultExt = ".upw",
                AddExtension = true,
                Filter = "Universal-Pipe-Work-Dateien (*.upw)|*.upw"
            };

            // Cleared first so that a cancelled dialog does not leave the path of an earlier run
            // behind.
            _fileName = null;

            // ShowDialog returns a nullable bool; comparing with true treats both false and null
            // as a cancel.
            if (true == fileDialog.ShowDialog())
            {
                _fileName = fileDialog.FileName;
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// async void: exceptions from the calculation or the save are caught and added to the messages here,
        /// and the command returns before the file is written.
        /// </summary>
        public override async void ExecuteNonInteractive()
        {
            if (_fileName == null) return; // command wurde abgebrochen

            try
            {
                // Sections can share components, so the component lists are flattened and then
                // de-duplicated with Distinct before conversion.
                IEnumerable<Teilstrecke> teilstrecken = await _berechnungsController.GetTeilstreckenAsync();
                // The active trade's OldId text is parsed case-insensitively into GewerkId; an
                // unknown name throws, and the catch below puts it into the message collection.
                GewerkId gewerkId = (GewerkId)Enum.Parse(typeof(GewerkId), _gewerkController.AktivesGewerk.OldId, ignoreCase: true);
                var converter = new PipeNetworkToUpwDocument();
                var upwDocument = converter.CreateUpwDocument(teilstrecken.SelectMany(ts => ts.Bauteile).Distinct().ToArray(), gewerkId, CadDocument.Drawing, 
                    _zeichnungsKoordinatenFactory());
                UpwXmlSerializer.SaveUpw(_fileName, upwDocument);
            }
            catch (Exception ex)
            {
                _messageCollection.Add(ex);
            }

        }
    }

    /// <summary>
    /// Builds a UpwDocument from pipe network components and from the entities on one trade's
    /// layers; apart from the static medium table it keeps no state between calls.
    /// </summary>
    internal class PipeNetworkToUpwDocument
    {
        /// <summary>
        /// Several internal media share one UPW code: Trinkwasser and Kaltwasser both give PWC, and
        /// Unbestimmt, Undefined and Unbekannt all give None. A medium missing from this table
        /// makes the indexer in CreateUpwDocument throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Medium, UpwMedium> MediumMappings = new Dictionary<Medium, UpwMedium>
        {
            { Medium.TWW, UpwMedium.PWH },
            { Medium.TWWZ, UpwMedium.PWH_C },
            { Medium.TWWP, UpwMedium.TWWp },
            { Medium.EV, UpwMedium.EVD },
            { Medium.EVR, UpwMedium.EVR },
            { Medium.G, UpwMedium.Su },
            { Medium.Druckluft, UpwMedium.DL },
            { Medium.Kaelte, UpwMedium.K },
            { Medium.KaelteRuecklauf, UpwMedium.KR },
            { Medium.Solar, UpwMedium.SOL },
            { Medium.UW, UpwMedium.USt },
            { Medium.RW, UpwMedium.RWW },
            { Medium.Unbestimmt, UpwMedium.None },
            { Medium.Undefined, UpwMedium.None },
            { Medium.Unbekannt, UpwMedium.None },
            { Medium.Trinkwasser, UpwMedium.PWC },
            { Medium.Kaltwasser, UpwMedium.PWC },
            { Medium.Warmwasser8060, UpwMedium.PWH },
            { Medium.Trinkwarmwasser, UpwMedium.PWH },
            { Medium.Zirkulation, UpwMedium.PWH_C },
            { Medium.TrinkwasserZirkulation, UpwMedium.PWH_C },
            { Medium.HeizungswasserVorlauf, UpwMedium.VL },
            { Medium.HeizungswasserRücklauf, UpwMedium.RL },
            { Medium.Schmutzwasser, UpwMedium.SW },
            { Medium.Abwasser, UpwMedium.SW },
            { Medium.Regenwasser, UpwMedium.RW },
            { Medium.Mischwasser, UpwMedium.AMW },
            { Medium.Lüftung, UpwMedium.LT }

        };

        // String-Präfix für unbenannte Anschlüsse
        private const string AnschlussKeyPrefix = "Anschluss";

        /// <summary>
        /// Keeps components that are not generated, except GrundrissOffsetRohr, which is kept even
        /// when generated, and that have a non-empty ObjectId. The ObjectId serves both as the
        /// component id and as the key into the handle-to-binary dictionary.
        /// </summary>
        public UpwDocument CreateUpwDocument(IEnumerable<IRohrnetzBauteil> bauteile, GewerkId gewerk, IDrawing drawing, 
            IZeichnungsKoordinatenTransformation zeichnungsKoordinatenTransformation)
        {
            // Materialized once because the components are enumerated again later, when connector
            // positions are checked.
            var dStBauteile = bauteile as IRohrnetzBauteil[] ?? bauteile.ToArray();
            // Holds the binary data of the entities on the trade's layers, keyed by handle.
            IDictionary<string, byte[]> entityData = GetBinaryEntityData(drawing, gewerk);
            var upwComponents = new List<UpwComponent>();
            foreach (var bauteil in dStBauteile.Where(bt => (!bt.IstGeneriertesBauteil || bt is GrundrissOffsetRohr) && !string.IsNullOrEmpty(bt.ObjectId)).ToArray())
            {
                // Medium des ersten Anschlusses
                Medium medium = bauteil.Anschlüsse.FirstOrDefault()?.Medium ?? Medium.Unbestimmt;

                // Mehrere Mediums an einem Bauteil sind im Upw nicht möglich, also auf Unbestimmt stellen
                if (bauteil.Anschlüsse.Any(a => a.Medium != medium && a.Medium != Medium.Unbestimmt))
                {
                    // E.g. connections TWW, Unbestimmt, TWW keep TWW, while TWW and Zirkulation
                    // give Unbestimmt; a first connection of Unbestimmt followed by TWW also ends
                    // as Unbestimmt.
                    medium = Medium.Unbestimmt;
                }

                var upwMedium = MediumMappings[medium];
                var connections = GetUpwConnections(bauteil);
                byte[] binaryData;
                // When no entity has this handle, binaryData stays null and the component is still
                // exported.
                entityData.TryGetValue(bauteil.ObjectId, out binaryData);
                // Only pipe segments without a symbol id get the fixed id PipeSegment; other
                // components keep their id, even a null one.
                string symbolId = ((bauteil.BauteilSymbolId == null) && (bauteil is PipeSegment)) ? "PipeSegment" : bauteil.BauteilSymbolId;
                var upwComponent = new UpwComponent(bauteil.ObjectId, symbolId, upwMedium,
                    connections, binaryData);
                upwComponents.Add(upwComponent);
            }

            // Receives all input components, including those skipped above, as the reference for
            // connector positions.
            AddConnectorBauteile(drawing, gewerk, upwComponents, zeichnungsKoordinatenTransformation, dStBauteile);

            var doc = new UpwDocument(upwComponents);
            return doc;
        }

        /// <summary>
        /// Takes each RohrnetzEntity on the trade-specific layers that has a CAD object and a
        /// non-empty handle; a repeated handle overwrites the earlier entry.
        /// </summary>
        private IDictionary<string, byte[]> GetBinaryEntityData(IDrawing drawing, GewerkId gewerk)
        {
            var entityBaryData = new Dictionary<string, byte[]>();
            var entityRepository = drawing.GetEntityRepository();
            var layerIds = (LogicalLayers.Instance.GetGewerkSpecificLayers(gewerk, false)
                .Select(l => l.CadLayerID)).ToArray();
            var entities = entityRepository.GetEntities(null, layerIds).OfType<RohrnetzEntity>();
            foreach (var e in entities)
            {
                var entity = e.GetCadObject();
                if (entity != null && !string.IsNullOrEmpty(e.Handle))
                {
                    var binaryByteArray = entity.EntityData.GetBinaryByteArray();
                    entityBaryData[e.Handle] = binaryByteArray;
                }
            }

            return entityBaryData;
        }

        /// <summary>
        /// Unnamed connections get Anschluss1, Anschluss2 and so on, and the counter moves only for
        /// unnamed ones, so names A, null, B, null give A, Anschluss1, B, Anschluss2. Connections
        /// without a position are dropped, but an unnamed one still uses up a number.
        /// </summary>
        private static IEnumerable<UpwConnection> GetUpwConnections(IRohrnetzBauteil bauteil)
        {
            if (bauteil.Anschlüsse == null)
                return Enumerable.Empty<UpwConnection>();

            var result = new List<UpwConnection>();

            int i = 1;
            foreach (var anschluss in bauteil.Anschlüsse)
            {
                var name = anschluss.Name ?? string.Format("{0}{1}", AnschlussKeyPrefix, i++);
                var pos3d = bauteil.GetAnschlussPosition(anschluss);
                if (pos3d.HasValue)
                {
                    // Component positions are taken as GetAnschlussPosition returns them, without
                    // the transformation that connector positions go through.
                    var position = new UpwPosition(pos3d.Value.X, pos3d.Value.Y, pos3d.Value.Z);
                    var upwConnection = new UpwConnection(name, position);
                    result.Add(upwConnection);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds each CONNECTOR entity on the trade's layers that has a CAD object and touches a
        /// component connection. Such entities get medium None and their own binary data, and their
        /// handle is not checked for emptiness here.
        /// </summary>
        private void AddConnectorBauteile(IDrawing drawing, GewerkId gewerk, List<UpwComponent> upwComponents, 
            IZeichnungsKoordinatenTransformation zeichnungsKoordinatenTransformation, IRohrnetzBauteil[] bauteile)
        {
            var entityRepository = drawing.GetEntityRepository();
            var layerIds = (LogicalLayers.Instance.GetGewerkSpecificLayers(gewerk, false)
                .Select(l => l.CadLayerID)).ToArray();
            var entities = entityRepository.GetEntities(null, layerIds).OfType<RohrnetzEntity>()
                .Where(e => e.SymbolId == "CONNECTOR").ToArray();
            foreach (var e in entities)
            {
                var entity = e.GetCadObject();
                if (entity != null)
                {

                    var connections = ConvertEntityConnectionsToUpwConnections(e.Connections,
                        zeichnungsKoordinatenTransformation).ToArray();

                    // Only the first connection is tested, and a connector without connections is
                    // skipped.
                    if (connections.Any() && IstBauteilAnschlussPosition(connections.First().Position, bauteile))
                    {
                        var upwComponent = new UpwComponent(e.Handle, e.SymbolId, UpwMedium.None,
                            connections, entity.EntityData.GetBinaryByteArray());

                        upwComponents.Add(upwComponent);

                    }
                }
            }
        }

        /// <summary>
        /// Searches every connection of every component; a match needs X, Y and Z each to differ by
        /// less than delta. With 0.001, a point off by 0.0005 in X matches, while one off by
        /// exactly 0.001 does not, because the test is strict.
        /// </summary>
        private bool IstBauteilAnschlussPosition(UpwPosition position, IRohrnetzBauteil[] bauteile)
        {
            double delta = 0.001; // 1 µm

            foreach (var bauteil in bauteile)
            {
                foreach (var anschluss in bauteil.Anschlüsse)
                {
                    var pos3d = bauteil.GetAnschlussPosition(anschluss);
                    if (pos3d.HasValue)
                    {
                        if (Math.Abs(pos3d.Value.X - position.X) < delta)
                        {
                            if (Math.Abs(pos3d.Value.Y - position.Y) < delta)
                            {
                                if (Math.Abs(pos3d.Value.Z - position.Z) < delta)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses the same naming scheme as GetUpwConnections, but keeps every connection, mapping
        /// each connection point through To3dModel before it becomes a UpwPosition.
        /// </summary>
        private IEnumerable<UpwConnection> ConvertEntityConnectionsToUpwConnections(IEnumerable<CadEntityConnection> cadEntityConnections,
            IZeichnungsKoordinatenTransformation zeichnungsKoordinatenTransformation)
        {
            if (cadEntityConnections == null)
                return Enumerable.Empty<UpwConnection>();

            var result = new List<UpwConnection>();

            int i = 1;
            foreach (var anschluss in cadEntityConnections)
            {
                var name = anschluss.ConnectionName ?? string.Format("{0}{1}", AnschlussKeyPrefix, i++);
                Point3d pos3d = zeichnungsKoordinatenTransformation.To3dModel(anschluss.VerbindungsPunkt);
                var position = new UpwPosition(pos3d.X, pos3d.Y, pos3d.Z);
                var upwConnection = new UpwConnection(name, position);
                result.Add(upwConnection);
            }

            return result;
        }
    }
}
