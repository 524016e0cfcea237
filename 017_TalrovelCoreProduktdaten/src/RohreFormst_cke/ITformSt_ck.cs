/*
 * Describes a T-fitting with several resistance codes and a zeta value per connection situation,
 * offered both as a non-nullable getter and in a nullable TryGet form.
 */
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface ITformStück : IVerzweigungsStück
    {
        ZetaWert GetZetaWertFürVerzweigungsBauteile(EinzelwiderstandsKurzzeichen anschlussSituation);
        ZetaWert? TryGetZetaWertFürVerzweigungsBauteile(EinzelwiderstandsKurzzeichen anschlussSituation);
        EinzelwiderstandsKurzzeichen[] EinzelwiderstandsKurzzeichen { get; }
    }
}
