using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Volumenstromberechnung.Din1988.Model;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse
{
    /// <summary>
    /// The DIN 1988 flow-rate result of a section with the flow path to its largest consumer (null
    /// when the section has none).
    /// </summary>
    public class VolumenstromErgebnisViewModel : ViewModelBase
    {
        private VolumenstromErgebnisViewModel(ITeilstreckenVolumenstromNachDin1988 volumenstromNachDin1988, IAusgelegterFließweg fließwegMitGrößtemVerbraucher)
        {
            VolumenstromNachDin1988 = volumenstromNachDin1988;
            FließwegMitGrößtemVerbraucher = fließwegMitGrößtemVerbraucher;
        }

        public ITeilstreckenVolumenstromNachDin1988 VolumenstromNachDin1988 { get; }

        public IAusgelegterFließweg FließwegMitGrößtemVerbraucher { get; }

        public static VolumenstromErgebnisViewModel Create(ITeilstreckenVolumenstromNachDin1988 volumenstromNachDin1988, IAusgelegterFließweg fließwegMitGrößtemVerbraucher)
            => new VolumenstromErgebnisViewModel(volumenstromNachDin1988, fließwegMitGrößtemVerbraucher);
    }
}
