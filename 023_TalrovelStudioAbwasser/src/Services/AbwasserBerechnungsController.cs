/*
 * Ties the wastewater calculation controller to project cover-sheet changes so that a changed
 * postal code invalidates the last calculation. The constructor hands all shared dependencies to
 * the generic base controller and subscribes to the global project cover-sheet event. Each event
 * is checked by OnProjektDeckblattChanged, which only touches AuslegungsStatus. Dispose removes
 * that subscription, so an instance should be disposed when it is no longer used.
 */
using System;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Abwasser.Services
{
    public class AbwasserBerechnungsController : BerechnungsController<AbwasserCapturingOptions, AbwasserBerechnungsOptions>, IDisposable
    {
        private readonly IGlobalEventAggregator _globalEventAggregator;

        public AbwasserBerechnungsController(
            IGewerk gewerk,
            INetzwerkErfassungsController netzwerkErfassungsController,
            Func<IAuslegungsService<AbwasserCapturingOptions, AbwasserBerechnungsOptions>>
                auslegungsServiceFactory,
            IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
            IMessageCollection messageCollection,
            IProgressIndicator progressIndicator,
            Func<IFehlendeOptionenDialog> fehlendeHydraulikOptionenDialogFactory,
            IAuslegungsOptionenController<AbwasserCapturingOptions, AbwasserBerechnungsOptions> auslegungsOptionenController,
            IMessageBox messageBox,
            Func<IOptionenStatusProvider> optionenStatusProviderFactory,
            IGlobalEventAggregator globalEventAggregator)
                        : base(gewerk, netzwerkErfassungsController, auslegungsServiceFactory, gewerkAndDocumentEventAggregator, messageCollection, progressIndicator, fehlendeHydraulikOptionenDialogFactory, auslegungsOptionenController, messageBox, optionenStatusProviderFactory)
        {
            // The aggregator is kept only so that Dispose can unsubscribe the same handler later.
            _globalEventAggregator = globalEventAggregator;

            // Subscribing in the constructor means the handler can run from the moment the object
            // exists.
            globalEventAggregator
                .Subscribe<ProjektDeckblattChangedEvent>(OnProjektDeckblattChanged);

        }

        /// <summary>
        /// Compares the postal code of the property before and after the change, and ignores every
        /// other cover-sheet field.
        /// </summary>
        private void OnProjektDeckblattChanged(ProjektDeckblattChangedEvent eventArgs)
        {
            // Example: old postal code 80331 and new 10115 reset the status; if both are 80331,
            // the status stays as it was even when other data changed.
            if (eventArgs.AlteProjektDeckblattDaten.Liegenschaft.Postleitzahl !=
                eventArgs.ProjektDeckblatt.Liegenschaft.Postleitzahl)
            {
                // Marking the result as not calculated makes any existing result count as out of
                // date until the next calculation.
                AuslegungsStatus = AuslegungsStatus.UnBerechnet;
            }
        }

        /// <summary>
        /// Removes the one subscription made in the constructor, which is the only subscription
        /// this class holds.
        /// </summary>
        public void Dispose()
        {
            _globalEventAggregator
                .Unsubscribe<ProjektDeckblattChangedEvent>(OnProjektDeckblattChanged);
        }
    }
}
