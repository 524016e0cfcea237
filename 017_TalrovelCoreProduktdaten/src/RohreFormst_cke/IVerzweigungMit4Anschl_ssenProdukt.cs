/*
 * Adds a second branch connection to a branch product.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IVerzweigungMit4AnschlüssenProdukt : IVerzweigungsProdukt
    {

        IGeometrieAnschlussDaten VerzweigungsAnschlussAbzweig2 { get; }
    }
}
