/*
 * Chooses a branch product of a requested type from the available fitting links, given a branch
 * kind, two run connections and two branch connections, with optional angle, radius, run-match and
 * minimum-branch-diameter preferences.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IVerzweigungsBauteilProduktErmittlungsService
    {
        /// <summary>
        /// Every option defaults to null rather than false, so an omitted preference stays distinct
        /// from an explicit one; the type parameter has no class constraint.
        /// </summary>
        TVerzweigungsProdukt GetProdukt<TVerzweigungsProdukt>(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten rohrAbzweig2, IEnumerable<DatanormLink> availableFormstücke, Winkel? abzweigsWinkel = null, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig = null, bool? durchgangMussGenauMatchen = null, double? minimalerAbzweigDurchmesserInMillimeter = null) where TVerzweigungsProdukt : IVerzweigungsProdukt;
    }
}
