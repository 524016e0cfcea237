/*
 * Extends the Trinkwasser design-options controller so that it reacts to hydraulic-option change
 * events raised through the trade-and-document event aggregator.
 */
namespace Talrovel.Studio.Trinkwasser.Views
{
    using System;
    using Talrovel.Core.Hydraulic.Services.Events;
    using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
    using Talrovel.Studio.Hydraulic.Shared.Gewerke;

    internal class StudioTrinkwasserAuslegungsOptionenController : TrinkwasserAuslegungsOptionenController
    {
        /// <summary>
        /// The event aggregator is used only here for the subscription and is not handed to the
        /// base constructor; the material factory goes to the base third.
        /// </summary>
        public StudioTrinkwasserAuslegungsOptionenController(
            Func<TrinkwasserOptionen> trinkwasserOptionenFactory, 
            Func<BauteilEigenschaftenOptionen> bauteilEigenschaftenOptionenFactory, 
            IGewerkAndDocumentEventAggregator eventAggregator, 
            Func<MaterialOptionen> materialOptionenFactory)
            : base(trinkwasserOptionenFactory, bauteilEigenschaftenOptionenFactory, materialOptionenFactory)
        {
            // The subscription is made during construction, so the handler is registered as soon
            // as the controller exists.
            eventAggregator.Subscribe<HydraulikOptionenChangedEvent>(this.OnHydraulikOptionenChanged);
        }
    }
}
