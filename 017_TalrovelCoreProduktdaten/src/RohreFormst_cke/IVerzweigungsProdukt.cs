/*
 * Wraps a branch piece together with its three connections and an InvalidProductDataException
 * property.
 */
using Talrovel.Core.Produktdaten.Exceptions;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IVerzweigungsProdukt
    {
        IVerzweigungsStück Produkt { get; }
        InvalidProductDataException Exception { get; }
        IGeometrieAnschlussDaten VerzweigungsAnschluss1 { get; }
        IGeometrieAnschlussDaten VerzweigungsAnschluss2 { get; }
        IGeometrieAnschlussDaten VerzweigungsAnschlussAbzweig { get; }
    }
}
