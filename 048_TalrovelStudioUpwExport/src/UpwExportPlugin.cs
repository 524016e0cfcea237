/*
 * Registers the UPW export plugin under the name UpwPlugin with a description; the class adds no
 * behavior of its own.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.UpwExport
{
    public class UpwExportPlugin : TalrovelPlugin
    { 
        public UpwExportPlugin() : base("UpwPlugin", "UPW-Plugin zum Erzeugen von UPW-Export-Daten", null) {}
    }
}
