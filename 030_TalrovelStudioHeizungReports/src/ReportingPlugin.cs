/*
 * Declares the heating-report plugin with its identifier and display text, passes null as the
 * third base argument, and sets a 32-pixel icon.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Heizung.Reports
{
    public class ReportingPlugin : TalrovelPlugin
    {
        public ReportingPlugin()
            : base(
                   "Talrovel.Studio.Heizung.ReportModels",
                   "Talrovel.Studio.Heizung.ReportModels für Talrovel Studio",
                   null)
        {
            this.SetImage("Images/plugin_32.png");
        }
    }
}
