/*
 * Describes an adapter fitting by its smallest and largest connection.
 */
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IAdapter : IFormstückMit2Anschlüssen
    {
        IGeometrieAnschlussDaten KleinsterAnschluss { get; }
        IGeometrieAnschlussDaten GrößsterAnschluss { get; }
    }
}
