/*
 * Manages the legend entities of one type in the CAD document. It finds them through the
 * document's entity repository and deletes each one together with the block definition its
 * reference names. Updating reads the frame of the first existing legend, deletes the old legends
 * and then builds a new one in that same frame.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Beschriftung.Shared.Services.Legende
{
    public partial class LegendenService: ILegendenService
    {
        private readonly ICadDocument _cadDocument;

        public LegendenService(ICadDocument cadDocument)
        {
            _cadDocument = cadDocument;
        }

        public void AktualisiereLegende<T>(
            string titel, IEnumerable<LegendeItem> legendeItems, string layerId)
            where T : LegendeBaseEntity, new()
        {
            // First() throws when no legend of type T exists, so LegendeExists should be checked
            // beforehand. The frame has to be read before the deletion on the next line removes
            // the entity.
            BoundingBox rahmenCoordinaten = GetLegendeEntities<T>().First().GetRahmen();
            LöscheLegendeWennExistiert<T>();

            ErzeugeLegende<T>(
                titel, legendeItems, rahmenCoordinaten, layerId);
        }

        /// <inheritdoc />
        public void LöscheLegendeWennExistiert<T>()
            where T : LegendeBaseEntity, new()
        {
            foreach (T objekt in GetLegendeEntities<T>())
            {
                // Each legend is handled as a block reference. The block name is read before
                // Erase, and the named block definition is then removed from the block table if it
                // is found.
                string blockName = ((objekt as CadEntity).GetCadObject() as CadBlockReference).ReferencedBlockName;
                (objekt as CadEntity).Erase();
                CadBlock block = _cadDocument.Blocks[blockName];
                if (block != null)
                {
                    _cadDocument.Blocks.Remove(block);
                }
            }
        }

        /// <inheritdoc />
        public bool LegendeExists<T>()
            where T : LegendeBaseEntity, new()
        {
            return GetLegendeEntities<T>().Any();
        }

        private IEnumerable<T> GetLegendeEntities<T>() 
            where T : LegendeBaseEntity, new()
        {
            return _cadDocument.GetEntityRepository().GetEntities<T>(null);
        }
    }
}
