/*
 * Adapts the shared component display logic of BauteilAnzeigeService to the studio. Selection
 * state goes to the active selection view model, and highlighting goes through the CAD document.
 * Selection requests are offered first to the active perspective when it implements
 * ICanSelectHydraulicObject. The base class gets a StudioComponentSelectionService built from the
 * same perspective controller and CAD document, so both paths act on one document and one
 * perspective state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Services
{
    public class StudioBauteilAnzeigeService : BauteilAnzeigeService
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly ICadDocument _cadDocument;
        private readonly IPerspectiveController _perspectiveController;

        /// <summary>
        /// The base service is built in the initializer, so it exists before the fields below are
        /// assigned. The Gewerk controller is passed on as a factory.
        /// </summary>
        public StudioBauteilAnzeigeService(IAktivesSelectionViewModel aktivesSelectionViewModel,
            IPerspectiveController perspectiveController, ICadDocument cadDocument,
            Func<IGewerkController> gewerkControllerFunc, Studio.CadApi.DocumentHandling.IActiveEntitiesBoundingBoxProvider activeEntitiesBoundingBoxProvider) :
            base(new StudioComponentSelectionService(perspectiveController, gewerkControllerFunc, cadDocument, activeEntitiesBoundingBoxProvider))
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _perspectiveController = perspectiveController;
            _cadDocument = cadDocument;
        }

        protected override IEnumerable<Core.Hydraulic.Teilstrecken.Teilstrecke> TryGetAvailableTeilstrecken()
        {
            // The null-conditional chain returns null instead of throwing when the selection view
            // model or its Teilstrecken sub view model is missing.
            return _aktivesSelectionViewModel?.TeilstreckenSelectionViewModel?.Teilstrecken;
        }

        protected override void ClearSelectedHandles()
        {
            // Both the handle selection and the highlighting are reset, so neither selected nor
            // highlighted entities remain after the call.
            _cadDocument.ClearSelectedHandles();
            _cadDocument.HighLightNone();
        }

        protected override void SetSelectedTeilstrecken(IEnumerable<Core.Hydraulic.Teilstrecken.Teilstrecke> teilstrecken, bool? handlesBelongToSameFlowPath)
        {
            // Unlike the lookup above, this setter and the next dereference without null checks,
            // so they require TeilstreckenSelectionViewModel to be present. The flow-path flag is
            // ignored in both.
            _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken = teilstrecken;
        }

        protected override void SetSelectedBauteile(IEnumerable<Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil> bauteile, bool? handlesBelongToSameFlowPath)
        {
            _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedBauteile = bauteile;
        }

        protected override bool TrySelectBauteileInAktiverPerspektive(IEnumerable<Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil> einbauteileToSelect, bool? handlesBelongToSameFlowPath)
        {
            // This method and the next two return false when the active perspective cannot select
            // hydraulic objects, reporting that nothing was selected there.
            if (_perspectiveController.ActivePerspective is ICanSelectHydraulicObject canSelect)
            {
                return canSelect.TrySelectEinbauteile(einbauteileToSelect);
            }

            return false;
        }

        protected override bool TrySelectTeilstreckenInAktiverPerspektive(IEnumerable<Core.Hydraulic.Teilstrecken.Teilstrecke> teilstreckenToSelect, bool? handlesBelongToSameFlowPath)
        {
            if (_perspectiveController.ActivePerspective is ICanSelectHydraulicObject canSelect)
            {
                return canSelect.TrySelectTeilstrecken(teilstreckenToSelect);
            }

            return false;
        }

        protected override bool TrySelectFließwegInAktiverPerspektive(Core.Hydraulic.Fließwege.IFließweg fließweg)
        {
            if (_perspectiveController.ActivePerspective is ICanSelectHydraulicObject canSelect)
            {
                // The single Fließweg is wrapped in a one-element collection expression because
                // TrySelectFließwege takes a sequence.
                return canSelect.TrySelectFließwege([fließweg]);
            }

            return false;
        }

        protected override void SetSelectedHandles(IEnumerable<string> handles, bool? handlesBelongToSameFlowPath)
        {
            // The handles are materialized once so the perspective attempt and the base call see
            // the same items. A sequence that is already a string array is used as is, without
            // ToArray.
            IEnumerable<string> array = handles as string[] ?? handles.ToArray();
            // The base implementation runs only when the active perspective lacks
            // ICanSelectHydraulicObject or its TrySelectHandles returns false.
            if (_perspectiveController.ActivePerspective is ICanSelectHydraulicObject canSelect && canSelect.TrySelectHandles(array))
            {
                return;
            }
            base.SetSelectedHandles(array, handlesBelongToSameFlowPath);
        }
    }
}
