/*
 * Global event that carries a trade and a CAD graphic object to its subscribers; both are set once
 * in the constructor, exposed read-only and not checked for null.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale
{
    public class CadEntityMerkmaleChangedEvent : GlobalEvent
    {
        public IGewerk Gewerk { get; }
        public CadGraphicObject CadGraphicObject { get; }

        public CadEntityMerkmaleChangedEvent(IGewerk gewerk, CadGraphicObject cadGraphicObject)
        {
            Gewerk = gewerk;
            CadGraphicObject = cadGraphicObject;
        }
    }
}
