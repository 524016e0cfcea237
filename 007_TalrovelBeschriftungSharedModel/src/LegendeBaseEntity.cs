/*
 * Gives legend entities a frame: the entity's drawing object is treated as a block reference, and
 * the last polyline in the referenced block is measured through the reference's matrix, so the box
 * is in drawing coordinates.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using System.Linq;

namespace Talrovel.Beschriftung.Shared.Model
{
    [CadEntityRegistration(nameof(CadDsr.BeschriftungShared.LegendeBaseEntity), nameof(CadDsr.BeschriftungShared.LegendeBaseEntity))]
    public class LegendeBaseEntity : CadEntity
    {
        public BoundingBox GetRahmen()
        {
            var blockRef = GetCadObject() as CadBlockReference;
            return blockRef.ReferencedBlock.GraphicObjects.OfType<CadPolyLine>().Last().GetTransformedBoundingBox(blockRef.Matrix);

        }
    }
}
