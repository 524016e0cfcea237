/*
 * Enables a command when a document is open, the active perspective Id is either the
 * DokumentierenPerspective name or one of the three Berechnen perspective Ids, and a resolvable
 * IBerechnungsController reports AuslegungsStatus.Berechnet. The checks run in that order and stop
 * at the first one that fails.
 */
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Services.Ui;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    public class IsDokumentationAdapter : DocumentIsOpenAdapter
    {

        public IsDokumentationAdapter(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {

            if (!base.CanExecute(parameter))
                return false;

            var perspectiveController = GewerkServiceLocator.Resolve<IPerspectiveController>();
            // The DokumentierenPerspective Id is compared with the class name through nameof, so
            // renaming that class changes the Id that matches here.
            if (perspectiveController.ActivePerspective.Id != nameof(DokumentierenPerspective)
                && perspectiveController.ActivePerspective.Id != StudioPerspectiveIDs.HeizungBerechnenPerspectiveId
                && perspectiveController.ActivePerspective.Id != StudioPerspectiveIDs.TrinkwasserBerechnenPerspectiveId
                && perspectiveController.ActivePerspective.Id != StudioPerspectiveIDs.AbwasserBerechnenPerspectiveId)
                return false;

            // TryResolve gives null when no controller is registered, and that case disables the
            // command instead of throwing.
            var berechnungsController = GewerkServiceLocator.TryResolve<IBerechnungsController>();
            if (berechnungsController == null)
                return false;

            return berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }
    }
}
