/*
 * Adds no members of its own. Two BeschriftungsModel attributes tie this empty subclass of
 * VentilMitBerechnetemZetaWertBeschriftung to both HeizungsArmaturMitZetaWert and KappenVentil.
 */
using Talrovel.Beschriftung.Models.Fluid;
using Talrovel.Beschriftung.Models.Interfaces;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Einbauteile;

namespace Talrovel.Beschriftung.Models.Heizung
{
    [BeschriftungsModel(typeof(HeizungsArmaturMitZetaWert))]
    [BeschriftungsModel(typeof(KappenVentil))]
    internal class HeizungsArmaturMitZetaWertBeschriftung : VentilMitBerechnetemZetaWertBeschriftung
    {
    }
}
