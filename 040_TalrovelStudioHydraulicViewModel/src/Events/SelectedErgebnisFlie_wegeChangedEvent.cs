/*
 * Global event carrying the flow-path result view models currently selected in the results.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.ViewModels.Events
{
    public class SelectedErgebnisFließwegeChangedEvent : GlobalEvent
    {
        public IEnumerable<IFließwegErgebnisViewModel> SelectedFließwege { get; set; }
    }
}
