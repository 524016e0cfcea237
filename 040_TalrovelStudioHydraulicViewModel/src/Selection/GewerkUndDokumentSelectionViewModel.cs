/*
 * Holds the CAD, section and result selection view models of one trade in one drawing, and fills
 * the latter two from the calculation controller. The CAD selection is created by its getter, and
 * the section and result selections by the GetSafe methods, each through its factory. Until a
 * factory is set, the matching getter returns null. Every child's PropertyChanged is re-raised as
 * this object's, keeping the child's property name. Each of the two refresh methods guards against
 * overlap with its own flag, so a section refresh and a design refresh may run together, but two
 * of the same kind may not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Exceptions;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    /// <summary>
    /// The selection view models of one trade in one drawing (made on first use by the factories the trade sets),
    /// and the refresh of the captured sections and of the design result from the trade's calculation controller.
    /// </summary>
    public class GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis> : INotifyPropertyChanged
        where TAuslegungsErgebnis : IAuslegungsErgebnis
    {
        /// <summary>
        /// Calculation controller passed in; the only source of sections, design results and the
        /// design status.
        /// </summary>
        private readonly IBerechnungsController _berechnungsController;
        private CadSelectionViewModel _cadSelectionViewModel;
        private TeilstreckenSelectionViewModel _teilstreckenSelectionViewModel;
        private IErgebnisSelectionViewModel _ergebnisSelectionViewModel;
        /// <summary>
        /// Set for the whole section refresh, including its awaited part, and cleared in finally so
        /// that a failed refresh does not block later calls.
        /// </summary>
        private bool _isErfassungRunning;
        /// <summary>
        /// Same guard for the design refresh, independent of the section flag.
        /// </summary>
        private bool _isAuslegungRunning;

        public GewerkUndDokumentSelectionViewModel(IBerechnungsController berechnungsController, IDocument document)
        {
            _berechnungsController = berechnungsController;
            Document = document;
        }

        public IDocument Document { get; }

        /// <summary>
        /// Factories are read only while the matching view model is null, so changing one later
        /// does not replace an existing view model.
        /// </summary>
        public Func<CadSelectionViewModel> CadSelectionViewModelFactory { get; set; }
        public Func<TeilstreckenSelectionViewModel> TeilstreckenSelectionViewModelFactory { get; set; }
        public Func<IErgebnisSelectionViewModel> ErgebnisSelectionViewModelFactory { get; set; }

        public CadSelectionViewModel CadSelectionViewModel
        {
            get
            {
                // Created and subscribed once, on first read; without a factory every read returns
                // null until a factory is set.
                if (_cadSelectionViewModel == null && CadSelectionViewModelFactory != null)
                {
                    _cadSelectionViewModel = CadSelectionViewModelFactory();
                    _cadSelectionViewModel.PropertyChanged += OnChildPropertyChanged;
                }
                return _cadSelectionViewModel;
            }
        }

        public TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel
        {
            get => _teilstreckenSelectionViewModel;
            set
            {
                // The old child is unsubscribed before the swap, so a replaced view model no
                // longer raises changes through this object.
                if (_teilstreckenSelectionViewModel != null)
                {
                    _teilstreckenSelectionViewModel.PropertyChanged -= OnChildPropertyChanged;
                }
                _teilstreckenSelectionViewModel = value;
                if (_teilstreckenSelectionViewModel != null)
                {
                    _teilstreckenSelectionViewModel.PropertyChanged += OnChildPropertyChanged;
                }
                // CallerMemberName supplies TeilstreckenSelectionViewModel as the name, and the
                // event is raised even when the same instance is assigned again.
                OnPropertyChanged();
            }
        }

        public TeilstreckenSelectionViewModel GetSafeTeilstreckenSelectionViewModel()
        {
            // Goes through the setter so the new instance is subscribed and its creation is
            // announced.
            if (TeilstreckenSelectionViewModel == null && TeilstreckenSelectionViewModelFactory != null)
            {
                TeilstreckenSelectionViewModel = TeilstreckenSelectionViewModelFactory();
            }
            return TeilstreckenSelectionViewModel;
        }

        public IErgebnisSelectionViewModel ErgebnisSelectionViewModel
        {
            get => _ergebnisSelectionViewModel;
            set
            {
                if (_ergebnisSelectionViewModel != null)
                {
                    _ergebnisSelectionViewModel.PropertyChanged -= OnChildPropertyChanged;
                }
                _ergebnisSelectionViewModel = value;
                // Only the concrete ErgebnisSelectionViewModel is given the drawing; other
                // IErgebnisSelectionViewModel implementations are stored as given.
                if (_ergebnisSelectionViewModel is ErgebnisSelectionViewModel ergebnisSelectionViewModel)
                {
                    ergebnisSelectionViewModel.Document = Document;
                }
                if (_ergebnisSelectionViewModel != null)
                {
                    _ergebnisSelectionViewModel.PropertyChanged += OnChildPropertyChanged;
                }
                OnPropertyChanged();
            }
        }

        public IErgebnisSelectionViewModel GetSafeErgebnisSelectionViewModel()
        {
            if (ErgebnisSelectionViewModel == null && ErgebnisSelectionViewModelFactory != null)
            {
                ErgebnisSelectionViewModel = ErgebnisSelectionViewModelFactory();
            }
            return ErgebnisSelectionViewModel;
        }

        /// <summary>
        /// Gives the section selection the sections of the trade's network. With forceErfassen the drawing is
        /// captured anew; with nurErfassenWennSinnvoll the sections captured last are taken when there are any.
        /// A call while one runs throws SecondInvocationException.
        /// </summary>
        public async Task<IEnumerable<Teilstrecke>> AktualisiereTeilstreckenSelectionViewModelAsync(bool nurErfassenWennSinnvoll, bool forceErfassen)
        {
            // Checked and set before the first await, so a second call made while the first is
            // awaiting finds the flag and throws instead of starting a second fetch.
            if (_isErfassungRunning)
            {
                throw new SecondInvocationException();
            }
            _isErfassungRunning = true;
            try
            {
                // A forced capture only requests a new capture from the controller; the sections
                // are still fetched below.
                if (forceErfassen)
                {
                    _berechnungsController.AnfordernZeichnungsErfassung();
                }
                // Example: with nurErfassenWennSinnvoll true and forceErfassen false, the last
                // captured sections are taken; if the controller returns null, or the flags
                // differ, the sections are awaited from GetTeilstreckenAsync.
                var teilstrecken = nurErfassenWennSinnvoll && !forceErfassen ? _berechnungsController.GetZuletztErfassteTeilstrecken() : null;
                if (teilstrecken == null)
                {
                    teilstrecken = await _berechnungsController.GetTeilstreckenAsync();
                }
                // Creates the section selection through its factory if none exists, then hands it
                // the same sections that are returned.
                GetSafeTeilstreckenSelectionViewModel().Teilstrecken = teilstrecken;
                return teilstrecken;
            }
            finally
            {
                // Also cleared when fetching throws, so the exception reaches the caller and the
                // next refresh can run.
                _isErfassungRunning = false;
            }
        }

        /// <summary>
        /// Gives the result selection the design result of the trade. With nurAuslegenWennSinnvoll the last result
        /// is taken while it is still current; forceAuslegung captures the drawing anew first. A call while one runs
        /// throws SecondInvocationException.
        /// </summary>
        public async Task<IAuslegungsErgebnis> AktualisiereAuslegungsErgebnisViewModelAsync(bool nurAuslegenWennSinnvoll, bool forceAuslegung)
        {
            if (_isAuslegungRunning)
            {
                throw new SecondInvocationException();
            }
            _isAuslegungRunning = true;
            try
            {
                if (forceAuslegung)
                {
                    _berechnungsController.AnfordernZeichnungsErfassung();
                }
                // The last result is reused only when the caller allows it, no design is forced
                // and the status is AuslegungsStatus.Berechnet; a null from
                // TryGetZuletztBerechnetesAuslegungsErgebnis still leads to a new design.
                var auslegungsErgebnis = nurAuslegenWennSinnvoll && !forceAuslegung && _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet
                    ? _berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis()
                    : null;
                if (auslegungsErgebnis == null)
                {
                    auslegungsErgebnis = await _berechnungsController.GetAuslegungsErgebnisAsync();
                }
                // Creates the result selection through its factory if none exists; a newly set
                // concrete ErgebnisSelectionViewModel has already received the drawing in the
                // setter.
                GetSafeErgebnisSelectionViewModel().AuslegungsErgebnis = auslegungsErgebnis;
                return auslegungsErgebnis;
            }
            finally
            {
                _isAuslegungRunning = false;
            }
        }

        public void ClearSelection()
        {
            // Only the section and result selections are cleared; the CAD selection is left as it
            // is, and children not yet created are skipped rather than created.
            TeilstreckenSelectionViewModel?.ClearSelection();
            ErgebnisSelectionViewModel?.ClearSelection();
        }

        public void OnActivateGewerkViewModel()
        {
            // Reading CadSelectionViewModel here may create it through its factory, while the
            // section and result selections are notified only if they already exist.
            CadSelectionViewModel?.OnActivateGewerkViewModel();
            TeilstreckenSelectionViewModel?.OnActivateGewerkViewModel();
            ErgebnisSelectionViewModel?.OnActivateGewerkViewModel();
        }

        public void OnDeactivateGewerkViewModel()
        {
            CadSelectionViewModel?.OnDeactivateGewerkViewModel();
            TeilstreckenSelectionViewModel?.OnDeactivateGewerkViewModel();
            ErgebnisSelectionViewModel?.OnDeactivateGewerkViewModel();
        }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raised with this object as sender and the child's property name unchanged, so the
            // event alone does not tell which child changed.
            PropertyChanged?.Invoke(this, e);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
