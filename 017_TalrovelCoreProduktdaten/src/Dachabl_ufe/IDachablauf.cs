/*
 * Describes a roof drain with one connection, a nominal size string and a discharge data series
 * that pairs a length with a volume flow.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Common.Physics.Kennlinien;

namespace Talrovel.Core.Produktdaten.Dachabläufe
{
    public interface IDachablauf : IProduktMitAnschlüssen
    {
        IGeometrieAnschlussDaten Anschluss { get; }
        DatenReihe<Länge, Volumenstrom> AblaufLeistung { get; }
        string Nennmaß { get; }
    }
}
