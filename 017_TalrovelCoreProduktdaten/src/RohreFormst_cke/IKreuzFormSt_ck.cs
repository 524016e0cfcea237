/*
 * Describes a cross fitting as a branch piece with a second branch connection.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IKreuzFormStück : IVerzweigungsStück
    {
        IGeometrieAnschlussDaten VerzweigungAnschlussAbzweig2 { get; }
    }
}
