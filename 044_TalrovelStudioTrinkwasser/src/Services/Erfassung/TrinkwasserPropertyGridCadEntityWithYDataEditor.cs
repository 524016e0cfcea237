/*
 * Drinking-water property-grid editor for CAD entities, bound to
 * TrinkwasserBauteilMerkmaleAdapter. Its Edit override performs no editing and always returns
 * false.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Erfassung.Services;
using System.Collections.Generic;

namespace Talrovel.Studio.Trinkwasser.Services.Erfassung
{
    public class TrinkwasserPropertyGridCadEntityWithYDataEditor : PropertyGridCadEntityWithYDataEditor<TrinkwasserBauteilMerkmaleAdapter>
    {
        public override bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities)
        {
            return false;
        }
    }
}
