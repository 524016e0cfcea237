/*
 * Replaces the whole content of an observable collection only when the new items differ in order
 * or by Equals. It then raises a single Reset in place of one event per item.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;


namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse
{
    /// <summary>
    /// Bib für Datagrids, die nur aktualisiert werden müssen, wenn sie etwas ändern sollen.
    /// Damit werden der Zoom oder andere gesetzten Setttings erhalten bleiben.
    /// </summary>
    public class UpdatableObservableCollection<T> : ObservableCollection<T> 
    {
        private readonly NotifyCollectionChangedEventHandler _collectionChangedEventHandler;
        public UpdatableObservableCollection(NotifyCollectionChangedEventHandler collectionChangedEventHandler)
        {
            _collectionChangedEventHandler = collectionChangedEventHandler;
        }

        public bool Update(IEnumerable<T> items)
        {
            var arrayOfitems = items.ToArray();

            // An equal sequence returns false and raises no event at all.
            if (!this.SequenceEqual(arrayOfitems))
            {
                try
                {
                    // Only the handler given to the constructor is detached; other subscribers
                    // still see every Clear and Add. The constructor never subscribes it, so the
                    // first changing Update attaches it in the finally block.
                    CollectionChanged -= _collectionChangedEventHandler;

                    Clear();

                    foreach (var item in arrayOfitems)
                    {
                        Add(item);
                    }
                }
                finally
                {
                    CollectionChanged += _collectionChangedEventHandler;
                }
                // Raised after reattaching, so the constructor's handler receives exactly this one
                // Reset.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                return true;
            }
            return false;
        }
    }
}
