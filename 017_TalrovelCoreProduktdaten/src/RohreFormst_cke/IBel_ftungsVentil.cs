/*
 * Describes an aeration valve with one connection and an optional nominal-width range, where each
 * bound may be null.
 */
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Domaintypes.Geometrie;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IBelüftungsVentil : IFormstück
    {
        IGeometrieAnschlussDaten Anschluss { get; }
        int? VonNennweite { get; }
        int? BisNennweite { get; }
    }
}
