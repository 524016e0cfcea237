/*
 * Looks up a two-connection fitting of a requested type for an inlet and outlet connection and a
 * resistance code among the available links, and exposes a standard DN 15 angle-valve connection.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IFormstückErmittlungsService
    {
        /// <summary>
        /// TFormstück must be a reference type, so the class constraint allows a null result;
        /// same-form socket-nipple matching defaults to off.
        /// </summary>
        TFormstück TryGetFormstückMit2Anschlüssen<TFormstück>(IGeometrieAnschlussDaten anschlussAmEingang, IGeometrieAnschlussDaten anschlussAmAusgang, EinzelwiderstandsKurzzeichen kurzzeichen, IEnumerable<DatanormLink> availableFormstücke, bool erlaubeGleicheFormBeiMuffeNippel = false) where TFormstück : class, IFormstückMit2Anschlüssen;
        IGeometrieAnschlussDaten StandardEckventilAnschlussDn15 { get; }
    }
}
