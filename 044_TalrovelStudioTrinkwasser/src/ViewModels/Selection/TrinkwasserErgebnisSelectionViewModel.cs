/*
 * Extends the result selection with drinking-water rules for which Teilstrecke to select when a
 * component is picked. TryGetBevorzugteTeilstreckeVonBauteil maps complex components to one of
 * their internal Einbauteile depending on the currently selected Fließweg. It then looks that
 * Einbauteil up in the selected Fließweg first and in the whole design result second. The
 * up-to-date flag combines the presence of a result with the controller's status.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwc;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoStation;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Optionen;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Selection
{
    
    public class TrinkwasserErgebnisSelectionViewModel : ErgebnisSelectionViewModel
    {
        private readonly IBerechnungsController _berechnungsController;
        public TrinkwasserErgebnisSelectionViewModel(IGlobalEventAggregator globalEventAggregator, 
            IBerechnungsController berechnungsController, 
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator, 
            IApplicationController applicationController,
            IBauteilAnzeigeService bauteilAnzeigeService, ICadAccentuationService cadAccentuationService) 
            : base(globalEventAggregator, berechnungsController, propertyGridUpdateController, progressIndicator, applicationController, bauteilAnzeigeService, cadAccentuationService)
        {
            _berechnungsController = berechnungsController;
            // The non-virtual helper sets IstErgebnisUpToDate once at construction; later
            // refreshes go through the UpdateIstErgebnisUpToDate override, which calls the same
            // helper.
            UpdateIstErgebnisUpToDateHelper();

        }

        /// <summary>
        /// Hides the base property with a typed view; Cast is lazy and throws InvalidCastException
        /// during enumeration if any base item does not implement
        /// ITrinkwasserFließwegErgebnisViewModel.
        /// </summary>
        public new IEnumerable<ITrinkwasserFließwegErgebnisViewModel> FließwegeViewModels => base.FließwegeViewModels.Cast<ITrinkwasserFließwegErgebnisViewModel>();

        protected override void UpdateIstErgebnisUpToDate() => UpdateIstErgebnisUpToDateHelper();

        private void UpdateIstErgebnisUpToDateHelper()
        {
            // True only when a result exists and the controller reports Berechnet; a missing
            // result or any other status yields false.
            IstErgebnisUpToDate = AuslegungsErgebnis != null && _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }

        protected override Teilstrecke TryGetBevorzugteTeilstreckeVonBauteil(IRohrnetzBauteil bauteil)
        {
            // A Strömungsteiler returns directly: the first Teilstrecke of the whole result
            // containing its DurchgangsEinbauteil, or null, without falling back to the base
            // lookup. The null-forgiving operator assumes AuslegungsErgebnis is set here.
            if (bauteil is Strömungsteiler strömungsTeiler)
            {
                return AuslegungsErgebnis!.Teilstrecken.FirstOrDefault(ts => ts.Einbauteile.Contains(strömungsTeiler.DurchgangsEinbauteil));
            }

            Einbauteil? einbauteilToSelect = null;
            // For a ThermoStationMitZirkulation the default is InternesPwhSegment; it is replaced
            // only when the selected Fließweg contains this station.
            if (bauteil is ThermoStationMitZirkulation thermoStationMitZirkulation)
            {
                einbauteilToSelect = thermoStationMitZirkulation.InternesPwhSegment;

                if (SelectedFließwegViewModel != null && SelectedFließwegViewModel.Bauteile.Contains(thermoStationMitZirkulation))
                {
                    // A ZirkulationsKreisViewModel selects PwhcEinbauteil, and an
                    // EntnahmeFließwegViewModel with Medium Trinkwasser selects PwcAusgang; any
                    // other Fließweg keeps InternesPwhSegment.
                    if (SelectedFließwegViewModel is ZirkulationsKreisViewModel)
                    {
                        einbauteilToSelect = thermoStationMitZirkulation.PwhcEinbauteil;

                    }
                    else if (SelectedFließwegViewModel is EntnahmeFließwegViewModel entnahmeFließwegViewModel
                             && entnahmeFließwegViewModel.Medium == Common.Domaintypes.Hydraulik.Medium.Trinkwasser)
                    {
                        einbauteilToSelect = thermoStationMitZirkulation.PwcAusgang;
                    }
                }
            }
            else if (bauteil is ITrinkwasserErwärmerMitZirkulation trinkwasserErwärmerMitZirkulation)
            {
                // Only a selected ZirkulationsKreisViewModel that contains this component picks
                // PwhcEingangsBauteil; every other case, including no selection, picks
                // PwcEingangsBauteil.
                if (SelectedFließwegViewModel is ZirkulationsKreisViewModel && SelectedFließwegViewModel.Bauteile.Contains(trinkwasserErwärmerMitZirkulation))
                {
                    einbauteilToSelect = trinkwasserErwärmerMitZirkulation.PwhcEingangsBauteil;
                }
                else
                {
                    einbauteilToSelect = trinkwasserErwärmerMitZirkulation.PwcEingangsBauteil;
                }
            }
            else if (bauteil is KaltwasserKühler kaltwasserKühler)
            {
                // Same pattern: a containing ZirkulationsKreisViewModel picks the Repräsentant of
                // PwccReihenBauteil, otherwise PwcAusgang is used.
                if (SelectedFließwegViewModel is ZirkulationsKreisViewModel && SelectedFließwegViewModel.Bauteile.Contains(kaltwasserKühler))
                {
                    einbauteilToSelect = kaltwasserKühler.PwccReihenBauteil.Repräsentant;
                }
                else
                {
                    einbauteilToSelect =  kaltwasserKühler.PwcAusgang;
                }
            }

            // Stays null for components not matched above or when the chosen property is null, and
            // those cases go to the base. A found Einbauteil is searched first in the selected
            // Fließweg's Teilstrecken, so a component on several paths resolves within the current
            // one. With no selection, no Teilstrecken or no match there, the whole result is
            // searched.
            if (einbauteilToSelect != null)
            {
                return SelectedFließwegViewModel?.Teilstrecken?.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteilToSelect))
                    ?? AuslegungsErgebnis!.Teilstrecken.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteilToSelect));
            }

            return base.TryGetBevorzugteTeilstreckeVonBauteil(bauteil);
        }

        /// <summary>
        /// Only a Fließweg implementing ITrinkwasserFließwegErgebnisViewModel gets its Teilstrecken
        /// result view models set; for any other selection or null the call does nothing.
        /// </summary>
        protected override void SelectedFließwegSetTeilstreckenErgebnisViewModels() => (SelectedFließwegViewModel as ITrinkwasserFließwegErgebnisViewModel)?.SetTeilstreckenErgebnisViewModels();
    }
}
