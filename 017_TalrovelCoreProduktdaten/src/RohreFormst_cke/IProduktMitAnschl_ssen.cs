using System.Collections.Generic;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.Anschlüsse;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    /// <summary>
    /// Product with connections.
    /// </summary>
    public interface IProduktMitAnschlüssen : IProdukt
    {
        IEnumerable<IGeometrieAnschlussDaten> Anschlüsse { get; }
    }

    /// <summary>
    /// Product that knows the distance between two of its connections (through its centre).
    /// </summary>
    public interface IProduktMitAnschlussAbständen
    {
        Länge? TryGetAbstand(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2);
    }

    /// <summary>
    /// Decides whether two connections fit onto each other.
    /// </summary>
    public interface IAnschlussKompatibilitätsService
    {
        bool IsCompatibleTo(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2, bool erlaubeGleicheFormBeiMuffeNippel = false, bool prüfeAnschlussForm = true);

        bool SindAnschlussFormenKompatibel(AnschlussFormKennung anschlussForm1, AnschlussFormKennung anschlussForm2, bool erlaubeGleicheFormBeiMuffeNippel = false);
    }
}
