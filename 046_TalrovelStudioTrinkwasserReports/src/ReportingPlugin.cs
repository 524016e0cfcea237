/*
 * Registers the drinking-water report plugin under a fixed identifier and description, with an
 * image set from a relative path.
 */
namespace Talrovel.Studio.Trinkwasser.Reports
{
    using Talrovel.Studio.Engine.PluginModel;

    public class ReportingPlugin : TalrovelPlugin
    {
        public ReportingPlugin()
            : base(
                "Talrovel.Studio.Trinkwasser.ReportModels",
                "Talrovel.Studio.Trinkwasser.ReportModels für Talrovel Studio",
                null)
        {
            this.SetImage("Images/plugin_32.png");
        }
    }
}
