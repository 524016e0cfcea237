// Stand-in for the drinking-water kernel's conversion of a design result into a simulation model
// (Talrovel.Core.Hydraulic.Trinkwasser.Simulation). Small working replacement: the model's boilers are the result's
// water heaters (id and drawing handle); their pumps and valves are not converted (none).
using System.Linq;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Simulation.Contracts.Model;
using Talrovel.Core.Simulation.Symbols;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Simulation
{
	public partial class ErgebnisModelToSimulationModelConverter
	{
		public dcs GetSimulationModel(ITrinkwasserAuslegungsErgebnis ergebnis, TrinkwasserDimensionierungsOptionen dimensionierungsOptionen)
		{
			var model = new dcs();
			model.Boilers.AddRange(ergebnis.Bauteile.OfType<TrinkwasserErwärmer>().Select(e => new Boiler { Id = e.BauteilId ?? e.ObjectId, Handle = e.ObjectId }));
			return model;
		}
	}
}
