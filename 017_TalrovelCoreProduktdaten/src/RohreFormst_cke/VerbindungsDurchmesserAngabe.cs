/*
 * Only DN and DA are distinct values; Nennweite, Außendurchmesser and DurchmesserInMillimeter
 * alias them.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public enum VerbindungsDurchmesserAngabe
    {
        DN,
        DA,
        Nennweite = DN,
        Außendurchmesser = DA,
        DurchmesserInMillimeter = DA
    }
}
