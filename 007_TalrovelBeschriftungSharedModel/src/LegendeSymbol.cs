using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.CadApi.DocumentHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Model
{
    /// <summary>
    /// Generiert ein Symbol (Eine Referenz zu einem in der ObjectForge generierten Block mit der generierten Legende) mit einer Legende anhand des mitgelegten Liste
    /// </summary>
    public class LegendeSymbol<T> : CadSymbol<T> where T : LegendeBaseEntity, new()
    {
        /// <summary>
        /// Fraction of a row height by which text and symbols are lifted above the row's lower
        /// edge.
        /// </summary>
        private const double VertikalerVersatzSymbol = 0.4;

        private readonly BoundingBox _frame;

        /// <summary>
        /// Liste mit allen bereitgestellten <see cref="LegendeItem"/> 
        /// </summary>
        private readonly List<LegendeItem> _legendeItems;

        private double _skalierungsfaktorSchrift;

        private readonly string _titel;
        private readonly string _layerId;

        // Variablen, die iteriert werden müssen, um eine Größe für die Schrift zu finden, die in die Legende passt
        private int _spaltenanzahl;
        private double _spaltenbreite;
        private int _zeilenanzahl;
        private double _zeilenhoehe;

        private bool HasTitel => !string.IsNullOrEmpty(_titel);
        private int ZeilenAnzahlMitTitel => HasTitel ? _zeilenanzahl + 1 : _zeilenanzahl;

        private double _skalierungsfaktorCadBlockReferenceLegende = 1;

        public LegendeSymbol(ICadDocument cadDocument,
                             string titel,
                             IEnumerable<LegendeItem> legendeItems,
                             BoundingBox frame,
                             double boundingBoxScaleFactor,
                             string layerId)
        {
            _titel = titel;
            _layerId = layerId;
            // The given frame is inflated by boundingBoxScaleFactor, and all later sizes are
            // derived from this inflated frame.
            _frame = frame.GetInflatedBoundingBox(boundingBoxScaleFactor);
            _ = cadDocument.GetEntityRepository();
            _legendeItems = legendeItems.ToList();
        }

        /// <summary>
        /// Shrinks the column count while the empty cells in the last row are more than the rows
        /// minus one. Example: 7 items in 6 columns gives 2 rows and 5 empty cells, so it retries
        /// with 5 columns; 7 items in 4 columns give 2 rows and 1 empty cell, which is kept.
        /// </summary>
        private void BestimmeZeilenUndSpaltenanzahl()
        {
            _zeilenanzahl = (int)Math.Ceiling((decimal)_legendeItems.Count / _spaltenanzahl);
            var countFormelLegendeItems = _spaltenanzahl * _zeilenanzahl;
            var diffFormelUndIst = countFormelLegendeItems - _legendeItems.Count;
            if (countFormelLegendeItems > _legendeItems.Count && (_zeilenanzahl - 1) < diffFormelUndIst)
            {
                _spaltenanzahl -= 1;
                BestimmeZeilenUndSpaltenanzahl();
            }
        }

        /// <summary>
        /// Erstellt die Referenz, welche die Legende darstellt
        /// </summary>
        protected override CadGraphicObject CreateCadObject()
        {
            var legendeBlock = new CadBlock();
            // The layout is computed in a box whose shorter side is 10 and which keeps the frame's
            // aspect ratio; a 40 by 20 frame gives a 20 by 10 box. A frame side of zero gives an
            // infinite size.
            var temporaryBoundingBox = _frame.Width > _frame.Height ? new BoundingBox((10 * _frame.Width) / _frame.Height, 10) : new BoundingBox(10, 10 * _frame.Height / _frame.Width); // Temporäre Bounding-Box, um Berechnungen zu verallgemeinern.

            CadBlockReference cadBlockRef;

            if (_legendeItems.Any())
            {
                // The column count is only computed on the first pass; recursive calls keep the
                // value that was already reduced.
                if (_spaltenanzahl == 0)
                    _spaltenanzahl = GetSpaltenanzahl(temporaryBoundingBox);

                BestimmeZeilenUndSpaltenanzahl();

                _zeilenhoehe = GetZeilenhoehe(temporaryBoundingBox);

                _spaltenbreite = temporaryBoundingBox.Width / _spaltenanzahl;

                var hasSymbole = _legendeItems.OfType<ILegendeMitSymbolItem>().Any();
                double spaltenbreiteSymbol;
                double? cadtextheight = null;
                // The symbol column width and the font factor depend on each other. The loop
                // widens the symbol column to at least twice the text height until the symbols fit
                // next to the text.
                do
                {
                    spaltenbreiteSymbol = hasSymbole ? cadtextheight is null ? _spaltenbreite * 0.2 : Math.Max(_spaltenbreite * 0.2, 2 * cadtextheight.Value) : 0;
                    var breiteMinusSpalte = _spaltenbreite - spaltenbreiteSymbol;
                    // The widest text plus a 20% margin fills the width that is left after the
                    // symbol column.
                    _skalierungsfaktorSchrift = breiteMinusSpalte / (GetMaxWidthCadText() * 1.2);
                    if (HasTitel)
                        KorrigiereSkalierungsFaktorFürTitel(temporaryBoundingBox);
                    cadtextheight = _skalierungsfaktorSchrift * GetCadTextHeight();
                } while (!(!hasSymbole || (spaltenbreiteSymbol >= (1.99 * cadtextheight))));

                // Falls die Schrift im Verhältnis zur Legende zu klein ist: Anzahl der Spalten verringern und nochmal versuchen
                if (((double)temporaryBoundingBox.Height / cadtextheight) > 40 && _spaltenanzahl > 1)
                {
                    _spaltenanzahl -= 1;
                    return CreateCadObject();
                }
                else
                {
                    CreateLegendeTabelle(legendeBlock, temporaryBoundingBox, _spaltenanzahl, _zeilenanzahl, spaltenbreiteSymbol);
                }
            }
            else if (HasTitel)
            {
                // With no items, the font factor starts out unbounded, so the title width alone
                // decides the font size.
                _skalierungsfaktorSchrift = double.MaxValue;
                _zeilenhoehe = GetZeilenhoehe(temporaryBoundingBox);
                KorrigiereSkalierungsFaktorFürTitel(temporaryBoundingBox);
            }
            if (HasTitel)
                AddTitelCadText(temporaryBoundingBox, legendeBlock);

            // Umrandung hinzufügen.
            // Breite oder Höhe des Rahmen kann kleiner sein als die der Temporären Bounding-Box. Um die Umrandung zu generieren, muss sie vergrößert werden.
            SetSkalierungsfaktorCadBlockReferenceLegende(temporaryBoundingBox);
            legendeBlock.Add(temporaryBoundingBox.AsPolyLine());

            cadBlockRef = new CadBlockReference(legendeBlock, _frame.BottomLeft, _skalierungsfaktorCadBlockReferenceLegende);
            if (!string.IsNullOrEmpty(_layerId))
                cadBlockRef.LayerID = _layerId;
            return cadBlockRef;
        }

        /// <summary>
        /// Verringert den Skalierungsfaktor der Schrift, falls der Titel sonst nicht in die Breite der Legende passt.
        /// </summary>
        /// <param name="temporaryBoundingBox">Temporäre Bounding-Box <see cref="BoundingBox"/> der <see cref="CadSymbol{LegendeBaseEntity}"/>"/></param>
        private void KorrigiereSkalierungsFaktorFürTitel(BoundingBox temporaryBoundingBox)
        {
            var skalierungsfaktorTiteltext = temporaryBoundingBox.Width / (GetTitelBreite() * 1.2);
            _skalierungsfaktorSchrift = Math.Min(_skalierungsfaktorSchrift, skalierungsfaktorTiteltext);
        }

        /// <summary>
        /// Generiert den Text mit dem Legenden-Titel, zentriert in der obersten Zeile.
        /// </summary>
        /// <param name="temporaryBoundingBox">Temporäre Bounding-Box der Legende</param>
        /// <param name="legendeBlock">The legende block.</param>
        private void AddTitelCadText(BoundingBox temporaryBoundingBox, CadBlock legendeBlock)
        {
            var yKoordinateTitel = temporaryBoundingBox.Height - _zeilenhoehe + (_zeilenhoehe * VertikalerVersatzSymbol);
            // Centers the title horizontally, using its width at the base height multiplied by the
            // font factor.
            var xKoordinateTitel = (temporaryBoundingBox.Width / 2) - (GetTitelBreite() / 2 * _skalierungsfaktorSchrift);
            var legendeTitel = new CadText(_titel, new Point3d(xKoordinateTitel, yKoordinateTitel, 0), 0.175 * _skalierungsfaktorSchrift);
            legendeBlock.Add(legendeTitel);
        }

        /// <summary>
        /// Gibt die Breite des Titel-Text zurück
        /// </summary>
        private double GetTitelBreite() => new CadText(_titel, Point3d.Origin, 0.175).GetBoundingBox().Width;

        /// <summary>
        /// Generiert die Tabelle mit der jeweiligen Anzahl der Reihen und Spalten.
        /// </summary>
        private void CreateLegendeTabelle(CadBlock legendeBlock, BoundingBox tmporaryBoundingBox, int spaltenanzahl, int zeilenanzahl, double spaltenbreiteSymbol)
        {
            var counter = 0;
            for (var reihenIndex = 0; reihenIndex < zeilenanzahl; reihenIndex++)
            {
                for (var spaltenIndex = 0; spaltenIndex < spaltenanzahl; spaltenIndex++)
                {
                    // The last row can have empty cells; the counter keeps running but no graphics
                    // are made for those cells.
                    if (counter < _legendeItems.Count)
                    {
                        var einfuegepunkt = GetEinfuegepunktLegendeItem(tmporaryBoundingBox, reihenIndex, spaltenIndex);
                        _legendeItems[counter].CreateGraphicObjects(legendeBlock, _zeilenhoehe, spaltenbreiteSymbol, einfuegepunkt, _skalierungsfaktorSchrift);
                    }
                    counter += 1;
                }
            }
        }

        /// <summary>
        /// Gibt die Höhe des höchsten generierten CadTexts wieder
        /// </summary>
        private double GetCadTextHeight() => GetCadTexts().Max(l => l.GetBoundingBox().Height);

        /// <summary>
        /// Gibt die generierten CadTexts der in der Legende gelisteten <see cref="LegendeItem"/> zurück
        /// </summary>
        private IEnumerable<CadText> GetCadTexts() => _legendeItems.Select(item => new CadText(item.Text, Point3d.Origin, 0.175));

        /// <summary>
        /// Berechnet den Einfügepunkt eines <see cref="LegendeItem"/>s in einer Legenden-Tabelle anhand der Reihen- und Spaltenanzahl
        /// </summary>
        /// <param name="tmporaryBoundingBox"> Seitenlängen des <see cref="CadEntity"/> </param>
        /// <param name="zeilenIndex"> Nummer der Zeile (beginnend bei 0)</param>
        /// <param name="spaltenIndex"> Nummer der Spalte (beginnend bei 0) </param>
        private Point3d GetEinfuegepunktLegendeItem(BoundingBox tmporaryBoundingBox, int zeilenIndex, int spaltenIndex)
        {
            // The title takes the top row, so every item moves down by one row.
            if (HasTitel)
                zeilenIndex += 1;
            var rechts = spaltenIndex * _spaltenbreite;
            var oben = tmporaryBoundingBox.Height - _zeilenhoehe * (zeilenIndex + 1) + (_zeilenhoehe * VertikalerVersatzSymbol);
            return new Point3d(rechts, oben, 0);
        }

        /// <summary>
        /// Breite des breitesten generierten CadText
        /// </summary>
        private double GetMaxWidthCadText() => GetCadTexts().Max(l => l.GetBoundingBox().Width);

        /// <summary>
        /// Birechnet die Anzahl der Spalten auf Grundlage der Breite des breitesten generierten CadText
        /// </summary>
        /// <param name="tmporaryBoundingBox"> Seitenlängen des <see cref="CadEntity"/> </param>
        private int GetSpaltenanzahl(BoundingBox tmporaryBoundingBox)
        {
            // Uses as many columns as widths of the widest text fit into the box, and at least
            // one.
            var spaltenanzahl = (int)Math.Floor(tmporaryBoundingBox.Width / GetMaxWidthCadText());
            if (spaltenanzahl == 0)
                spaltenanzahl = 1;
            return spaltenanzahl;
        }

        /// <summary>
        /// Berechnet die Höhe in Metern von einer Zeile der Legendenstabelle.
        /// </summary>
        /// <param name="temporaryBoundingBox">Temporäre Bounding-Box der Legende</param>
        private double GetZeilenhoehe(BoundingBox temporaryBoundingBox) => temporaryBoundingBox.Height / ZeilenAnzahlMitTitel;

        /// <summary>
        /// Setzt den Skalierungsfaktor des LegendenblockReference so, dass die intern bestimmte Boundingbox auf den vorgegebenen Rahmen passt.
        /// </summary>
        private void SetSkalierungsfaktorCadBlockReferenceLegende(BoundingBox boundingbox)
        {
            if (_frame.Width > _frame.Height)
            {
                _skalierungsfaktorCadBlockReferenceLegende = _frame.Width / boundingbox.Width;
            }
            else
            {
                _skalierungsfaktorCadBlockReferenceLegende = _frame.Height / boundingbox.Height;
            }
        }
    }
}
