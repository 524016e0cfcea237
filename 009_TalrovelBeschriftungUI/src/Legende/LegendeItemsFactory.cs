/*
 * Builds legend entries for a drawing. Pipe network entities are grouped by component name plus
 * DIN variant, and each group takes the block its first entity references. One entry is then added
 * per CAD layer that holds pipe segments, backed by a new one-line block added to the drawing.
 * CreateLegendeItems collects the entity entries eagerly, then enumerates the layer iterator once
 * through AddRange.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.EntityModel;
using Teigha.Geometry;
using System;


namespace Talrovel.Beschriftung.UI.Legende
{
    public class LegendeItemsFactory
    {
        /// <summary>
        /// Being an iterator, each block is created and added to cadDocument.Blocks only as the
        /// caller enumerates, so every enumeration adds new blocks.
        /// </summary>
        private IEnumerable<LegendeMitCadBlockItem> AddRohrLayersToLegendeDaten(IDrawing cadDocument)
        {
            //Logische Layer der Rohre temporär an einen Block hängen
            foreach (var item in GetRohrLayers(cadDocument))
            {
                var block = new CadBlock();
                // A unit line from the origin along X whose ByLayer format makes the legend show
                // the layer's own colour and style.
                var cadLine = new CadLine(Point3d.Origin, Point3d.Origin.Add(new Vector3d(1, 0, 0)))
                {
                    LayerID = "0",
                    Layer = cadDocument.Layers[item.Key],
                    Format = new CadFormat(CadColors.ByLayer)
                };
                block.Add(cadLine);
                cadDocument.Blocks.Add(block);

                yield return new LegendeMitCadBlockItem
                {
                    Text = item.Value,
                    CadBlock = block
                };
            }
        }

        /// <summary>
        /// Yields pairs of CAD layer id and logical layer description, sorted by id, only for
        /// rohrnetz layers that contain at least one pipe segment.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetRohrLayers(IDrawing cadDocument)
        {
            var rohrCadLayers = LogicalLayers.Instance.GetRohrnetzLayers().Select(item => item.CadLayerID);

            return cadDocument.GetEntityRepository()
                .GetEntities<RohrsegmentEntity>(null, rohrCadLayers.ToArray())
                .GroupBy(item => item.GetCadObject().LayerID).OrderBy(g => g.Key)
                .Select(g => new KeyValuePair<string, string>(g.Key,
                    LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(g.Key).Description));
        }

        public IEnumerable<LegendeItem> CreateLegendeItems(IDrawing cadDocument)
        {
            // The key joins name and suffix, so a symbol named "Ventil" with both DIN and non-DIN
            // blocks gives two groups and two entries, both with the text "Ventil".
            var result = (from entity in cadDocument.GetEntityRepository().GetEntities().OfType<RohrnetzEntity>().ToArray()
                    group entity by TryGetBauteilNameFromEntity(entity) + DinSuffix(entity) into g
                    orderby g.Key
                    select new LegendeMitCadBlockItem
                        {
                            Text = TryGetBauteilNameFromEntity(g.First()),
                            CadBlock = (g.First().GetCadObject() as CadBlockReference).ReferencedBlock,
                        })
                .ToList();
            result.AddRange(AddRohrLayersToLegendeDaten(cadDocument));
            return result;
        }

        private string DinSuffix(RohrnetzEntity item)
        {
            // The suffix only marks whether the referenced block name ends in "schemaDIN", keeping
            // the two block variants apart in grouping.
            return (item.GetCadObject() as CadBlockReference).ReferencedBlock.Name.EndsWith("schemaDIN")
                ? "_DIN"
                : "_keinDIN";
        }

        private string TryGetBauteilNameFromEntity(RohrnetzEntity rohrnetzEntity)
        {
            // Sets the shared library's DinMode to false on every call, before any lookup.
            BauteilLibrary.Instance.DinMode = false;

            // OriginalSymbolId wins whenever it is not null.
            var symbolId = rohrnetzEntity.OriginalSymbolId ?? rohrnetzEntity.SymbolId;
            var symbol = default(IComponent);
            try
            {
                symbol = BauteilLibrary.Instance.GetSymbol(new ComponentId(symbolId));
            }
            catch (Exception)
            {
                symbol = null;
            }

            // Any lookup exception or missing symbol falls back to the entity's localized type
            // name.
            return symbol == null ? rohrnetzEntity.LocalizedEntityTypeName : symbol.Name;
        }
    }
}
