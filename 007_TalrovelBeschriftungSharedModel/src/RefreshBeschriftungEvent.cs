/*
 * Event carrying a snapshot array of handle strings; the parameterless constructor leaves Handles
 * null, so readers must allow for that.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Beschriftung.Shared.Model
{
    public class RefreshBeschriftungEvent : GewerkAndDocumentEvent
    {
        public string[] Handles { get; }

        public RefreshBeschriftungEvent(IEnumerable<string> handles)
        {
            Handles = handles.ToArray();
        }

        public RefreshBeschriftungEvent()
        {
        }
    }
}
