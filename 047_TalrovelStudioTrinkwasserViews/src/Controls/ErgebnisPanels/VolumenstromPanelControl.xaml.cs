/*
 * Shows the DIN 1988 volume flow result for the drinking-water result section that is currently
 * selected. The constructor subscribes to the global selection event. Each event builds a
 * VolumenstromErgebnisViewModel from the first selected withdrawal section and its flow path
 * toward the largest consumer, or yields null otherwise. The result is published through the
 * VolumenstromErgebnisViewModel property, whose change notification lets the XAML bindings
 * refresh.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Talrovel.Core.Hydraulic.Teilstrecken.Annotations;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Volumenstromberechnung.Din1988.Model;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.TeilstreckenTabelle;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Views.Controls.ErgebnisPanels
{
    /// <summary>
    /// Interaktionslogik für VolumenstromPanelControl.xaml
    /// </summary>
    public partial class VolumenstromPanelControl:  UserControl, INotifyPropertyChanged
    {
        public VolumenstromPanelControl()
        {
            InitializeComponent();

            // Each constructed instance registers its own handler with the global event
            // aggregator.
            ServiceLocator.Resolve<IGlobalEventAggregator>().Subscribe<SelectedErgebnisTeilstreckenChangedEvent>(OnTeilstreckenSelectionInViewModelChangedEvent);
        }

        private void OnTeilstreckenSelectionInViewModelChangedEvent(SelectedErgebnisTeilstreckenChangedEvent obj)
        {
            VolumenstromErgebnisViewModel volumenstromErgebnisViewModel = null;

            // Only the first selected section counts, and an empty selection gives null, which
            // clears the panel.
            TeilstreckeErgebnisViewModel selectionTeilstreckenViewModel = obj.SelectedTeilstrecken.FirstOrDefault();

            if (selectionTeilstreckenViewModel is EntnahmeTeilstreckeErgebnisViewModel entnahmeTeilstreckenViewModel)
            {
                TrinkwasserSelectionSingleton instance = ServiceLocator.Resolve<TrinkwasserSelectionSingleton>();

                if (entnahmeTeilstreckenViewModel.TeilstreckenDatenDesBetriebsFalls.TryGetErgebnis<ITeilstreckenVolumenstromNachDin1988>(out var volumenstromNachDin1988))
                {
                    // Picks the flow path of the largest consumer that runs through this section.
                    // It stays null when no largest consumer is recorded or when no such path
                    // contains the section.
                    var fließwegMitGrößterVerbraucher = volumenstromNachDin1988.GrößterVerbraucher != null ?  instance.ErgebnisSelectionViewModel.AuslegungsErgebnis.GetFließwege(volumenstromNachDin1988.GrößterVerbraucher).FirstOrDefault(f => f.Teilstrecken.Contains(entnahmeTeilstreckenViewModel.Teilstrecke)) : null;

                    volumenstromErgebnisViewModel = VolumenstromErgebnisViewModel.Create(volumenstromNachDin1988, fließwegMitGrößterVerbraucher);
                }
            }

            // Assigned on every event, so a non-withdrawal selection or a missing DIN 1988 result
            // replaces the previous view model with null.
            VolumenstromErgebnisViewModel = volumenstromErgebnisViewModel;
        }

        private VolumenstromErgebnisViewModel _volumenstromErgebnisViewModel;

        public VolumenstromErgebnisViewModel VolumenstromErgebnisViewModel
        {
            get => _volumenstromErgebnisViewModel;
            private set
            {
                // Skips the notification when the same instance, or null again, is assigned.
                if (ReferenceEquals(value, _volumenstromErgebnisViewModel)) return;
                _volumenstromErgebnisViewModel = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
