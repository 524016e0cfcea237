/*
 * Draws a legend row as the base text plus a solid-filled square bullet in the item's colour,
 * placed in the symbol column to the left of the text.
 */
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// <see cref="LegendeItem"/> mit Bullet
    /// </summary>
    public class LegendeMitBulletItem : LegendeItem, ILegendeMitSymbolItem
    {
        /// <summary>
        /// Farbe des Bullets
        /// </summary>
        public CadColor Color { get; set; }

        protected internal override void CreateGraphicObjects(CadBlock legendeBlock,
                                                              double zeilenhoehe,
                                                              double spaltenbreiteSymbol,
                                                              Point3d einfuegePunkt,
                                                              double skalierungsfaktorSchrift)
        {
            base.CreateGraphicObjects(legendeBlock, zeilenhoehe, spaltenbreiteSymbol, einfuegePunkt, skalierungsfaktorSchrift);
            // Bullet side length is the height of the text at base height 0.175, scaled by the
            // same font factor the base method uses, so the square matches the rendered text
            // height.
            var smoothHeight = skalierungsfaktorSchrift * new CadText(Text, Point3d.Origin, 0.175).Height;
            // This is the square's top-left corner: the outline runs down by the side length from
            // here, so the bottom lands at the text's -0.1 offset and the left edge at 30 % of the
            // symbol column.
            var linksUnten = einfuegePunkt + new Vector3d(spaltenbreiteSymbol * 0.3, smoothHeight - 0.1, 0);
            // Closed outline: the first point is repeated at the end, with the corners running
            // down, right, then up.
            var bullet = new CadHatch(new[]
            {
                linksUnten,
                linksUnten + new Vector3d(0, -smoothHeight, 0),
                linksUnten + new Vector3d(smoothHeight, -smoothHeight, 0),
                linksUnten + new Vector3d(smoothHeight, 0, 0),
                linksUnten
            })
            {
                HatchPattern = "SOLID", HatchScale = 1, Format = new CadFormat(Color)
            };
            legendeBlock.Add(bullet);
        }
    }
}
