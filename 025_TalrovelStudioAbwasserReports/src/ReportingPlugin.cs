/*
 * Registers the plugin with Talrovel Studio, giving its identifier, description and icon image.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Abwasser.Reports
{
    public class ReportingPlugin : TalrovelPlugin
    {
        public ReportingPlugin() : base(@"Talrovel.Studio.Abwasser.ReportModels", @"Talrovel.Studio.Abwasser.ReportModels für Talrovel Studio")
        {
            SetImage("Images/plugin_32.png");
        }
    }

}
