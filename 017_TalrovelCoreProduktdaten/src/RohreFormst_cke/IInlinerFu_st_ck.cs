/*
 * Describes an inliner foot piece with inlet and outlet connections for both PWH and PWHC, on top
 * of the two it inherits.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IInlinerFußstück : IFormstückMit2Anschlüssen
    {
        IGeometrieAnschlussDaten EingangPwh { get; }
        IGeometrieAnschlussDaten AusgangPwh { get; }
        IGeometrieAnschlussDaten EingangPwhc { get; }
        IGeometrieAnschlussDaten AusgangPwhc { get; }
    }
}
