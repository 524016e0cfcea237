/*
 * Registers the quickfix assembly as a plugin with a name, a description and an icon image;
 * loading adds nothing beyond the base behaviour.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Quickfixes;

public class Plugin : TalrovelPlugin
{
    public Plugin() : base("Talrovel.Studio.Quickfixes", "Talrovel.Studio.Quickfixes für Talrovel Studio")
    {
        SetImage("Images/plugin_32.png");
    }

    public override void OnLoadingPlugin()
    {
        base.OnLoadingPlugin();
    }
}
