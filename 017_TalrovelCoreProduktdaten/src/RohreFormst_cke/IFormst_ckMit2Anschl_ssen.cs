/*
 * Adds a zeta value, a nullable TryGetZetaWert counterpart and a single resistance code to a
 * fitting with two connections and connection distances.
 */
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IFormstückMit2Anschlüssen : IFormstück, IBauteilMitZweiAnschlüssen, IProduktMitAnschlussAbständen
    {
        ZetaWert ZetaWert { get; }
        ZetaWert? TryGetZetaWert();
        EinzelwiderstandsKurzzeichen EinzelwiderstandsKurzzeichen { get; }
    }
}
