/*
 * Presents one ProduktfolgeItem as a row in the product-sequence editor, keeping references to its
 * owning ProduktFolgeViewModel and to the editor view model. Aktiv reads and writes the item's
 * IsEnabled directly and, on a real change, persists the whole active group of the owning Bauteil
 * through the editor. The status and compatibility properties only raise change notifications.
 */
using Talrovel.Common.ViewModels;
using Talrovel.Core.BauteilLibrary;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Products;

namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels
{
    public class ArtikelViewModel : ViewModelBase
    {
        private bool? _isStatusOk;
        private readonly ProduktFolgenEditorViewModel _produktFolgenEditorViewModel;

        public ProduktFolgeViewModel ProduktFolgeViewModel { get; }
        public ProduktfolgeItem ProduktfolgeItem { get; }

        public ArtikelViewModel(ProduktfolgeItem produktfolgeItem, ProduktFolgeViewModel produktFolgeViewModel, ProduktFolgenEditorViewModel produktFolgenEditorViewModel)
        {
            ProduktFolgeViewModel = produktFolgeViewModel;
            _produktFolgenEditorViewModel = produktFolgenEditorViewModel;
            ProduktfolgeItem = produktfolgeItem;
        }

        public bool Aktiv
        {
            get => ProduktfolgeItem.IsEnabled;
            set
            {
                // Only a real change updates the item, raises the notification and saves, so
                // setting the same value again causes no write. The save goes through the parent
                // chain, so ProduktFolgeViewModel.BauteilViewModel must be set.
                if (ProduktfolgeItem.IsEnabled != value)
                {
                    ProduktfolgeItem.IsEnabled = value;
                    OnPropertyChanged(nameof(Aktiv));

                    // Jede Änderung sofort speichern
                    _produktFolgenEditorViewModel.SaveProduktfolgenGruppe(ProduktFolgeViewModel.BauteilViewModel.AktiveProduktfolgenGruppe);
                }
            }
        }
        public string Hersteller { get; set; }
        /// <summary>
        /// Computed from DatanormLink on each read, so it fails while DatanormLink is still null.
        /// </summary>
        public string Artikelnummer => DatanormLink.ArtikelId;
        
        public string DisplayName { get; set; }
        public Common.Domaintypes.DatanormLink DatanormLink { get; set; }
        public bool? IsStatusOk
        {
            get => _isStatusOk;
            set
            {
                if (_isStatusOk != value)
                {
                    _isStatusOk = value;
                    OnPropertyChanged(nameof(IsStatusOk));
                }
            }
        }

        private string _kampatibel;
        public string Kampatibel
        {
            get => _kampatibel;
            set
            {
                if (value != _kampatibel)
                {
                    _kampatibel = value;
                    OnPropertyChanged(nameof(Kampatibel));
                }
            }
        }

    }
}
