/*
 * Global event that carries the name of a property whose grid view should be refreshed.
 */
using System.Runtime.CompilerServices;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.ViewModels.Events
{
    public class RefreshPropertyGridEvent<T> : GlobalEvent
    {
        public string PropertyName { get; set; }

        /// <summary>
        /// When no name is passed, the compiler fills in the calling member's name.
        /// </summary>
        public RefreshPropertyGridEvent([CallerMemberName] string propertyName = null)
        {
            PropertyName = propertyName;
        }
    }
}
