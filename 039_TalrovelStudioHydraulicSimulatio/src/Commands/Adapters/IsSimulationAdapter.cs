/*
 * Decides whether simulation commands may run by checking the active perspective, the open
 * document through the base adapter, and the calculation state. The subclass instead enables the
 * report command when the resolved simulation holds flushing systems or boilers.
 */
using System.Linq;
using Talrovel.Core.Simulation.Contracts;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Simulation.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters
{
    public class IsSimulationAdapter : DocumentIsOpenAdapter
    {
        private readonly IPerspectiveController _perspectiveController;

        public IsSimulationAdapter(string commandString) : base(commandString)
        {
            // Resolved once at construction, so the controller must be registered before any
            // adapter is created.
            _perspectiveController = ServiceLocator.Resolve<IPerspectiveController>();
        }

        public override bool CanExecute(object parameter)
        {
            // Only the two simulation perspectives qualify; checking this first skips the later
            // lookups elsewhere.
            if (!(_perspectiveController.ActivePerspective is SimulierenSpülenPerspective) &&
                !(_perspectiveController.ActivePerspective is SimulierenZirkulationPerspective))
            {
                return false;
            }

            if (!base.CanExecute(parameter))
            {
                return false;
            }

            var berechnungsController =
                GewerkServiceLocator.Resolve<IBerechnungsController>();
            // Both a calculated status and a stored latest result are required; either alone gives
            // false.
            return berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet
                && berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis() != null;
        }
    }

    public class IsSimulationReportAvailable : IsSimulationAdapter
    {
        public IsSimulationReportAvailable(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // Does not call the base, so perspective and calculation state are not checked; a null
            // resolve leads to false.
            var simulation = (Talrovel.Core.Simulation.SimulationCore)(object)ServiceLocator.UnityContainer.TryResolveHack<IPotableWaterSimulation>();
            // Example: no flushing systems but one boiler gives true; neither gives false.
            if(simulation?.FlushingSystems == null || !simulation.FlushingSystems.Any())
            {
                if (simulation?.Boilers == null || !simulation.Boilers.Any())
                    return false;
            }
            return true;
        }
    }
}
