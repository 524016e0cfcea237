/*
 * Describes an inliner head piece with a PWH inlet and outlet and a PWHC outlet, but no PWHC
 * inlet.
 */
namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IInlinerKopfstück : IFormstückMit2Anschlüssen
    {
        IGeometrieAnschlussDaten EingangPwh { get; }
        IGeometrieAnschlussDaten AusgangPwh { get; }
        IGeometrieAnschlussDaten AusgangPwhc { get; }
    }
}
