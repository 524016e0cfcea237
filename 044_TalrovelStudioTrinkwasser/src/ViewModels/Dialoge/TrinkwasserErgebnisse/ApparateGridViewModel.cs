using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.FließwegTabelle;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse.Extensions;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse
{
    /// <summary>
    /// One appliance of the selected flow path with its pressure loss.
    /// </summary>
    public class ApparateGridDefinition
    {
        public string BauteilTyp { get; set; }

        public string Bezeichnung { get; set; }

        public DruckVerlust DruckVerlust { get; set; }
    }

    /// <summary>
    /// The appliances of the first selected flow path (without house connection and meter) for the
    /// appliance grid.
    /// </summary>
    public class ApparateGridViewModel : ViewModelBase
    {
        private IEnumerable<ApparateGridDefinition> _fließwegApparate = new ApparateGridDefinition[0];

        public ApparateGridViewModel(IGlobalEventAggregator globalEventAggregator)
        {
            globalEventAggregator.Subscribe<SelectedErgebnisFließwegeChangedEvent>(OnSelectedFließwegeChanged);
        }

        public IEnumerable<ApparateGridDefinition> FließwegApparate
        {
            get => _fließwegApparate;
            private set
            {
                _fließwegApparate = value;
                OnPropertyChanged();
            }
        }

        private void OnSelectedFließwegeChanged(SelectedErgebnisFließwegeChangedEvent selectedFließwegeChangedEvent)
        {
            var fließweg = selectedFließwegeChangedEvent.SelectedFließwege?.FirstOrDefault() as FluidTeilstreckenFolgeViewModel;
            FließwegApparate = fließweg == null || !fließweg.Teilstrecken.Any()
                ? new ApparateGridDefinition[0]
                : fließweg.GetApparateUndDruckverlustOhneHausanschlussZählerOderLeitung()
                    .Select(apparat => new ApparateGridDefinition
                    {
                        BauteilTyp = apparat.Key.GetType().Name,
                        Bezeichnung = apparat.Key.ToString(),
                        DruckVerlust = apparat.Value
                    }).ToArray();
        }
    }
}
