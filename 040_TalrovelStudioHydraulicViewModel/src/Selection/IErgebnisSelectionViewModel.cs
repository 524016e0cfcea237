/*
 * Describes the selection over a calculation result. It covers Fließweg view models, Teilstrecken
 * and their result view models, selected Bauteile, the AuslegungsErgebnis and its up-to-date flag.
 * It also declares zooming, hooks for activation and deactivation and for CAD selection changes,
 * clearing, and stepping to the next or previous Fließweg.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Studio.Engine.Events;
using System.Windows.Media;


namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    public interface IErgebnisSelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// TeilstreckenSpinViewModel builds its list of available Teilstrecken from the
        /// Teilstrecken of all of these view models.
        /// </summary>
        IEnumerable<IFließwegErgebnisViewModel> FließwegeViewModels { get; }
        IEnumerable<IFließwegErgebnisViewModel> SelectedFließwegeViewModels { get; set; }
        IFließwegErgebnisViewModel SelectedFließwegViewModel { get; }
        /// <summary>
        /// TeilstreckenSpinViewModel reads the current Teilstrecke number from this property's
        /// Teilstrecke.
        /// </summary>
        TeilstreckeErgebnisViewModel SelectedTeilstreckeViewModel { get; set; }

        Brush FließwegColor { get; }

        void Zoom(IEnumerable<Teilstrecke> selectedTeilstrecken);
        
        IEnumerable<Teilstrecke> Teilstrecken { get; }
        IEnumerable<IRohrnetzBauteil> SelectedBauteile { get; set; }
        IEnumerable<Teilstrecke> SelectedTeilstrecken { get; set; }

        Teilstrecke SelectedTeilstrecke { get; set; }

        IEnumerable<TeilstreckeErgebnisViewModel> SelectedTeilstreckenViewModels { get; set; }
        IEnumerable<TeilstreckeErgebnisViewModel> TeilstreckeErgebnisViewModelCollection { get; }
        IEnumerable<TeilstreckenBauteilViewModel> SelectedBauteilViewModels { get; set; }

        void OnDeactivateViewModel();
        void OnActivateViewModel();

        void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent);

        IAuslegungsErgebnis AuslegungsErgebnis { get; set; }

        bool IstErgebnisUpToDate { get; set; }
        void ClearSelection();
        void Clear();
        void OnActivateGewerkViewModel();
        void OnDeactivateGewerkViewModel();
        /// <summary>
        /// These two return a Fließweg view model rather than changing the selection through the
        /// return value.
        /// </summary>
        IFließwegErgebnisViewModel ErmittleNächstenFließweg();
        IFließwegErgebnisViewModel ErmittleVorherigenFließweg();
        /// <summary>
        /// Returns the Einbauteile and, through the out parameter, the accompanying Teilstrecke.
        /// </summary>
        IEnumerable<Einbauteil> GetSelectedEinbauteileUndTeilstrecke(out Teilstrecke selectedTeilstrecke);
    }
}
