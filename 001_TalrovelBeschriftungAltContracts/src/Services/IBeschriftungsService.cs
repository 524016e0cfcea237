/*
 * Contract for creating labels for a set of entities in a drawing, with a flag to adjust labels,
 * and for deleting the label fields of given entities.
 */
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Beschriftung.Alt.Contracts.Services
{
    public interface IBeschriftungsService
    {
        void ErstelleBeschriftung(IDrawing cadDocument, IEnumerable<IBeschriftbareEntity> zubeschriftendeEntities, bool beschriftungAnpassen);
        void LöscheBeschriftungsFelder(IDrawing cadDocument, IEnumerable<CadEntity> zulöschendeEntities);
    }
}
