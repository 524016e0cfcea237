/*
 * Guards deletion of a Nutzungsart against consumers in the network that still use it. The
 * constructor subscribes both handlers. The deleting event is vetoed when any IVerbraucher
 * references the id, and after deletion any remaining references are cleared.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Services
{
    public class NutzungsartDeletingHandler
    {
        private readonly IBerechnungsControllerExtensions _netzwerkErfassungsController;

        public NutzungsartDeletingHandler(IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator, IBerechnungsControllerExtensions netzwerkErfassungsController)
        {
            _netzwerkErfassungsController = netzwerkErfassungsController;

            gewerkAndDocumentEventAggregator.Subscribe<NutzungsartDeletingEvent>(OnNutzungsartDeleting);
            gewerkAndDocumentEventAggregator.Subscribe<NutzungsartDeletedEvent>(OnNutzungsartDeleted);
        }

        private void OnNutzungsartDeleting(NutzungsartDeletingEvent deletingEvent)
        {
            try
            {
                var verbrauchersMitNutzungsart = GetVerbraucherVonNutzungsart(deletingEvent.NutzungsartId);
                // Any stops at the first matching consumer; with no match Canceled is set to
                // false, overwriting any earlier value on the same event object.
                deletingEvent.Canceled = verbrauchersMitNutzungsart.Any();
            }
            catch
            {
                // A failure leaves Canceled untouched and only flags Error on the event.
                deletingEvent.Error = true;
            }
        }

        private void OnNutzungsartDeleted(NutzungsartDeletedEvent deletedEvent)
        {
            // Runs without a try block, unlike the deleting handler, and sets the id to null on
            // each consumer still referencing the deleted Nutzungsart.
            foreach (var bauteil in GetVerbraucherVonNutzungsart(deletedEvent.NutzungsartId))
            {
                bauteil.Merkmale.NutzungsartId = null;
            }
        }

        private IEnumerable<IVerbraucher> GetVerbraucherVonNutzungsart(string nutzungsartId)
        {
            // GetNetzwerk runs when this method is called, while the filter runs lazily as the
            // result is enumerated; in OnNutzungsartDeleting that enumeration happens inside the
            // try block.
            return _netzwerkErfassungsController.GetNetzwerk().Bauteile.OfType<IVerbraucher>().Where(bauteil => bauteil.Merkmale.NutzungsartId == nutzungsartId);
        }
    }
}
