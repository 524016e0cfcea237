/*
 * Global event carrying the Rohrnetz components currently selected in the results.
 */
using System.Collections.Generic;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.ViewModels.Events
{
    public class SelectedErgebnisBauteileChangedEvent : GlobalEvent
    {
        public IEnumerable<IRohrnetzBauteil> SelectedBauteile { get; set; }
    }
}
