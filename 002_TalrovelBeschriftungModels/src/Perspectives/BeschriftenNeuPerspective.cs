/*
 * Defines the labelling perspective. Its constructor registers two activation behaviours. One
 * applies a layer-settings file to the CAD document. The other hands activation over to the
 * active-selection view model. On activation, that view model receives the previous perspective,
 * this perspective and the CAD document. Deactivation does nothing.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Beschriftung.Models.Perspectives
{
    public class BeschriftenNeuPerspective : Perspective
    {
        private readonly ICadDocument _cadDocument;
        private readonly IApplicationController _applicationController;
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

        #region Initialisierung

        public BeschriftenNeuPerspective(IApplicationFolders applicationFolders, ICadDocument cadDocument,
            IApplicationController applicationController, IAktivesSelectionViewModel aktivesSelectionViewModel)
        {
            _cadDocument = cadDocument;
            _applicationController = applicationController;
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            // The layer-settings file name comes from the constant at the end of the class.
            AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders,
                cadDocument));
            AddActivationBehavior(new ActivationBehavior(OnActivate, OnDeactivate));
        }

        #endregion

        public static string Id => "BeschriftenNeuPerspective";
        public override string Displayname => "Beschriften";

        private void OnActivate(Perspective altePerspektive)
        {
            // The block is disposed when the using statement ends. Background tasks are therefore
            // disabled only while the selection view model is updated, even if that call throws.
            using (_applicationController.CreateBackgroundTasksDisabledBlock())
            {
                _aktivesSelectionViewModel.OnCadPerspectiveActivation(altePerspektive, this, _cadDocument);
            }
        }

        private void OnDeactivate(Perspective neuePerspektive)
        {
        }

        private const string LayerSettingsToActivate = "LayerSettings_BeschriftenPerspektive.xml";
    }
}
