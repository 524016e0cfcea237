/*
 * Serves as the base for the drawing perspectives. After base activation, it tells the active
 * selection view model which perspective was left and that this one is now active. Before base
 * deactivation, it stores the current layer state of the CAD document.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Repositories;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
    /// <summary>
    /// Perspektive, die alle Features bereit stellt, um Zeichnungen zu erstellen und zu ändern.
    /// </summary>
    public abstract class ZeichnenPerspective : Perspective
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly ICadDocument _cadDocument;

        protected ZeichnenPerspective(IAktivesSelectionViewModel aktivesSelectionViewModel, ICadDocument cadDocument)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _cadDocument = cadDocument;
        }

        public override string Displayname => "Zeichnen";

        public override void OnActivation(Perspective altePerspektive)
        {
            base.OnActivation(altePerspektive);
            _aktivesSelectionViewModel.OnCadPerspectiveActivation(altePerspektive, this, _cadDocument);
        }

        public override void OnDeactivation(Perspective neuePerspektive)
        {
            // The layer state is captured before the base deactivation and its behaviors run.
            _cadDocument.Layers.StoreCurrentLayerState(_cadDocument);
            base.OnDeactivation(neuePerspektive);
        }
    }
}
