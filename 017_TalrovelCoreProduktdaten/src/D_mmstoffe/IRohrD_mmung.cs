/*
 * Describes pipe insulation by thickness, thermal conductivity and a wrap flag; the inner diameter
 * is nullable and may be absent.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.Dämmstoffe
{
    public interface IRohrDämmung : IProdukt
    {
        Länge Dicke { get; }
        Durchmesser? Innendurchmesser { get; }
        Wärmeleitfähigkeit Wärmeleitfähigkeit { get; }
        bool IswickelDämmung { get; }
    }
}
