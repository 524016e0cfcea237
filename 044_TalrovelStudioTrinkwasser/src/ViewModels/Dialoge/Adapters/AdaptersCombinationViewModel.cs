/*
 * Holds an ordered, observable list of adapter part view models and marks the first and last entry
 * of that list through their First and Last flags.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Products;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Adapters
{
    public class AdaptersCombinationViewModel : TalrovelDialogViewModel
    {
        public ObservableCollection<AdapterTeilViewModel> Adapters { get; } = new ObservableCollection<AdapterTeilViewModel>();

        public AdaptersCombinationViewModel(IProductData productData)
        {

        }


        public List<FormTeilPathViewModel> FormTeileViewModels { get; set; }

        public void SetConnections()
        {
            // Clearing every flag first keeps an item that used to be at an end from staying
            // marked after the list changes.
            foreach (AdapterTeilViewModel adapterTeilViewModel in Adapters)
            {
                adapterTeilViewModel.First = false;
                adapterTeilViewModel.Last = false;
            }

            // FirstOrDefault and LastOrDefault return null on an empty list, so nothing is marked;
            // with a single adapter that one item gets both flags.
            var first = Adapters.FirstOrDefault();
            if (first != null)
            {
                first.First = true;
            }
            var last = Adapters.LastOrDefault();
            if (last != null)
            {
                last.Last = true;
            }
        }
    }
}
