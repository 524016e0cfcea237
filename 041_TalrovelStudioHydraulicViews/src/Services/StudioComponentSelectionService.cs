/*
 * Implements component selection for the studio. String handles are turned into CadHandle values
 * for the CAD document, and the active perspective is queried or switched. Drawing perspective ids
 * are resolved on each call through the Gewerk controller factory, so a change of active Gewerk is
 * picked up without rebuilding the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Services
{
    class StudioComponentSelectionService : IComponentSelectionService
    {
        private readonly IPerspectiveController _perspectiveController;
        /// <summary>
        /// This factory is invoked anew by each method that needs the active Gewerk; its result is
        /// not cached.
        /// </summary>
        private readonly Func<IGewerkController> _gewerkControllerFunc;
        private readonly ICadDocument _cadDocument;
        private readonly Studio.CadApi.DocumentHandling.IActiveEntitiesBoundingBoxProvider _activeEntitiesBoundingBoxProvider;

        public StudioComponentSelectionService(IPerspectiveController perspectiveController, Func<IGewerkController> gewerkControllerFunc, ICadDocument cadDocument, Studio.CadApi.DocumentHandling.IActiveEntitiesBoundingBoxProvider activeEntitiesBoundingBoxProvider)
        {
            _perspectiveController = perspectiveController;
            _gewerkControllerFunc = gewerkControllerFunc;
            _cadDocument = cadDocument;
            _activeEntitiesBoundingBoxProvider = activeEntitiesBoundingBoxProvider;
        }

        public bool IsDrawingPerspectiveActive()
        {
            var drawingPerspectiveId = PerspectiveIdStrings.ConvertToPhysicalId("AktivesGewerkZeichnenPerspectiveId", _gewerkControllerFunc().AktivesGewerk?.Id);
            // The active perspective is dereferenced without a null check, so one must be active.
            // The same holds in IsCalculationPerspectiveActive.
            return _perspectiveController.ActivePerspective.Id == drawingPerspectiveId;
        }

        public bool IsCalculationPerspectiveActive()
        {
            var perspectiveId = _perspectiveController.ActivePerspective.Id;
            // This is an exact, case-sensitive match against three fixed ids. Any other
            // perspective, the drawing one included, yields false.
            return perspectiveId == "TrinkwasserBerechnenPerspective" ||
                   perspectiveId == "HeizungBerechnenPerspective" ||
                   perspectiveId == "AbwasserBerechnenPerspective";
        }

        public void ActivateDrawingPerspective()
        {
            var drawingPerspectiveId = PerspectiveIdStrings.ConvertToPhysicalId("AktivesGewerkZeichnenPerspectiveId", _gewerkControllerFunc().AktivesGewerk?.Id);
            // The second argument is the same flag PerspectiveActivator passes as
            // preserveMessageViewVisiblity.
            _perspectiveController.ActivatePerspective(drawingPerspectiveId, true);
        }

        public void ActivateEditPerspective()
        {
            _perspectiveController.ActivatePerspective("EditierenPerspective", true);
        }

        public void SetSelectedHandles(IEnumerable<string> handles, bool? handlesBelongToSameFlowPath = null)
        {
            // The flow-path flag exists only for the interface and is unused. Select is lazy, so
            // the handles are enumerated only when the CAD document consumes them.
            _cadDocument.SetSelectedHandles(handles.Select(id => new CadHandle(id)));
        }

        public void ZoomHandles(IEnumerable<string> handles)
        {
            // The handles are zoomed together with the bounding box of the active entities, which
            // the provider computes at call time.
            _cadDocument.ZoomHandles(handles.Select(id => new CadHandle(id)), _activeEntitiesBoundingBoxProvider.GetBoundingBox());
        }
    }
}
