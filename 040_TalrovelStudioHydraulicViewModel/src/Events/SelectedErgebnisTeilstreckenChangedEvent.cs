/*
 * Global event carrying the Teilstrecke result view models currently selected in the results.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.ViewModels.Events
{
    public class SelectedErgebnisTeilstreckenChangedEvent : GlobalEvent
    {
        public IEnumerable<TeilstreckeErgebnisViewModel> SelectedTeilstrecken { get; set; }
    }
}
