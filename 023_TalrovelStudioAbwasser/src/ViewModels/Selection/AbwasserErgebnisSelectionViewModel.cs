/*
 * Result selection view model for wastewater flow paths. It keeps IstErgebnisUpToDate in line with
 * whether the calculation controller reports a finished calculation, and it exposes the base
 * flow-path list with the wastewater type. When a flow path is selected, that path fills its own
 * section result view models. The same status check runs once in the constructor and again on
 * every base-triggered update.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Services.Contracts.Annotations;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Talrovel.Common.UiServices.Progress;

namespace Talrovel.Studio.Abwasser.ViewModels.Selection
{
    public class AbwasserErgebnisSelectionViewModel : ErgebnisSelectionViewModel
    {
        private readonly IBerechnungsController _berechnungsController;

        public AbwasserErgebnisSelectionViewModel(
            IGlobalEventAggregator globalEventAggregator,
            IBerechnungsController berechnungsController,
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator,
            IApplicationController applicationController,
            IBauteilAnzeigeService bauteilAnzeigeService,
            ICadAccentuationService cadAccentuationService)
            : base(
                globalEventAggregator,
                berechnungsController,
                propertyGridUpdateController,
                progressIndicator,
                applicationController,
                bauteilAnzeigeService,
                cadAccentuationService)
        {
            // The field is set before the helper runs, because the helper reads it.
            _berechnungsController = berechnungsController;
            // Sets the initial flag; the update is done in the helper rather than in the virtual
            // override.
            UpdateIstErgebnisUpToDateHelper();
        }


        /// <summary>
        /// Cast is lazy, so an element of another type throws InvalidCastException only while the
        /// list is enumerated.
        /// </summary>
        public IEnumerable<AbwasserFließwegViewModel> FließwegeViewModels
        {
            get { return base.FließwegeViewModels.Cast<AbwasserFließwegViewModel>(); }
        }

        protected override void UpdateIstErgebnisUpToDate()
        {
            UpdateIstErgebnisUpToDateHelper();
        }

        private void UpdateIstErgebnisUpToDateHelper()
        {
            // True only for Berechnet; every other status counts as out of date.
            IstErgebnisUpToDate = _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }

        protected override void SelectedFließwegSetTeilstreckenErgebnisViewModels()
        {
            // A null selection or a flow path of another type leaves all section results
            // unchanged.
            var abwasserFließwegViewModel = SelectedFließwegViewModel as AbwasserFließwegViewModel;
            if (abwasserFließwegViewModel != null)
            {
                abwasserFließwegViewModel.SetTeilstreckenErgebnisViewModels();
            }
        }
    }
}
