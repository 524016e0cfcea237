/*
 * Sets up the "Beschriften" perspective, whose constructor registers two activation behaviors: one
 * clears the CAD document's selected handles, the other applies layer settings named by a fixed
 * XML file.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Beschriftung.UI.ViewModels.Perspectives
{
    public class BeschriftenAltPerspective : Perspective
    {
        private const string LayerSettingsToActivate = "LayerSettings_BeschriftenPerspektive.xml";

        public BeschriftenAltPerspective(IApplicationFolders applicationFolders, ICadDocument cadDocument)
        {
            AddActivationBehavior(new ActivationBehavior(altePerspektive =>
            {
                cadDocument.ClearSelectedHandles();
            }));
            AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
        }

        /// <summary>
        /// Static and declared with new, so it hides the base Id and is read through this type's
        /// name.
        /// </summary>
        public static new string Id => "BeschriftenAltPerspective";
        public override string Displayname => "Beschriften";
    }
}
