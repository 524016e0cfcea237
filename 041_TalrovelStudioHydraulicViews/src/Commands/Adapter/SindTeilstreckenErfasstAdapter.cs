/*
 * Enables a command when a document is open, the active perspective is not the Kts perspective,
 * and the IBerechnungsController returns a non-empty collection from
 * GetZuletztErfassteTeilstrecken.
 */
using System.Linq;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Services.Ui;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{

    public class SindTeilstreckenErfasstAdapter : DocumentIsOpenAdapter
    {
        public SindTeilstreckenErfasstAdapter(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {
            var perspectiveController = GewerkServiceLocator.Resolve<IPerspectiveController>();
            // The || evaluates base.CanExecute first, so the Kts Id comparison only runs when a
            // document is open.
            if (!base.CanExecute(parameter) || perspectiveController.ActivePerspective.Id == StudioPerspectiveIDs.KtsPerspectiveId)
                return false;

            var berechnungsController = GewerkServiceLocator.TryResolve<IBerechnungsController>();
            if (berechnungsController == null)
                return false;

            var teilstrecken = berechnungsController.GetZuletztErfassteTeilstrecken();
            // Comparing with true treats a null collection like an empty one, so both disable the
            // command.
            return teilstrecken?.Any() == true;
        }
    }
}
