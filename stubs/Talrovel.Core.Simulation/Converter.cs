// Stand-in for the drinking-water kernel's conversion of a design result into a simulation model
// (Talrovel.Core.Hydraulic.Trinkwasser.Simulation). Plain stand-in: the model holds no objects of the result.
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Simulation.Contracts.Model;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Simulation
{
	public partial class ErgebnisModelToSimulationModelConverter
	{
		public dcs GetSimulationModel(ITrinkwasserAuslegungsErgebnis ergebnis, TrinkwasserDimensionierungsOptionen dimensionierungsOptionen) => new dcs();
	}
}
