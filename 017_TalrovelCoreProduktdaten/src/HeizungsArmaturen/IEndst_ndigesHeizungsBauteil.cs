/*
 * Marks a heating component with a single connection, exposed as AnschlussDaten.
 */
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IEndständigesHeizungsBauteil : IProduktMitAnschlüssen
    {
        IGeometrieAnschlussDaten AnschlussDaten { get; }
    }
}
