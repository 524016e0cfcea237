/*
 * Editor view model for the materials extract options. It exposes the medium flag and casts the
 * base model to the typed options. Whenever Model is replaced, it moves its PropertyChanged
 * subscription from the old options' report model to the new one. As a result, any property change
 * on the current report model raises FireReportSettingsChanged.
 */
using System.ComponentModel;

using Talrovel.Common.Printing.ListAndLabel.ViewModels;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.WPF;

namespace Talrovel.Core.Partslist.Report.ReportModels
{
    public class PartsListReportOptionsEditorViewModel
        : ReportOptionenEditorViewModel<PartsListReportOptions>
    {
        public PartsListReportOptionsEditorViewModel(
            PresetPickerViewModel<PartsListReportOptions> presetPickerViewModel,
            IUserDataRepository userDataRepository,
            IPresetsRepository<PartsListReportOptions> partsListReportOptionsRepository)
            : base(partsListReportOptionsRepository, presetPickerViewModel, userDataRepository)
        {
        }

        public bool BerücksichtigeMedium
        {
            get => Optionen!.BerücksichtigeMedium;
            set
            {
                if (Optionen!.BerücksichtigeMedium != value)
                {
                    Optionen.BerücksichtigeMedium = value;
                    // A null property name signals that all properties changed, so every binding
                    // refreshes.
                    OnPropertyChanged(null);
                }
            }
        }

        /// <summary>
        /// Explicit cast of the base model. A null model gives null, and any other type throws
        /// InvalidCastException.
        /// </summary>
        public new PartsListReportOptions? Optionen => (PartsListReportOptions?)Model;

        public PartsListReportModel? ReportModel => Optionen?.ReportModel;

        public override object Model
        {
            get => base.Model;
            set
            {
                // Unsubscribes before the base setter runs, so the previous report model stops
                // triggering settings changes for this editor.
                if (Model is PartsListReportOptions oldModel && oldModel.ReportModel != null)
                {
                    // Detach from old report model
                    oldModel.ReportModel.PropertyChanged -= ViewModel_PropertyChanged;
                }

                base.Model = value;

                if (Model is PartsListReportOptions newModel && newModel.ReportModel != null)
                {
                    // Attach to new report model
                    newModel.ReportModel.PropertyChanged += ViewModel_PropertyChanged;
                }
            }
        }

        private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            FireReportSettingsChanged();
        }
    }
}
