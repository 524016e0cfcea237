/*
 * Registers this module with the host plugin model under the key XRefWizard, with a display title.
 */
using Talrovel.Studio.Engine.PluginModel;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    public class Plugin : TalrovelPlugin
    {
        #region Constructors

        public Plugin()
            : base("XRefWizard", "Talrovel.Studio.CadApi.XRefWizard für Talrovel Studio", null)
        {
        }

        #endregion
    }
}
