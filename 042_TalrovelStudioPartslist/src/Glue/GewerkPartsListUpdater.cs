/*
 * Adapts one drawing's calculation controller to the parts-list updater contract. The calculation
 * status comes from the controller's AuslegungsStatus, and calculating blocks until the
 * controller's design task completes. Saving stores the drawing and then publishes a
 * DocumentSavingEvent on the drawing's event aggregator. A parts-list file is reported present
 * when MaterialFilesGetter finds any for the drawing's file name.
 */
using System.Linq;
using Talrovel.Core.Partslist.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

namespace Talrovel.Studio.Partslist.Glue
{
    /// <summary>
    /// Stücklisten-Aktualisierung eines berechneten Gewerks: berechnet über den Berechnungs-Controller des
    /// Gewerks und speichert die Zeichnung, wobei die Stücklisten der Gewerke geschrieben werden.
    /// </summary>
    internal class GewerkPartsListUpdater : IPartsListUpdater
    {
        private readonly IDocument _document;
        private readonly IDocumentEventAggregator _documentEventAggregator;
        private readonly IBerechnungsController _berechnungsController;

        public GewerkPartsListUpdater(IDocument document, IDocumentEventAggregator documentEventAggregator, IBerechnungsController berechnungsController)
        {
            _document = document;
            _documentEventAggregator = documentEventAggregator;
            _berechnungsController = berechnungsController;
        }

        /// <summary>
        /// Always true; this updater never refuses an update.
        /// </summary>
        public bool CanUpdate => true;

        public bool ExistsPartsListFile => MaterialFilesGetter.GetDocumentStücklistenFiles(new[] { _document.FileName }).Any();

        public bool IsCalculated => _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;

        public void Save()
        {
            _document.Save();
            _documentEventAggregator.Publish(new DocumentSavingEvent());
        }

        public void Calculate()
        {
            // Wait blocks the calling thread until the design finishes, and a failure arrives
            // wrapped in an AggregateException.
            _berechnungsController.GetAuslegungsErgebnisAsync().Wait();
        }
    }
}
