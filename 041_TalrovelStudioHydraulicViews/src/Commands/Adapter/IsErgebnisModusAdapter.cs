/*
 * Enables a command when the active perspective Id matches one of the Trinkwasser, Heizung or
 * Abwasser Berechnen Ids and a document is open. Other adapters derive from it, and commands name
 * it as their adapter type.
 */
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Services.Ui;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    /// <summary>
    /// Prüft ob die aktuelle Perspektive die Ergebnisanzeige ist.
    /// Siehe auch <see cref="StudioPerspectiveIDs"/>.
    /// </summary>
    public class IsErgebnisModusAdapter : DocumentIsOpenAdapter
    {
        /// <summary>
        /// It is resolved once in the constructor, so every check queries the same controller
        /// instance.
        /// </summary>
        private readonly IPerspectiveController _perspectiveController;

        public IsErgebnisModusAdapter(string commandString) : base(commandString)
        {
            _perspectiveController = GewerkServiceLocator.Resolve<IPerspectiveController>();
        }

        public override bool CanExecute(object parameter)
        {
            // The perspective test runs first and && short-circuits, so base.CanExecute is skipped
            // outside those three perspectives.
            return (_perspectiveController.ActivePerspective.Id == StudioPerspectiveIDs.TrinkwasserBerechnenPerspectiveId || _perspectiveController.ActivePerspective.Id == StudioPerspectiveIDs.HeizungBerechnenPerspectiveId || _perspectiveController.ActivePerspective.Id == StudioPerspectiveIDs.AbwasserBerechnenPerspectiveId)
                   && base.CanExecute(parameter);
        }
    }
}
