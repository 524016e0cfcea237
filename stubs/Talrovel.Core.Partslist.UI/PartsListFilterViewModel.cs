// Stand-in for the maker's Talrovel.Core.Partslist.UI (small working replacement): the filter of the material
// report (all drawings taken) that sums up the items per article (and medium), those without an article per symbol and unit.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Partslist.UI.Model;
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.UI.ViewModels
{
    /// <summary>
    /// Wählt die Zeichnungen, deren Stücke in den Materialauszug kommen (anfangs alle), und fasst die
    /// Stücke je Artikel (und auf Wunsch je Medium) zusammen, Stücke ohne Artikel je Symbol und Einheit. Stücke ohne
    /// Zeichnung sind manuell erfasst.
    /// </summary>
    public class PartsListFilterViewModel : INotifyPropertyChanged
    {
        private Stückliste _stückliste = new Stückliste();
        private HashSet<string> _ausgewählteDokumente = new HashSet<string>();

        public PartsListFilterViewModel(IUnfilteredProductData productData)
        {
        }

        public IEnumerable<string> Dokumente => _stückliste.Where(s => s.DocumentName != null).Select(s => s.DocumentName).Distinct().ToArray();

        public string AktivesDokument { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Initialize(Stückliste stückliste, string aktivesDokument)
        {
            _stückliste = stückliste;
            AktivesDokument = aktivesDokument;
            _ausgewählteDokumente = new HashSet<string>(Dokumente);
            OnPropertyChanged(null);
        }

        public IEnumerable<KumulierteStücke> ErzeugeGefilterteStückliste(bool berücksichtigeMedium)
        {
            return _stückliste.Where(s => s.DocumentName != null && _ausgewählteDokumente.Contains(s.DocumentName))
                              .GroupBy(s => (string.IsNullOrEmpty(s.DatanormLink?.ArtikelId) ? "|" + s.TryGetProperty("Symbol") + "|" + s.MengenEinheit : s.DatanormLink.ToString())
                                            + (berücksichtigeMedium ? "|" + s.Medium : string.Empty))
                              .Select(g => new KumulierteStücke(g))
                              .ToArray();
        }

        public IEnumerable<KumulierteStücke> ErzeugeGefilterteManuelleStückliste(IEnumerable<Stück> manuelleStückliste, out IEnumerable<Stück> ausgeblendeteStücke)
        {
            ausgeblendeteStücke = Enumerable.Empty<Stück>();
            return manuelleStückliste.Select(s => new KumulierteStücke(new[] { s })).ToArray();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
