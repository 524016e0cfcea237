using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Armaturen
{
    /// <summary>
    /// Safety valve chosen either by heat-generator output or by water-heater nominal volume;
    /// whichever criterion was not used for selection stays null.
    /// </summary>
    public interface ISicherheitsVentil : IArmatur, IArmaturMitNennweite
    {
        /// <summary>
        /// erlaubte Wärmeerzeugerleistung, null bei Auswahl über Nennvolumen
        /// </summary>
        Leistung? MaximaleHeizleistungWärmeerzeuger { get; }
        /// <summary>
        /// erlaubtes TWE Nennvolumen, bei Auswahl über Heizleistung null
        /// </summary>
        Volumen? NennvolumenTrinkwassererwärmer { get; }
        /// <summary>
        /// Gewindeanschluss der Sicherheitsarmatur
        /// </summary>
        IGeometrieAnschlussDaten AnschlussDaten { get; }
    }
}
