/*
 * A plugin type that passes the same name twice and null to its base constructor.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Hydraulic.Erfassung
{
  public class CadErfassungPlugin : TalrovelPlugin
  {
    public CadErfassungPlugin() : base("Erfassungsplugin", "Erfassungsplugin", null)
    {
    }
  }
}
