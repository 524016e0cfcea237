using System.Collections.Generic;
using System.Collections.ObjectModel;
using Talrovel.Common.ViewModels;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Hydraulic.Shared.Interfaces;

namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels
{
    /// <summary>
    /// View model for one component: its sequence group being edited, that group's view models, and
    /// the groups created before for it.
    /// </summary>
    public class BauteilViewModel : ViewModelBase
    {
        private bool? _isStatusOk;

        /// <summary>
        /// Fixed at construction; only the active group and its view models can be swapped later.
        /// </summary>
        public string DisplayName { get; }

        public IEnumerable<IGewerk> AllowedGewerke { get; }

        public string SymbolId { get; }

        /// <summary>
        /// Die derzeit im Editor bearbeitete Produktfolge. 
        /// </summary>
        public ProduktfolgenGruppe AktiveProduktfolgenGruppe { get; set; }

        /// <summary>
        /// Die Produktfolgen als ViewModel
        /// </summary>
        public ObservableCollection<ProduktFolgeViewModel> AktiveProduktFolgeViewModels { get; set; }

        /// <summary>
        /// Alle für dieses Bauteil verfügbaren Produktfolgen(gruppen), die zuvor erstellt wurden. Inkl. der Aktiven Produktfolgengruppe.
        /// </summary>
        public Dictionary<string,ProduktfolgenGruppe> VerfügbareProduktfolgenGruppen { get; } = new Dictionary<string, ProduktfolgenGruppe>();

        /// <summary>
        /// Die für dieses Bauteil verfügbaren Produktfolgen(gruppen) als ViewModel, die zuvor erstellt wurden
        /// </summary>
        public Dictionary<string,ObservableCollection<ProduktFolgeViewModel>> VerfügbareProduktFolgeViewModels { get; } = new Dictionary<string, ObservableCollection<ProduktFolgeViewModel>>();

        /// <summary>
        /// Only the active group is set here; AktiveProduktFolgeViewModels stays null and both
        /// dictionaries stay empty until a caller fills them.
        /// </summary>
        public BauteilViewModel(ProduktfolgenGruppe produktfolgenGruppe, string displayName, string symbolId, IEnumerable<IGewerk> allowedGewerke)
        {
            AktiveProduktfolgenGruppe = produktfolgenGruppe;
            DisplayName = displayName;
            SymbolId = symbolId;
            AllowedGewerke = allowedGewerke;
        }


        public bool? IsStatusOk
        {
            get => _isStatusOk;
            set
            {
                // Raises the change only on a real change among null, true and false.
                if (_isStatusOk != value)
                {
                    _isStatusOk = value;
                    OnPropertyChanged(nameof(IsStatusOk));
                }
            }
        }
    }
}
