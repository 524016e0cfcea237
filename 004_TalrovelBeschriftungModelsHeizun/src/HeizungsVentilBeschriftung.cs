/*
 * Adds no members of its own. A BeschriftungsModel attribute ties this empty subclass of
 * VentilMitBerechnetemZetaWertBeschriftung to AbsperrVentilTeilstreckentrennend.
 */
using Talrovel.Beschriftung.Models.Fluid;
using Talrovel.Beschriftung.Models.Interfaces;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Einbauteile;

namespace Talrovel.Beschriftung.Models.Heizung
{
    [BeschriftungsModel(typeof(Talrovel.Core.Hydraulic.Heizung.Bauteile.Einbauteile.AbsperrVentilTeilstreckentrennend))]
    public class HeizungsVentilBeschriftung : VentilMitBerechnetemZetaWertBeschriftung
    {
    }
}
