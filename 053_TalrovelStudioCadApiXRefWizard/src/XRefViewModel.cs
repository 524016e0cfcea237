/*
 * Drives the import wizard's views and shares its drawing list with XRefModel. The binding and
 * arrange choices are written straight into the model, so the model reads what the user picked
 * without a copy step. Each drawing gets a floor label by its list position:
 * SetPositionsToSelectedDrawingFileNamesToImport rebuilds the floors from the drawing count and
 * the lowest-floor offset, then hands the labels out in order. After each reorder or offset
 * change, CalculateButtonTextsOnlyWhenSelcetionIsValid refreshes the move buttons' enabled state
 * and captions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Studio.CadApi.XRefWizard.Calculator;
using Talrovel.Studio.CadApi.XRefWizard.Enums;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    internal class XRefViewModel : INotifyPropertyChanged
    {
        #region Private Fields

        private readonly ITalrovelFileDialog _openFilesDialog;

        /// <summary>
        /// Null until RecalculateAvailableFloors first runs. LowestFloorText and the button-text
        /// calculation both dereference it, so floors must be calculated before either is used.
        /// </summary>
        private AvailableFloorsCalculator _availableFloorsCalculator;
        private DrawingItem _selectedDrawingItem;
        private bool _isListViewFocused;
        private bool _isLowerButtonEnabled;
        private bool _isUpperButtonEnabled;
        /// <summary>
        /// Offset of the lowest floor, changed by one per plus or minus click; this class applies
        /// no bound, so it can go negative.
        /// </summary>
        private int _minimalFloorPosition;
        private string _lowerButtonText;
        private string _upperButtonText;

        #endregion

        #region Public Properties

        public XRefModel XrefModel { get; private set; }

        public ICommand AddDrawingCommand { get; set; }

        public ArrangeTypes ArrangeType
        {
            get
            {
                return XrefModel.ArrangeType;
            }

            set
            {
                XrefModel.ArrangeType = value;
                NotifyPropertyChanged("ArrangeType");
            }
        }

        public ObservableCollection<FloorItem> AvailableFloors { get; set; }

        public BindingTypes BindingType
        {
            get
            {
                return XrefModel.BindingType;
            }

            set
            {
                XrefModel.BindingType = value;
                NotifyPropertyChanged("BindingType");
            }
        }

        public ICommand ClickButtonLowerCommand { get; set; }

        public ICommand ClickButtonMinusLowestFloorCommand { get; set; }

        public ICommand ClickButtonPlusLowestFloorCommand { get; set; }

        public ICommand ClickButtonUpperCommand { get; set; }

        public ICommand DeleteDrawingCommand { get; set; }

        public ICommand ExecuteBindingCommand { get; set; }

        public bool IsListViewFocused
        {
            get
            {
                return _isListViewFocused;
            }

            set
            {
                _isListViewFocused = value;
                NotifyPropertyChanged("IsListViewFocused");
            }
        }

        public bool IsLowerButtonEnabled
        {
            get
            {
                return _isLowerButtonEnabled;
            }

            set
            {
                _isLowerButtonEnabled = value;
                NotifyPropertyChanged("IsLowerButtonEnabled");
            }
        }

        public bool IsUpperButtonEnabled
        {
            get
            {
                return _isUpperButtonEnabled;
            }

            set
            {
                _isUpperButtonEnabled = value;
                NotifyPropertyChanged("IsUpperButtonEnabled");
            }
        }

        public string LowerButtonText
        {
            get
            {
                return _lowerButtonText;
            }

            set
            {
                _lowerButtonText = value;
                NotifyPropertyChanged("LowerButtonText");
            }
        }

        /// <summary>
        /// Computed on each read and not raised by the offset field, so the plus and minus handlers
        /// raise its change notification themselves.
        /// </summary>
        public string LowestFloorText => string.Format(
       "Unterstes Geschoss: {0}",
       _availableFloorsCalculator.GetFloorNameFromFloorPosition(_minimalFloorPosition));

        /// <summary>
        /// Forwards to the model's collection. The setter raises no notification and is used here
        /// only by the constructor, before any view binds.
        /// </summary>
        public ObservableCollection<DrawingItem> SelectedDrawingFileNamesToImport
        {
            get
            {
                return XrefModel.SelectedDrawingFileNamesToImport;
            }

            set
            {
                XrefModel.SelectedDrawingFileNamesToImport = value;
            }
        }

        public DrawingItem SelectedDrawingItem
        {
            get
            {
                return _selectedDrawingItem;
            }

            // Each selection change recomputes the move-button state; a null selection leaves the
            // previous flags and captions in place.
            set
            {
                _selectedDrawingItem = value;
                NotifyPropertyChanged("SelectedDrawingItem");
                CalculateButtonTextsOnlyWhenSelcetionIsValid();
            }
        }

        public string UpperButtonText
        {
            get
            {
                return _upperButtonText;
            }

            set
            {
                _upperButtonText = value;
                NotifyPropertyChanged("UpperButtonText");
            }
        }

        /// <summary>
        /// Turns the selected drawing's floor label back into a position and enables a direction
        /// only if a floor exists there. With FloorCount 3 and offset -1, positions run from -1 to
        /// 1. At 1, 1 - (-1) = 2 is not below 2, so up is disabled; at -1, -1 is not above -1, so
        /// down is disabled. Captions are written either way.
        /// </summary>
        public void CalculateButtonTextsOnlyWhenSelcetionIsValid()
        {
            if (SelectedDrawingItem != null)
            {
                var maximumFloorPosition = _availableFloorsCalculator.FloorCount - 1;
                var currentFloorLabel = SelectedDrawingItem.FloorLabel;
                var currentFloorPosition = _availableFloorsCalculator.GetFloorPositionFromFloorName(currentFloorLabel, _minimalFloorPosition);
                var currentFloorPositionPlusOne = currentFloorPosition + 1;
                var nameOfFloorPlusOne = _availableFloorsCalculator.GetFloorNameFromFloorPosition(currentFloorPositionPlusOne);
                IsUpperButtonEnabled = (currentFloorPosition - _minimalFloorPosition) < maximumFloorPosition;
                var currentFloorPositionMinusOne = currentFloorPosition - 1;
                var nameOfFloorMinusOne = _availableFloorsCalculator.GetFloorNameFromFloorPosition(currentFloorPositionMinusOne);
                IsLowerButtonEnabled = currentFloorPosition > _minimalFloorPosition;
                UpperButtonText = $"Verschiebe ausgewählte Zeichnung von {currentFloorLabel} nach {nameOfFloorPlusOne}";
                LowerButtonText = $"Verschiebe ausgewählte Zeichnung von {currentFloorLabel} nach {nameOfFloorMinusOne}";
            }
        }

        /// <summary>
        /// Replaces every FloorItem with new instances whose labels come from a calculator built
        /// with the drawing count and the given lowest floor. Drawings keep their old FloorItem
        /// until floors are reassigned.
        /// </summary>
        public void RecalculateAvailableFloors(int lowestFloorNumber = 0)
        {
            AvailableFloors.Clear();

            _availableFloorsCalculator = new AvailableFloorsCalculator(
                SelectedDrawingFileNamesToImport.Count);
            var availableFloorsAsStrings =
                _availableFloorsCalculator.GetAvailableFloors(lowestFloorNumber);
            foreach (var floorAsString in availableFloorsAsStrings)
            {
                var floor = new FloorItem { FloorLabel = floorAsString };
                AvailableFloors.Add(floor);
            }
        }

        /// <summary>
        /// Rebuilds the floors with the current offset, then assigns them by list position: the
        /// first drawing gets the first label returned, the second the next, and so on.
        /// </summary>
        public void SetPositionsToSelectedDrawingFileNamesToImport()
        {
            RecalculateAvailableFloors(_minimalFloorPosition);
            var enumerator = AvailableFloors.GetEnumerator();
            // A fresh enumerator starts before the first element, so it is moved onto the first
            // floor before the loop.
            enumerator.MoveNext();
            foreach (var drawingFileName in SelectedDrawingFileNamesToImport)
            {
                drawingFileName.Floor = enumerator.Current;
                enumerator.MoveNext();
            }
        }

        /// <summary>
        /// Assigns a new empty list into the model, replacing any it held. It sets the defaults
        /// through the forwarding properties, so the model starts with XRef binding and horizontal
        /// arrangement.
        /// </summary>
        public XRefViewModel(XRefModel xRefModel, ITalrovelFileDialog openFilesDialog)
        {
            _openFilesDialog = openFilesDialog;
            XrefModel = xRefModel;
            SelectedDrawingFileNamesToImport = new ObservableCollection<DrawingItem>();
            AvailableFloors = new ObservableCollection<FloorItem>();

            DeleteDrawingCommand = new DelegateCommand<object>(DeleteDrawing);
            AddDrawingCommand = new DelegateCommand(AddDrawing);
            ClickButtonUpperCommand = new DelegateCommand(ClickButtonUpper);
            ClickButtonLowerCommand = new DelegateCommand(ClickButtonLower);
            ClickButtonMinusLowestFloorCommand = new DelegateCommand(ClickButtonMinus);
            ClickButtonPlusLowestFloorCommand = new DelegateCommand(ClickButtonPlus);
            // The command parameter must be a boxed BindingTypes value; anything else fails the
            // cast.
            ExecuteBindingCommand = new DelegateCommand<object>(bindingType => BindingType = (BindingTypes)bindingType);

            _minimalFloorPosition = 0;
            BindingType = BindingTypes.BindAsXref;
            ArrangeType = ArrangeTypes.ArrangeHorizontal;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Adds the picked DWG files to the end of the list and skips any path already present by
        /// exact string match. New items have no floor yet, so their FloorLabel throws until floors
        /// are assigned.
        /// </summary>
        private void AddDrawing()
        {
            _openFilesDialog.Filter = "DWG Dateien (*.dwg)|*.dwg";
            var dialogResult = _openFilesDialog.ShowOpenFilesDialog();
            if (dialogResult == false)
            {
                return;
            }

            foreach (var filename in _openFilesDialog.FileNames)
            {
                var existingDrawingItem = TryGetDrawingItemFromFileName(filename);
                if (existingDrawingItem != null)
                {
                    continue;
                }

                var drawingItem = new DrawingItem
                {
                    FileName = filename,
                    Name = Path.GetFileNameWithoutExtension(filename)
                };

                SelectedDrawingFileNamesToImport.Add(drawingItem);
            }
        }

        /// <summary>
        /// Moves the selection one place toward the end of the list and leaves it in place when it
        /// is already last. With [A, B, C, D], B at index 1 is removed and reinserted at 2, giving
        /// [A, C, B, D]; C at 2 goes to 3 after clamping to the last index, giving [A, B, D, C].
        /// The selected item must be in the list.
        /// </summary>
        private void ClickButtonLower()
        {
            var maximunIndex = SelectedDrawingFileNamesToImport.Count;
            var currentIndex = SelectedDrawingFileNamesToImport.IndexOf(SelectedDrawingItem);
            var selectedDrawingItem = SelectedDrawingItem;
            SelectedDrawingFileNamesToImport.RemoveAt(currentIndex);
            currentIndex = currentIndex + 1;
            var maximumArrayIndex = maximunIndex - 1;
            if (currentIndex >= maximumArrayIndex)
            {
                currentIndex = maximumArrayIndex;
            }

            SelectedDrawingFileNamesToImport.Insert(currentIndex, selectedDrawingItem);
            // The selection is restored before floors are reassigned, so the setter computes
            // captions with the old floors; the final call below refreshes them.
            SelectedDrawingItem = selectedDrawingItem;
            SetPositionsToSelectedDrawingFileNamesToImport();
            IsListViewFocused = true;
            CalculateButtonTextsOnlyWhenSelcetionIsValid();
        }

        /// <summary>
        /// Lowers the offset by one and reassigns every drawing's floor; LowestFloorText is raised
        /// by hand because it is computed.
        /// </summary>
        private void ClickButtonMinus()
        {
            _minimalFloorPosition--;
            SetPositionsToSelectedDrawingFileNamesToImport();
            NotifyPropertyChanged("LowestFloorText");
            CalculateButtonTextsOnlyWhenSelcetionIsValid();
        }

        private void ClickButtonPlus()
        {
            _minimalFloorPosition++;
            SetPositionsToSelectedDrawingFileNamesToImport();
            NotifyPropertyChanged("LowestFloorText");
            CalculateButtonTextsOnlyWhenSelcetionIsValid();
        }

        /// <summary>
        /// Moves the selection one place toward the start of the list; at index 0 it is reinserted
        /// at 0 and stays first. The selected item must be in the list.
        /// </summary>
        private void ClickButtonUpper()
        {
            var currentIndex = SelectedDrawingFileNamesToImport.IndexOf(SelectedDrawingItem);
            var selectedDrawingItem = SelectedDrawingItem;
            SelectedDrawingFileNamesToImport.RemoveAt(currentIndex);
            currentIndex = currentIndex - 1;
            if (currentIndex < 0)
            {
                currentIndex = 0;
            }

            SelectedDrawingFileNamesToImport.Insert(currentIndex, selectedDrawingItem);
            SetPositionsToSelectedDrawingFileNamesToImport();
            // Here floors are reassigned first, so the setter already computes captions from the
            // new floors, and the final call repeats that work.
            SelectedDrawingItem = selectedDrawingItem;
            IsListViewFocused = true;
            CalculateButtonTextsOnlyWhenSelcetionIsValid();
        }

        /// <summary>
        /// A parameter that is not a DrawingItem becomes null and removes nothing. Floors are not
        /// recalculated here, so the remaining drawings keep their labels until the next
        /// reassignment.
        /// </summary>
        private void DeleteDrawing(object instance)
        {
            var drawingItemToDelete = instance as DrawingItem;
            SelectedDrawingFileNamesToImport.Remove(drawingItemToDelete);
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the first item whose FileName equals the given path exactly, or null when none
        /// does.
        /// </summary>
        private DrawingItem TryGetDrawingItemFromFileName(string fileName)
        {
            return SelectedDrawingFileNamesToImport.FirstOrDefault(drawingItem => drawingItem.FileName == fileName);
        }

        #endregion
    }
}
