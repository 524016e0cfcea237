/*
 * Tracks the toolbar panels of one Gewerk and which panel is active. Selecting a panel goes
 * through ActivatePanel, which stores it, lets the perspective controller switch to the panel's
 * perspective and then notifies bindings. Assigning Panels selects the first panel without
 * switching perspective. RefreshActivePanel forces the current panel's perspective to be activated
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public abstract class GewerkViewModel : ViewModelBase
    {
        private readonly IPerspectiveController _perspectiveController;
        private GewerkPanelViewModel _activePanel;
        private List<GewerkPanelViewModel> _panels;

        public Gewerk Gewerk { get; set; }

        protected GewerkViewModel(Gewerk gewerk, IPerspectiveController perspectiveController)
        {
            Gewerk = gewerk;
            _perspectiveController = perspectiveController;
        }

        public GewerkPanelViewModel ActivePanel
        {
            get
            {
                return _activePanel;
            }
            set
            {
                // Setting the same panel again does nothing; a new panel triggers a normal
                // perspective switch.
                if (_activePanel == value) return;
                ActivatePanel(value, false);
            }
        }

        /// <summary>
        /// No equality check here, so every call raises ActivePanel and may touch the perspective.
        /// </summary>
        public void ActivatePanel(GewerkPanelViewModel panelToActivate, bool forceRefresh, bool activatePerspective = true)
        {
            _activePanel = panelToActivate;
            OnActivePanelChanged(forceRefresh, activatePerspective);
            OnPropertyChanged(nameof(ActivePanel));
        }

        public void RefreshActivePanel()
        {
            ActivatePanel(_activePanel, true);
        }

        private void OnActivePanelChanged(bool forceRefresh, bool activatePerspective)
        {
            // A null panel or a panel without a perspective id, such as the calculation panel,
            // leaves the perspective unchanged.
            if (_activePanel?.PerspektiveId != null)
            {
                // forceRefresh wins over activatePerspective: RefreshActivePanel forces activation
                // even though it passes no third argument.
                if (forceRefresh)
                    _perspectiveController.ForceActivatePerspective(_activePanel.PerspektiveId);
                else if(activatePerspective)
                    _perspectiveController.ActivatePerspective(_activePanel.PerspektiveId, false);
            }
        }

        public List<GewerkPanelViewModel> Panels
        {
            get { return _panels; }
            set
            {
                _panels = value;
                // An empty list makes the active panel null; activatePerspective false keeps the
                // current perspective while panels are swapped.
                ActivatePanel(Panels.FirstOrDefault(), false, false);
                OnPropertyChanged(nameof(Panels));
            }
        }

        public void RefreshProperties()
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
