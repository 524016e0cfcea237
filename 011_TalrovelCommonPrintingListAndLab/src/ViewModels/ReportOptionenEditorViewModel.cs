/*
 * Holds the report options as an untyped Model, which starts as the presets repository's default.
 * Assigning Model raises PropertyChanged for all properties first and ReportSettingsChanged
 * second, so listeners that refresh the preview see the new value. Optionen is a typed view of the
 * same object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.Services.Contracts.Persistence;

namespace Talrovel.Common.Printing.ListAndLabel.ViewModels
{
    /// <summary>
    /// Edits the options of a report; the print service shows it beside the preview and refreshes the
    /// preview when ReportSettingsChanged is raised.
    /// </summary>
    public class ReportOptionenEditorViewModel<TOptionen> : INotifyPropertyChanged
        where TOptionen : ReportOptionen
    {
        private object _model;

        public ReportOptionenEditorViewModel(IPresetsRepository<TOptionen> presetsRepository, PresetPickerViewModel<TOptionen> presetPickerViewModel, IUserDataRepository userDataRepository)
        {
            PresetPickerViewModel = presetPickerViewModel;
            // The initial value is set on the field, so no events fire during construction.
            _model = presetsRepository.CreateDefault();
        }

        public PresetPickerViewModel<TOptionen> PresetPickerViewModel { get; }

        /// <summary>The options being edited.</summary>
        public virtual object Model
        {
            get => _model;
            set
            {
                _model = value;
                // A null property name tells bindings that every property changed, which includes
                // Optionen.
                OnPropertyChanged(null);
                FireReportSettingsChanged();
            }
        }

        /// <summary>
        /// Throws an InvalidCastException if Model was set to an object of another type; a null
        /// Model gives null.
        /// </summary>
        public TOptionen Optionen => (TOptionen)Model;

        public event EventHandler ReportSettingsChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void FireReportSettingsChanged() => ReportSettingsChanged?.Invoke(this, EventArgs.Empty);

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
