/*
 * Studio-side options controller that extends the core wastewater options controller with change
 * notifications. Every constructor argument except the event aggregator is passed unchanged to the
 * base. The aggregator is used once, to subscribe the base class's OnHydraulikOptionenChanged to
 * HydraulikOptionenChangedEvent, so published hydraulic option changes reach the base controller.
 * The aggregator is not stored.
 */
using System;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Services.Auslegung.RegenwasserBerechnung;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Abwasser.Views
{
    internal class StudioAbwasserAuslegungsOptionenController : AbwasserAuslegungsOptionenController
    {
        public StudioAbwasserAuslegungsOptionenController(Func<AbwasserOptionen> abwasseroptionen, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, Func<IRohrConfigurationRepository> rohrConfigurationRepositoryFactory, ProjektPostLeitZahlGetter postLeitZahlErmittler, RegenwasserSpendenErmittlungsService regenwasserSpendenErmittlungsService, IGewerkAndDocumentEventAggregator eventAggregator) :
            base(abwasseroptionen, rohrfolgeProviderFactory, rohrConfigurationRepositoryFactory, postLeitZahlErmittler, regenwasserSpendenErmittlungsService)
        {
            // The subscription is made in the constructor, so each instance is subscribed from the
            // moment it is created.
            eventAggregator.Subscribe<HydraulikOptionenChangedEvent>(OnHydraulikOptionenChanged);
        }
    }
}
