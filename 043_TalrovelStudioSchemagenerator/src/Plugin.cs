/*
 * The Schemagenerator plugin registers its name, a German description and no further option, and
 * sets its 32-pixel icon image.
 */
using Talrovel.Common;
using Talrovel.Common.Log;
using Talrovel.Studio.Engine.PluginModel;
using System.Runtime.CompilerServices;

namespace Talrovel.Studio.Schemagenerator
{
    public class Plugin : TalrovelPlugin
    {
        public Plugin() : base("Talrovel.Studio.Schemagenerator", "Talrovel.Studio.Schemagenerator für Talrovel Studio", null)
        {
            SetImage("Images/plugin_32.png");
        }

        public override void OnLoadingPlugin()
        {
            base.OnLoadingPlugin();
        }
    }
}
