/*
 * Wraps an IProdukt from a facet search result and exposes its description and Datanorm link as
 * read-only properties that read the product on each access.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Produktdaten;

namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels
{
    public class FacetErgebnisViewModel : ViewModelBase
    {
        private readonly IProdukt _produkt;
        
        public FacetErgebnisViewModel(IProdukt produkt)
        {
            _produkt = produkt;
        }

        public string Description => _produkt.Beschreibung;
        public DatanormLink DatanormLink => _produkt.DatanormLink;
    }
}
