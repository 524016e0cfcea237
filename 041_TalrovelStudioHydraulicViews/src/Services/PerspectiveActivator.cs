/*
 * Activates a perspective given by a logical id. The id is resolved against the currently active
 * Gewerk before it is handed to the perspective controller.
 */
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Services
{
    class PerspectiveActivator : IPerspectiveActivator
    {
        private readonly IGewerkController _gewerkController;
        private readonly IPerspectiveController _perspectiveController;

        public PerspectiveActivator(IGewerkController gewerkController, IPerspectiveController perspectiveController)
        {
            _gewerkController = gewerkController;
            _perspectiveController = perspectiveController;
        }

        public void ActivatePerspective(string perspektiveId, bool preserveMessageViewVisiblity = false)
        {
            // When no Gewerk is active, null is passed as the Gewerk id and ConvertToPhysicalId
            // decides the resulting id.
            var activePerspective = PerspectiveIdStrings.ConvertToPhysicalId(perspektiveId, _gewerkController.AktivesGewerk?.Id);
            _perspectiveController.ActivatePerspective(activePerspective, preserveMessageViewVisiblity);
        }
    }
}
