/*
 * Enables a command while a document is open and the calculation status is not
 * AuslegungsStatus.Berechnet; it is the counterpart of the Berechnet checks in the sibling
 * adapters.
 */
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    public class IsErgebnisVeraltetAdapter : DocumentIsOpenAdapter
    {
        public IsErgebnisVeraltetAdapter(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
                return false;

            // Unlike the sibling adapters, a missing IBerechnungsController counts as not
            // Berechnet and enables the command.
            var berechnungsController = GewerkServiceLocator.TryResolve<IBerechnungsController>();
            if (berechnungsController == null)
                return true;

            return berechnungsController.AuslegungsStatus != AuslegungsStatus.Berechnet;
        }
    }
}
