using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// Punkt für ein Legenden-Szintem, das enthalten in einer <see cref="LegendeSymbol{T}"/> ist
    /// </summary>
    public class LegendeItem
    {
        /// <summary>
        /// Generiert alle zum punkt gehörenden <see cref="CadGraphicObject"/>
        /// </summary>
        /// <param name="legendeBlock"> Block, in dem die Graphischen Elemente hinzugefügt werden </param>
        /// <param name="zeilenhoehe"> Y-Dimension des Einfügpunkts des Legendepunktes</param>
        /// <param name="spaltenbreiteSymbol"> X-Dimension des Einfügpunkts des Legendepunktes</param>
        /// <param name="einfuegePunkt"> Einfügpunkt des Legendepunktes</param>
        /// <param name="skalierungsfaktorSchrift"> Skalierungsfaktor des Texts </param>
        protected internal virtual void CreateGraphicObjects(CadBlock legendeBlock,
                                                             double zeilenhoehe,
                                                             double spaltenbreiteSymbol,
                                                             Point3d einfuegePunkt,
                                                             double skalierungsfaktorSchrift)
        {
            // The text starts right of the symbol column and 0.1 below the row point; with no
            // symbol column, spaltenbreiteSymbol is 0 and the text starts at the row point.
            var cadText = new CadText(Text, einfuegePunkt.Add(new Vector3d(spaltenbreiteSymbol, -0.1, 0)),
                                      0.175 * skalierungsfaktorSchrift);
            legendeBlock.Add(cadText);
        }

        /// <summary>
        /// Text des Legendepunkts
        /// </summary>
        public string Text { get; set; }
    }
}
