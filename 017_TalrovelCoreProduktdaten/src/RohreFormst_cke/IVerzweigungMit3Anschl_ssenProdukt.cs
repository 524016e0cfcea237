/*
 * Narrows Produkt to ITformStück, hiding the base IVerzweigungsStück member.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IVerzweigungMit3AnschlüssenProdukt : IVerzweigungsProdukt
    {
        ITformStück Produkt { get; }
    }
}
