/*
 * Describes a branch fitting by its kind, its run-from, run-to and branch connections, its branch
 * angle and whether the branch has an inner radius; T and cross fittings extend it.
 */
using Talrovel.Common.Domaintypes.Geometrie;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IVerzweigungsStück : IFormstück, IProduktMitAnschlüssen
    {
        VerzweigungsBauteilTyp VerzweigungsBauteilTyp { get; }
        IGeometrieAnschlussDaten VerzweigungAnschlussTdVon { get; }
        IGeometrieAnschlussDaten VerzweigungAnschlussTdNach { get; }
        IGeometrieAnschlussDaten VerzweigungAnschlussAbzweig { get; }
        bool HatAbzweigInnenradius { get; }
        Winkel AbzweigWinkel { get; }
    }
}
