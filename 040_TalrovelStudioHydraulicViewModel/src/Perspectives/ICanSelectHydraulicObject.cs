/*
 * Selection contract for hydraulic objects by CAD handle, Einbauteil, Teilstrecke or Fließweg.
 * Each method takes a sequence of items and reports success as a bool.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
    public interface ICanSelectHydraulicObject
    {
        bool TrySelectHandles(IEnumerable<string> handlesToSelect);
        bool TrySelectEinbauteile(IEnumerable<IRohrnetzBauteil> einbauteileToSelect);
        bool TrySelectTeilstrecken(IEnumerable<Teilstrecke> teilstreckenToSelect);
        bool TrySelectFließwege(IEnumerable<IFließweg> fließwegeToSelect);
    }
}
