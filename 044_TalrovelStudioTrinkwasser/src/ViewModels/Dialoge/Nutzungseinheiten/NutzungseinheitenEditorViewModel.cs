using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten
{
    /// <summary>
    /// Edits the usage units of the drawing (add, rename, remove) and assigns the chosen unit to the
    /// selected consumers.
    /// </summary>
    public class NutzungseinheitenEditorViewModel : TalrovelDialogViewModel
    {
        private readonly ICollection<Nutzungseinheit> _nutzungseinheiten;
        private Nutzungseinheit _ausgewählteNutzungseinheit;

        public NutzungseinheitenEditorViewModel(ICollection<Nutzungseinheit> nutzungseinheiten, IEnumerable<IVerbraucher> ausgewählteVerbraucher)
        {
            _nutzungseinheiten = nutzungseinheiten;
            Nutzungseinheiten = new ObservableCollection<Nutzungseinheit>(nutzungseinheiten);
            AusgewählteVerbraucher = ausgewählteVerbraucher.ToArray();
            // The unit the selected consumers share is preselected.
            var nutzungseinheitIds = AusgewählteVerbraucher.Select(v => v.Merkmale.NutzungseinheitId).Distinct().ToArray();
            _ausgewählteNutzungseinheit = nutzungseinheitIds.Length == 1 ? Nutzungseinheiten.FirstOrDefault(n => n.NutzungseinheitId == nutzungseinheitIds[0]) : null;
        }

        public ObservableCollection<Nutzungseinheit> Nutzungseinheiten { get; }

        public IVerbraucher[] AusgewählteVerbraucher { get; }

        public Nutzungseinheit AusgewählteNutzungseinheit
        {
            get => _ausgewählteNutzungseinheit;
            set
            {
                _ausgewählteNutzungseinheit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Adds a unit with a new id and selects it.
        /// </summary>
        public Nutzungseinheit NeueNutzungseinheit(string name)
        {
            var nutzungseinheit = new Nutzungseinheit { NutzungseinheitId = Guid.NewGuid().ToString(), Name = name };
            Nutzungseinheiten.Add(nutzungseinheit);
            AusgewählteNutzungseinheit = nutzungseinheit;
            return nutzungseinheit;
        }

        /// <summary>
        /// Removes the selected unit (the capture clears unknown unit ids on consumers).
        /// </summary>
        public void EntferneAusgewählteNutzungseinheit()
        {
            if (AusgewählteNutzungseinheit == null)
            {
                return;
            }

            Nutzungseinheiten.Remove(AusgewählteNutzungseinheit);
            AusgewählteNutzungseinheit = null;
        }

        /// <summary>
        /// Writes the edited units back to the drawing's collection and gives the selected consumers
        /// the chosen unit (none when no unit is chosen).
        /// </summary>
        public void Übernehmen()
        {
            _nutzungseinheiten.Clear();
            foreach (var nutzungseinheit in Nutzungseinheiten)
            {
                _nutzungseinheiten.Add(nutzungseinheit);
            }

            foreach (var verbraucher in AusgewählteVerbraucher)
            {
                verbraucher.Merkmale.NutzungseinheitId = AusgewählteNutzungseinheit?.NutzungseinheitId;
            }

        }
    }

    /// <summary>
    /// The dialog that shows the usage-unit editor; true when the user confirmed.
    /// </summary>
    public interface INutzungseinheitenDialog
    {
        bool? ShowDialog(NutzungseinheitenEditorViewModel viewModel);
    }
}
