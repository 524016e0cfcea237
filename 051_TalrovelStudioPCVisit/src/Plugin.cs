/*
 * Defines a plugin type whose load override does nothing and is never inlined.
 */
using System.Runtime.CompilerServices;
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.PCVisit
{
    public class Plugin : PluginBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnLoadingPlugin()
        {
        }
    }
}
