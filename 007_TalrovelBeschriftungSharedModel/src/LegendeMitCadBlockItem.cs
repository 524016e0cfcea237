/*
 * Draws a legend row whose symbol is a reference to a CAD block, scaled to fit the row or symbol
 * column and centred horizontally in the symbol column, beside the base text. Setting CadBlock
 * builds an unscaled reference at the origin, which IsHochkant measures; CreateGraphicObjects
 * rebuilds it, sets its scale, then shifts it by its scaled box centre.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// <see cref="LegendeItem"/> mit <see cref="CadBlock"/>-Referenz
    /// </summary>
    public class LegendeMitCadBlockItem : LegendeItem, ILegendeMitSymbolItem
    {
        private CadBlockReference _cadBlockRef;

        // Begrenzungsfaktoren für einen Legendenblock
        private const double BegrenzungZeilenhoehe = 0.9;
        private const double BegrenzungSpaltenbreite = 0.8;

        private CadBlock _cadBlock;

        public CadBlock CadBlock
        {
            get => _cadBlock;
            set
            {
                _cadBlock = value;
                _cadBlockRef = new CadBlockReference(_cadBlock, Point3d.Origin, 1);
            }
        }

        /// <summary>
        /// True when the unscaled block is taller than wide; a square block counts as wide.
        /// </summary>
        public bool IsHochkant => _cadBlockRef.GetBoundingBox().Height / _cadBlockRef.GetBoundingBox().Width > 1;

        private void SetScaledSymbol(Point3d position, double zeilenhoehe, double spaltenbreiteSymbol)
        {
            // A fresh reference keeps the scale computation based on the unscaled block rather
            // than on a previous call's scaled reference.
            _cadBlockRef = new CadBlockReference(CadBlock, Point3d.Origin, 1);
            _cadBlockRef.Scale = GetSkalierungsfaktor(zeilenhoehe, spaltenbreiteSymbol);
            // Subtracting the scaled box centre, offset by half the column width, puts the
            // symbol's centre at the middle of the symbol column and at the insertion point's
            // height.
            _cadBlockRef.Position = position - GetVerschiebungsvektor(spaltenbreiteSymbol);
        }

        private Vector3d GetVerschiebungsvektor(double spaltenbreiteSymbol)
        {
            var mittelpunkt = _cadBlockRef.GetBoundingBox().CenterPoint;

            // Für Größenberechnung: Zeilen- und Spaltenbreite begrenzen. Für Einfügepunkt zurückrechnen
            return new Vector3d(mittelpunkt.X - (spaltenbreiteSymbol / 2d), mittelpunkt.Y, 0);
        }

        private double GetSkalierungsfaktor(double zeilenhoehe, double spaltenbreiteSymbol)
        {
            double result;
            // When the column is wider than the row is high, 90 % of the row height limits the
            // size; otherwise 80 % of the column width does. Either way the block's longer side is
            // matched, e.g. row 2, column 3, block 4 wide and 1 high: 2 × 0.9 / 4 = 0.45.
            if (spaltenbreiteSymbol > zeilenhoehe)
            {
                result = GetValue(zeilenhoehe, BegrenzungZeilenhoehe, IsHochkant ? _cadBlockRef.GetBoundingBox().Height : _cadBlockRef.GetBoundingBox().Width);
            }
            else
            {
                result = IsHochkant ? GetValue(spaltenbreiteSymbol, BegrenzungSpaltenbreite, _cadBlockRef.GetBoundingBox().Height) : GetValue(spaltenbreiteSymbol, BegrenzungSpaltenbreite, _cadBlockRef.GetBoundingBox().Width);
            }

            return result;
        }

        /// <summary>
        /// Scale at which a box side of boundingBoxBreite becomes begrenzungsfaktor times mass.
        /// </summary>
        private double GetValue(double mass, double begrenzungsfaktor, double boundingBoxBreite) => mass * begrenzungsfaktor / boundingBoxBreite;

        protected internal override void CreateGraphicObjects(CadBlock legendeBlock,
                                                              double zeilenhoehe,
                                                              double spaltenbreiteSymbol,
                                                              Point3d einfuegePunkt,
                                                              double skalierungsfaktorSchrift)
        {
            // The reference must be scaled and positioned before it is added to the block.
            SetScaledSymbol(einfuegePunkt, zeilenhoehe, spaltenbreiteSymbol);
            base.CreateGraphicObjects(legendeBlock, zeilenhoehe, spaltenbreiteSymbol, einfuegePunkt, skalierungsfaktorSchrift);
            legendeBlock.Add(_cadBlockRef);
        }
    }
}
