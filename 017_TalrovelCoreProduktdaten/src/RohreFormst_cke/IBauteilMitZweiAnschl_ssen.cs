/*
 * Base for parts with exactly two connections; pipes, two-connection fittings and several valves
 * extend it.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IBauteilMitZweiAnschlüssen : IProduktMitAnschlüssen
    {
        IGeometrieAnschlussDaten Anschluss1 { get; }
        IGeometrieAnschlussDaten Anschluss2 { get; }
    }
}
