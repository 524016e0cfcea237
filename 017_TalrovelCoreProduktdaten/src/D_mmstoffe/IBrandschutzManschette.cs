/*
 * Describes a fire-protection collar product by one integer nominal width.
 */
namespace Talrovel.Core.Produktdaten.Dämmstoffe
{
    public interface IBrandschutzManschette : IProdukt
    {
        int Nennweite { get; }
    }
}
