/*
 * Backs a spin control that steps through Teilstrecken by number. The current number is read live
 * from whichever selection view model matches the active perspective, either Teilstrecken
 * selection or Ergebnis selection. Setting the number builds the list of available Teilstrecken,
 * refreshes the bounds and picks a target. That target is then handed to a newly created display
 * service. Incoming selection events and property changes only re-raise PropertyChanged for
 * TeilstreckenNummer, so the bound control reads the getter again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.ViewModels.Controls
{
    public class TeilstreckenSpinViewModel : ViewModelBase, ITeilstreckenSpinViewModel
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly IFactory<IBauteilAnzeigeService> _bauteilAnzeigeServiceFactory;
        private readonly IPerspectiveController _perspectiveController;
        /// <summary>
        /// True only while the setter is running SelectTeilstrecke; any set that arrives during
        /// that time is ignored.
        /// </summary>
        private bool _recursiveCall;
        /// <summary>
        /// The bounds are refreshed only inside SelectTeilstrecke and not by the change handlers.
        /// They therefore stay null until the first non-null number is set.
        /// </summary>
        private int? _maxTeilstreckenNummer;
        private int? _minTeilstreckenNummer;

        public int? TeilstreckenNummer
        {
            // Null when neither selection perspective is active or nothing is selected.
            get => TryGetSelectedTeilstrecke()?.Merkmale.TeilstreckenNummer;
            set
            {
                // Null is ignored. The finally block resets the guard even if selection or display
                // throws.
                if (value.HasValue && !_recursiveCall)
                {
                    try
                    {
                        _recursiveCall = true;
                        SelectTeilstrecke(value.Value);
                    }
                    finally
                    {
                        _recursiveCall = false;
                    }
                }
            }
        }

        private Teilstrecke TryGetSelectedTeilstrecke()
        {
            // The Teilstrecken perspective is checked first. In it, the first of possibly several
            // selected Teilstrecken supplies the number.
            if (_perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective())
            {
                return _aktivesSelectionViewModel.TeilstreckenSelectionViewModel?.SelectedTeilstrecken.FirstOrDefault();
            }
            if (_aktivesSelectionViewModel.ErgebnisSelectionViewModel != null &&
                       _perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective())
            {
                return _aktivesSelectionViewModel.ErgebnisSelectionViewModel.SelectedTeilstreckeViewModel?.Teilstrecke;
            }
            return null;
        }

        public int? MaxTeilstreckenNummer
        {
            get => _maxTeilstreckenNummer;
            set
            {
                if (_maxTeilstreckenNummer != value)
                {
                    _maxTeilstreckenNummer = value;
                    OnPropertyChanged(nameof(MaxTeilstreckenNummer));
                }
            }
        }

        public int? MinTeilstreckenNummer
        {
            get => _minTeilstreckenNummer;
            set
            {
                if (_minTeilstreckenNummer != value)
                {
                    _minTeilstreckenNummer = value;
                    OnPropertyChanged(nameof(MinTeilstreckenNummer));
                }
            }
        }

        private void SelectTeilstrecke(int neueTeilstreckenNummer)
        {
            var alteTeilstreckenNummer = TryGetSelectedTeilstrecke()?.Merkmale.TeilstreckenNummer;
            // Asking for the number already selected does nothing, not even a PropertyChanged.
            if (neueTeilstreckenNummer != alteTeilstreckenNummer)
            {
                // Materialized once because it is enumerated several times below.
                var teilstrecken = BerechneVerfügbareTeilstrecken().ToArray();
                UpdateMinMaxTeilstrecke(teilstrecken);
                var findNew = teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == neueTeilstreckenNummer);
                // Without an exact match and with no current selection, a request above the
                // maximum or below the minimum snaps to that bound. Otherwise the first
                // Teilstrecke in list order numbered above the request is taken. With a current
                // selection the request only gives a direction: the neighbour after (higher) or
                // before (lower) the current one in list order. Example with list 1, 2, 5, 7: with
                // 2 selected, asking for 3 gives 5; with 7 selected, asking for 8 gives null. If
                // the current one is not in the list, SkipWhile consumes everything and the result
                // is null.
                if (null == findNew)
                {
                    findNew = !alteTeilstreckenNummer.HasValue ? (
                        neueTeilstreckenNummer > MaxTeilstreckenNummer ?
                            teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == MaxTeilstreckenNummer)
                            : neueTeilstreckenNummer < MinTeilstreckenNummer ?
                                teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == MinTeilstreckenNummer)
                                : teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer > neueTeilstreckenNummer)
                        )
                        : (neueTeilstreckenNummer > alteTeilstreckenNummer ? 
                            teilstrecken.SkipWhile(ts => ts.Merkmale.TeilstreckenNummer != alteTeilstreckenNummer).Skip(1).FirstOrDefault() :
                            teilstrecken.Reverse().SkipWhile(ts => ts.Merkmale.TeilstreckenNummer != alteTeilstreckenNummer).Skip(1).FirstOrDefault()
                            );
                }

                // Nothing is shown when no target was found or the target carries the current
                // number.
                if (null != findNew && findNew.Merkmale.TeilstreckenNummer != alteTeilstreckenNummer)
                {
                    _bauteilAnzeigeServiceFactory.Create().Show(new[] {findNew}, true, true);
                }
                // Raised even when nothing was shown, so the control discards an unmatched entry
                // and reads the current number back from the getter.
                OnPropertyChanged(nameof(TeilstreckenNummer));
            }
        }

        private void OnSelectedErgebnisTeilstreckenChangedEvent(SelectedErgebnisTeilstreckenChangedEvent obj)
        {
            OnPropertyChanged(nameof(TeilstreckenNummer));
        }

        private void OnChangeOfTeilstreckenErfassungsViewModel(object sender, PropertyChangedEventArgs args)
        {
            // The handler receives every property change; only a change named SelectedTeilstrecken
            // is forwarded.
            if (args.PropertyName == nameof(TeilstreckenSelectionViewModel.SelectedTeilstrecken))
                OnPropertyChanged(nameof(TeilstreckenNummer));
        }

        private IEnumerable<Teilstrecke> BerechneVerfügbareTeilstrecken()
        {
            IEnumerable<Teilstrecke> teilstrecken = null;
            if (_perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective())
            {
                teilstrecken = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel?.Teilstrecken;
            }
            else if (_aktivesSelectionViewModel.ErgebnisSelectionViewModel != null &&
                     _perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective())
            {
                // In the Ergebnis perspective the list is every Teilstrecke of every Fließweg.
                // Distinct drops Teilstrecken shared by several Fließwege and keeps first-seen
                // order.
                teilstrecken = _aktivesSelectionViewModel.ErgebnisSelectionViewModel.FließwegeViewModels
                    .SelectMany(fw => fw.Teilstrecken)
                    .Distinct();
            }
            // Never null, so callers can enumerate without checks.
            return teilstrecken ?? Enumerable.Empty<Teilstrecke>();
        }

        private void UpdateMinMaxTeilstrecke(IEnumerable<Teilstrecke> teilstrecken)
        {
            // The caller already passes an array, so the cast avoids a second copy.
            var tsA = teilstrecken as Teilstrecke[] ?? teilstrecken.ToArray();
            if (tsA.Any())
            {
                MinTeilstreckenNummer = tsA.Min(ts => ts.Merkmale.TeilstreckenNummer);
                MaxTeilstreckenNummer = tsA.Max(ts => ts.Merkmale.TeilstreckenNummer);
            }
            else
            {
                // An empty list sets both bounds to 0 rather than null.
                MinTeilstreckenNummer = 0;
                MaxTeilstreckenNummer = 0;
            }
        }

        public TeilstreckenSpinViewModel(IActiveDocumentEventAggregator activeDocumentEventAggregator, IAktivesSelectionViewModel aktivesSelectionViewModel,
            IFactory<IBauteilAnzeigeService> bauteilAnzeigeServiceFactory, IPerspectiveController perspectiveController)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _bauteilAnzeigeServiceFactory = bauteilAnzeigeServiceFactory;
            _perspectiveController = perspectiveController;

            activeDocumentEventAggregator.SubscribeForActiveDocument<SelectedErgebnisTeilstreckenChangedEvent>(OnSelectedErgebnisTeilstreckenChangedEvent);
            // PropertyChangedEventManager is WPF's weak event manager, so this subscription does
            // not keep the view model alive. The string.Empty argument subscribes to all property
            // names.
            PropertyChangedEventManager.AddHandler(aktivesSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel, string.Empty);
        }
    }
}
