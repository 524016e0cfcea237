/*
 * Supplies a parts-list updater for a document that always reports it can update and is already
 * calculated, checks for an existing parts-list file derived from the document's file name, and
 * saves by saving the document and then publishing a DocumentSavingEvent.
 */
using System.IO;

using Talrovel.Common.Partslist.Persistence;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events.Document;
using Talrovel.Studio.Partslist.Glue;

namespace Talrovel.Studio.Classic.Partslist
{
    internal class AlteGewerkePartsListUpdater : IPartsListUpdater
    {
        private readonly IDocument _document;
        private readonly IDocumentEventAggregator _documentEventAggregator;

        public AlteGewerkePartsListUpdater(IDocument document, IDocumentEventAggregator documentEventAggregator)
        {
            _document = document;
            _documentEventAggregator = documentEventAggregator;
        }

        public virtual bool CanUpdate => true;
        /// <summary>
        /// The file name comes from the document's FileName, with the remaining arguments fixed at
        /// null and true.
        /// </summary>
        public bool ExistsPartsListFile => File.Exists(StücklistenPersistor.BerechneStücklistenDateiName(_document.FileName, null, true));

        public virtual bool IsCalculated => true;

        public void Save()
        {
            _document.Save();

            // This is published only after _document.Save() returns, so if the save throws, no
            // event goes out.
            _documentEventAggregator.Publish(new DocumentSavingEvent());
        }

        /// <summary>
        /// This does nothing, so calling it leaves IsCalculated unchanged.
        /// </summary>
        public virtual void Calculate()
        { }
    }
}
