/*
 * Declares a plugin whose only code passes two fixed name strings to the TalrovelPlugin base
 * constructor, adding no behaviour.
 */
using Talrovel.Common.Services.PlugInServices;
using Talrovel.Studio.Engine;
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.Hydraulic.AlleGewerke
{
  public class StudioAlleGewerkePlugin : TalrovelPlugin
  {
    public StudioAlleGewerkePlugin()
      : base("Talrovel.Studio.AlleGewerke", "Talrovel.Studio.AlleGewerke für Talrovel Studio")
    {
    }
  }
}
