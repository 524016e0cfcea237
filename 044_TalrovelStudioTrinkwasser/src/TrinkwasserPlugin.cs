/*
 * Registers the drinking-water plugin with the engine, passing an identifier and display name to
 * the base.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Trinkwasser
{
    public class TrinkwasserPlugin : TalrovelPlugin
    {
        public TrinkwasserPlugin()
            : base("Talrovel.Studio.Trinkwasser", "Talrovel.Studio.Trinkwasser für Talrovel Studio", null)
        {

        }
    }
}
