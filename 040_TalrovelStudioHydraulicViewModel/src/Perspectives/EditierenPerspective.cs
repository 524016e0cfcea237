/*
 * Defines the Editieren perspective for pipe sections, built on a read-only CAD perspective with
 * its own drawing and layer settings files. On activation it refreshes the section selection
 * asynchronously. If the CAD selection changed in the meantime, it copies that selection over and
 * keeps the component filter only while the filter still covers the selection. On deactivation it
 * clears highlights.
 */
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
    /// <summary>
    /// Perspektive für das Editieren von Teilstrecken.
    /// </summary>
    public class EditierenPerspective : CadReadOnlyPerspective
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly ICadAccentuationService _cadAccentuationService;
        private readonly IMessageBox _messageBox;
        public static string Id => "EditierenPerspective";

        public override string Displayname => ("Editieren");

        private const string LayerSettingsToActivate = "LayerSettings_EditierenPerspective.xml";
        private const string DrawingSettingToActivate = "DrawingSettings_EditierenPerspective.xml";

        public EditierenPerspective(IAktivesSelectionViewModel aktivesSelectionViewModel, ICadAccentuationService cadAccentuationService, ICadDocument cadDocument, Talrovel.Common.Services.Contracts.Configuration.IApplicationFolders applicationFolders, IMessageBox messageBox)
            : base(applicationFolders, cadDocument, DrawingSettingToActivate)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
            _cadAccentuationService = cadAccentuationService;
            _messageBox = messageBox;
        }

        /// <summary>
        /// Because this method is async void, the caller does not wait for the refresh, and
        /// exceptions other than the two caught ones are not returned to it.
        /// </summary>
        public override async void OnActivation(Perspective altePerspektive)
        {
            base.OnActivation(altePerspektive);

            try
            {
                // Sections are captured only when worthwhile and without forcing, using the engine
                // document's container.
                await _aktivesSelectionViewModel.AktualisiereTeilstreckenSelectionViewModelAsync(CadDocument.EngineDocument.UnityContainer, nurErfassenWennSinnvoll: true, forceErfassen: false);

                if (_aktivesSelectionViewModel.CadSelectionViewModel.IstSelektionGeändertWorden)
                {
                    ÜbernehmeSelektionVonCadPerspektive();
                    // The flag is reset after the takeover so that the same CAD change is not
                    // copied again on the next activation.
                    _aktivesSelectionViewModel.CadSelectionViewModel.IstSelektionGeändertWorden = false;
                }
            }
            catch (Talrovel.Studio.Hydraulic.Shared.Exceptions.SecondInvocationException)
            {
                // Reentrance vermeiden
            }
            catch (Talrovel.Common.Exceptions.InvalidUserOperationException e)
            {
                // User operation errors are shown as a warning box instead of being passed on.
                _messageBox.Show(e.Message, e.Title, StudioMessageBoxButton.OK, StudioMessageBoxImage.Warning, StudioMessageBoxResult.OK);
            }
        }

        private void ÜbernehmeSelektionVonCadPerspektive()
        {
            string bauteilFilterTypName = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel?.SelectedBauteilFilterTypName;
            if (bauteilFilterTypName != null)
            {
                var filteredHandles = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.FilteredBauteile.Select(b => b.ObjectId).ToHashSet();
                var selectedCadHandles = _aktivesSelectionViewModel.CadSelectionViewModel.SelectedHandles;
                // The filter survives only if every selected CAD handle is among the filtered
                // components. For example, filtered {A, B} with selection {A, C} sets the filter
                // to null, because C lies outside it.
                if (selectedCadHandles.Any(h => !filteredHandles.Contains(h))) bauteilFilterTypName = null;
            }
            // When there is no section selection view model, nothing is passed on.
            _aktivesSelectionViewModel.TeilstreckenSelectionViewModel?.SetSelectedBauteile(_aktivesSelectionViewModel.CadSelectionViewModel.SelectedHandles, bauteilFilterTypName);
        }

        public override void OnDeactivation(Perspective neuePerspektive)
        {
            _cadAccentuationService.ClearAccentuations(waitForRedraw: true);
            base.OnDeactivation(neuePerspektive);
        }
    }
}
