/*
 * Prepares the discharge results of one pipe section for display. Create resolves the view model
 * from the service locator, which supplies the component display service and the design options
 * controller. Init then copies the section result into three helper lists: the four partial flows,
 * one row per discharge coefficient matched to its simultaneity entry in the options, and the
 * largest consumer. The per-coefficient rows are then mirrored into NutzungsartenAnteile. Until
 * Init runs, all the lists and the collection are null.
 */
using Talrovel.Studio.Hydraulic.ViewModels.UiHelpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DomainTypes = Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Core.Hydraulic.Fließwege;
using System.Collections.ObjectModel;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse;
using System.Linq;
using System.Windows;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Abwasser.Helper;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;


namespace Talrovel.Studio.Abwasser.ViewModels.Ergebnisse
{
    public class AbflussVolumenstromErgebnisViewModel: INotifyPropertyChanged
    {
        AbwasserTeilstreckenErgebnis _abwasserTeilstreckenErgebnis;
        readonly IBauteilAnzeigeService _bauteilAnzeigeService;
        private readonly IAbwasserAuslegungsOptionenController _auslegungsOptionenController;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the caller's member name when no property name is passed, so a property setter can
        /// call it without arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public AbflussVolumenstromErgebnisViewModel(IBauteilAnzeigeService bauteilAnzeigeService,
            IAbwasserAuslegungsOptionenController auslegungsOptionenController)
        {
            _bauteilAnzeigeService = bauteilAnzeigeService;
            _auslegungsOptionenController = auslegungsOptionenController;
        }

        /// <summary>
        /// Use this to get a ready instance: resolving fills in the constructor services, and Init
        /// must follow because the lists are only built there.
        /// </summary>
        public static AbflussVolumenstromErgebnisViewModel Create(AbwasserTeilstreckenErgebnis abwasserTeilstreckenErgebnis, 
            IAusgelegterFließweg fließweg)
        {
            var viewModel = ServiceLocator.Resolve<AbflussVolumenstromErgebnisViewModel>();
            viewModel.Init(abwasserTeilstreckenErgebnis, fließweg);
            return viewModel;
        }

        public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom AbflussTotal { get; set; }

        public ObservableCollection<NutzungsartAnteil> NutzungsartenAnteile { get; set; }

        public void Init(AbwasserTeilstreckenErgebnis abwasserTeilstreckenErgebnis, IAusgelegterFließweg fließweg)
        {
            _abwasserTeilstreckenErgebnis = abwasserTeilstreckenErgebnis;
            // The four partial flows appear in this fixed order. Formelzeichen holds XAML Run
            // markup so the symbol's index renders as a subscript.
            VolumenstromAufteilungHelpersAbflüsse = new List<VolumenstromAufteilungHelper>
            {
                new VolumenstromAufteilungHelper(_bauteilAnzeigeService)
                {
                    Bezeichnung = "Schmutzwasserabfluss",
                    Formelzeichen = "Q<Run BaselineAlignment='Subscript' Text='WW' FontSize='8' />",
                    Volumenstrom = _abwasserTeilstreckenErgebnis.SchmutzwasserAbflussQww
                },

                new VolumenstromAufteilungHelper(_bauteilAnzeigeService)
                {
                    Bezeichnung = "Regenwasserabfluss",
                    Formelzeichen = "Q<Run BaselineAlignment='Subscript' Text='r,a' FontSize='8' />",
                    Volumenstrom = _abwasserTeilstreckenErgebnis.RegenwasserabflussQr
                },

                new VolumenstromAufteilungHelper(_bauteilAnzeigeService)
                {
                    Bezeichnung = "Dauerabfluss",
                    Formelzeichen = "Q<Run BaselineAlignment='Subscript' Text='c' FontSize='8' />",
                    Volumenstrom = _abwasserTeilstreckenErgebnis.DauerAbflussQc
                },

                new VolumenstromAufteilungHelper(_bauteilAnzeigeService)
                {
                    Bezeichnung = "Pumpenförderstrom",
                    Formelzeichen = "Q<Run BaselineAlignment='Subscript' Text='p' FontSize='8' />",
                    Volumenstrom = _abwasserTeilstreckenErgebnis.PumpenFörderstromQp
                }
            };
            
            // Taken as given from the result, not summed from the four partial flows above.
            AbflussTotal = _abwasserTeilstreckenErgebnis.GesamtAbwasserAbflussQtot;
            VolumenstromAufteilungHelpersAbflusskennzahlen = new List<GleichzeitigkeitenAufteilungsHelper>();

            // The options are read once here, so a later change to them only shows after Init runs
            // again.
            var dimensioningOptions = _auslegungsOptionenController.BerechnungOptions.DimensioningOptions;
            var gleichzeitigkeiten = dimensioningOptions.Gleichzeitigkeiten.ToArray();
            var nutzungsArtenFaktor = dimensioningOptions.NutzungsArtenFaktor;

            foreach (var abflussKennzahlErgebnis in _abwasserTeilstreckenErgebnis.AbflussKennzahlErgebnisse)
            {
                // First throws if no configured simultaneity has this result's coefficient id, so
                // every id in the result must exist in the options. Every row starts with the
                // global usage-type factor.
                var helper = new GleichzeitigkeitenAufteilungsHelper
                {
                    Abflusskennzahl = (Gleichzeitigkeit)gleichzeitigkeiten.Where(g => g.AbflusskennzahlId == abflussKennzahlErgebnis.AbflusskennzahlId).Select(g => g).First(),
                    Bezeichnung = abflussKennzahlErgebnis.AbflusskennzahlId,
                    Qww = abflussKennzahlErgebnis.SchmutzwasserAbflussQww,
                    SummeDu = abflussKennzahlErgebnis.SummeAnschlusswerte,
                    NutzungsArtenFaktor = nutzungsArtenFaktor
                };

                // The row with the largest Qww keeps the factor one instead of the usage-type
                // factor. With Qww values 2, 5 and 5, both rows at 5 get Eins. Max cannot see an
                // empty sequence here, because the loop body only runs when there is at least one
                // result.
                if (abflussKennzahlErgebnis.SchmutzwasserAbflussQww == _abwasserTeilstreckenErgebnis.AbflussKennzahlErgebnisse.Max(
                    (v) => v.SchmutzwasserAbflussQww))
                {
                    helper.NutzungsArtenFaktor = Verhältnis.Eins;
                }

                VolumenstromAufteilungHelpersAbflusskennzahlen.Add(helper);
            }

            // A single-entry list for the largest connection value. Only this helper shows its
            // button and receives the flow path.
            VolumenstromAufteilungHelpersGrössterVerbraucher = new List<VolumenstromAufteilungHelper>
            {
                new VolumenstromAufteilungHelper(_bauteilAnzeigeService)
                {
                    Bezeichnung = "Größter Verbraucher",
                    Formelzeichen = "DU",
                    Volumenstrom = _abwasserTeilstreckenErgebnis.MaximalerAnschlussWert,
                    ButtonVisibility = Visibility.Visible,
                    Fließweg = fließweg
                }
            };

            NutzungsartenAnteile = new ObservableCollection<NutzungsartAnteil>();

            // Built after the loop, so each Anteil carries the factor after the largest-flow
            // override, and the rows keep the order of the result's coefficients.
            foreach (var vah in VolumenstromAufteilungHelpersAbflusskennzahlen)
            {
                var na = new NutzungsartAnteil
                {
                    Name = vah.Bezeichnung,
                    Volumenstrom = vah.Qww,
                    Anteil = vah.NutzungsArtenFaktor
                };

                NutzungsartenAnteile.Add(na);
            }
        }

        /// <summary>
        /// These setters raise no change notification, so each list is only assigned inside Init.
        /// </summary>
        public List<GleichzeitigkeitenAufteilungsHelper> VolumenstromAufteilungHelpersAbflusskennzahlen { get; set; }
        public List<VolumenstromAufteilungHelper> VolumenstromAufteilungHelpersAbflüsse { get; set; }
        public List<VolumenstromAufteilungHelper> VolumenstromAufteilungHelpersGrössterVerbraucher { get; set; }
    }
}
