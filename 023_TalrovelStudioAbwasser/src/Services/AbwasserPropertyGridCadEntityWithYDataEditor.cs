/*
 * Property-grid editor for wastewater CAD entities whose Edit returns false for every drawing and
 * entity set, without reading or changing the entities.
 */
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Erfassung.Model;
using Talrovel.Studio.Hydraulic.Erfassung.Services;

namespace Talrovel.Studio.Abwasser.Services
{
    public class AbwasserPropertyGridCadEntityWithYDataEditor : PropertyGridCadEntityWithYDataEditor<BauteilMerkmaleAdapter>
    {
        public override bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities)
        {
            return false;
        }
    }
}
