/*
 * Enables a command only when three conditions hold: a document is open, the active perspective is
 * an AnalysierenPerspective, and the analyse panel of the selected Gewerk view model has a
 * selected rule. The perspective controller is resolved once at construction, while the toolbar
 * view model is resolved again on every check.
 */
using System.Linq;

using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    public class IsAnalyseRuleSelectedAdapter : DocumentIsOpenAdapter
    {
        private readonly IPerspectiveController _perspectiveController;

        public IsAnalyseRuleSelectedAdapter(string commandString) : base(commandString)
        {
            _perspectiveController = GewerkServiceLocator.Resolve<IPerspectiveController>();
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
                return false;

            // This is a type check rather than an Id comparison, so any AnalysierenPerspective
            // instance passes, including one of a derived type.
            if (!(_perspectiveController.ActivePerspective is AnalysierenPerspective))
                return false;

            // FirstOrDefault yields null when no AnalysePanelViewModel is among the panels, and
            // the null-conditional chain then returns false instead of throwing.
            var analysePanelViewModel = ServiceLocator.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerkViewModel.Panels.OfType<AnalysePanelViewModel>().FirstOrDefault();
            return analysePanelViewModel?.AnalyseViewModel?.SelectedRule != null;
        }
    }
}
