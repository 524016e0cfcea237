using System.Collections.Generic;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Beschriftung.Shared.Services.Legende
{
    public partial class LegendenService
    {
        /// <summary>
        /// Erzeugt die Legende mit dem Typ <typeparamref name="T"/> im gegebenen Rahmen und fügt sie der Zeichnung hinzu.
        /// </summary>
        public void ErzeugeLegende<T>(
            string titel, IEnumerable<LegendeItem> legendeItems, BoundingBox boundingBox, string layerId,
            double boundingBoxScaleFactor = 1.0) where T : LegendeBaseEntity, new()
        {
            var legendeSymbol = new LegendeSymbol<T>(_cadDocument, titel, legendeItems, boundingBox, boundingBoxScaleFactor, layerId);
            legendeSymbol.AddToDrawing(_cadDocument);
        }
    }
}
