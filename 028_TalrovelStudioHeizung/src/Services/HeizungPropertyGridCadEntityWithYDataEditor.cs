/*
 * Heating variant of the property-grid editor for CAD entities; its Edit always returns false
 * without touching the drawing or the given entities.
 */
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Erfassung.Model;
using Talrovel.Studio.Hydraulic.Erfassung.Services;

namespace Talrovel.Studio.Heizung.Services;

public class HeizungPropertyGridCadEntityWithYDataEditor : PropertyGridCadEntityWithYDataEditor<BauteilMerkmaleAdapter> {
    public override bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities) {
        return false;
    }
}
