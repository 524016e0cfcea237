/*
 * Narrows IsErgebnisModusAdapter further: the command is enabled only in a Berechnen perspective
 * with an open document and a resolvable IBerechnungsController whose AuslegungsStatus is
 * Berechnet.
 */
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    public class IsErgebnisAktuellAdapter : IsErgebnisModusAdapter
    {

        public IsErgebnisAktuellAdapter(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {
            if (!base.CanExecute(parameter))
                return false;

            // If no controller is registered, the command is disabled.
            var berechnungsController = GewerkServiceLocator.TryResolve<IBerechnungsController>();
            if (berechnungsController == null)
                return false;

            return berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }


    }
}
