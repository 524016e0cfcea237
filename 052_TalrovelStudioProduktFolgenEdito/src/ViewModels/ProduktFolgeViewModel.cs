/*
 * Wraps a Produktfolge model for data binding. DisplayName reads and writes the model's Name
 * directly, and IsStatusOk keeps a three-state flag in its own field. Both setters raise change
 * notification only when the value actually differs.
 */
namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels
{
    using System.Collections.ObjectModel;

    using Talrovel.Common.ViewModels;

    using Talrovel.Core.Hydraulic.Bauteile.Trinkwasser;
    using Talrovel.Core.BauteilLibrary.Trinkwasser;
    using Talrovel.Core.BauteilLibrary.Model.Bauteile;
    using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
    using Talrovel.Material.Articles.Hydraulic.Trinkwasser;
    using Talrovel.Common.DomainTypes.Physics;
    using Talrovel.Core.BauteilLibrary.Model.Bauteile.Trinkwasser;
    using Talrovel.Common.Services;
    using Talrovel.Core.Material.Articles.PropertyValues;
    using System.Diagnostics.Eventing.Reader;
    using Talrovel.Studio.Hydraulic.Shared.ViewModels.Bauteile;

    /// <summary>
    /// Repräsentiert eine Produktfolge.
    /// </summary>
    public class ProduktFolgeViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets or sets the BauteilViewModel.
        /// </summary>
        public BauteilViewModel BauteilViewModel { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName.
        /// </summary>
        public string DisplayName
        {
            // There is no backing field, so Produktfolge must be assigned before DisplayName is
            // read or bound.
            get => this.Produktfolge.Name;
            set
            {
                // Comparing first means writing back the same name raises no PropertyChanged
                // event.
                if (this.Produktfolge.Name != value)
                {
                    this.Produktfolge.Name = value;
                    // Only DisplayName is announced; replacing the whole Produktfolge object
                    // raises no notification at all.
                    this.OnPropertyChanged(nameof(this.DisplayName));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Artikel.
        /// </summary>
        public ObservableCollection<ArtikelViewModel> ArtikelViewModels { get; set; }

        /// <summary>
        /// Gets or sets the Produktfolge.
        /// </summary>
        public Produktfolge Produktfolge { get; set; }


        /// <summary>
        /// Starts as null, giving three states: null, true and false.
        /// </summary>
        private bool? _isStatusOk;
        public bool? IsStatusOk
        {
            get => this._isStatusOk;
            set
            {
                // Nullable comparison treats null as distinct from false, so a change from null to
                // false still notifies.
                if (this._isStatusOk != value)
                {
                    this._isStatusOk = value;
                    this.OnPropertyChanged(nameof(this.IsStatusOk));
                }
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Lists and combo boxes that fall back to ToString show the model's name.
            return this.DisplayName;
        }
    }
}
