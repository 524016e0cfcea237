/*
 * Describes one connection's geometry: form code as enum and string, function, joining type,
 * diameter range, optional insertion depth, DN text and whether it is a valve connection.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.Anschlüsse;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IGeometrieAnschlussDaten
    {
        AnschlussFormKennung AnschlussFormKennung { get; }
        string AnschlussFormKennungAsString { get; }
        AnschlussFunktion AnschlussFunktion { get; }
        string VerbindungsArt { get; }
        VerbindungsDurchmesserAngabe VerbindungsDurchmesserAngabe { get; }
        /// <summary>
        /// Only the maximum is nullable, so a connection always has at least a minimum diameter.
        /// </summary>
        double? MaximalerVerbindungsdurchmesserInMillimeter { get; }
        double MinimalerVerbindungsdurchmesserInMillimeter { get; }
        Länge? Einschubtiefe { get; }
        string DnString { get; }
        bool IsArmaturenAnschluss { get; }
    }

}
