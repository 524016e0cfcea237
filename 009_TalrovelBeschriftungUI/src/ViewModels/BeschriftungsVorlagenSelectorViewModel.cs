/*
 * Supplies the active project's BeschriftungsVorlage entries and the one chosen as default, loaded
 * lazily from the project's configuration files. The first read of AvailableVorlagen or
 * SelectedVorlage triggers loading. A project with no such files gets them copied in, from the
 * user configuration folder or, when that copy reports false, from the install folder. Switching
 * the active project or calling ResetVorlagen swaps in a new lazy list, so the next read reloads.
 * The selected entry's file name is kept as DefaultBeschriftungsStyle in the project's
 * BeschriftungsConfiguration, which also decides the initial selection.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Talrovel.Beschriftung.Models;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Common.UiServices.ViewModels;
using Talrovel.Common.ViewModels;
using Talrovel.Studio;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Services;

namespace Talrovel.Beschriftung.UI.ViewModels
{
    public class BeschriftungsVorlagenSelectorViewModel : TalrovelDialogViewModel, IBeschriftungsVorlagenSelectorViewModel
    {
        private readonly Func<IDialogViewer<BeschriftungsVorlagenManagerViewModel>> _beschriftungsVorlagenManagerDialogViewerFactory;

        /// <summary>
        /// Replaced rather than refilled on project change or reset, so a caller holding the old
        /// collection keeps the old entries.
        /// </summary>
        private Lazy<ObservableCollection<BeschriftungsVorlage>> _availableVorlagen;
        /// <summary>
        /// Null until the first load; afterwards the project's repository object, or a new instance
        /// not taken from a repository when no project is open.
        /// </summary>
        private BeschriftungsConfiguration _configuration;
        private BeschriftungsVorlage _selectedVorlage;

        public ICommand ManageBeschriftungsVorlagenCommand { get; set; }

        public BeschriftungsVorlagenSelectorViewModel(Func<IDialogViewer<BeschriftungsVorlagenManagerViewModel>> beschriftungsVorlagenManagerDialogViewerFactory)
        {
            _beschriftungsVorlagenManagerDialogViewerFactory = beschriftungsVorlagenManagerDialogViewerFactory;
            InitialisiereProjectBeschriftungsvorlagen();
            ManageBeschriftungsVorlagenCommand = new DelegateCommand(ManageBeschriftungsVorlagen);
            // A project switch only marks the list for reload; the files are read on the next
            // access.
            StudioEngine.Projects.ActiveProjectChanged += Projects_ActiveProjectChanged;
        }

        public ObservableCollection<BeschriftungsVorlage> AvailableVorlagen
        {
            get { return _availableVorlagen.Value; }
        }

        public BeschriftungsVorlage SelectedVorlage
        {
            // Reading AvailableVorlagen forces the lazy load; with an empty list this returns null
            // even if the field still holds an entry.
            get { return AvailableVorlagen.Any() ? _selectedVorlage : null; }
            set
            {
                // Reference comparison, so an equal but distinct instance still counts as a
                // change.
                if (ReferenceEquals(_selectedVorlage, value)) return;

                _selectedVorlage = value;

                // Only the file name without folder is stored, e.g. X\b.beschriftungsvorlage
                // stores b.beschriftungsvorlage; assigning null leaves the stored default
                // unchanged.
                if (_selectedVorlage != null && _configuration != null)
                {
                    _configuration.DefaultBeschriftungsStyle = Path.GetFileName(_selectedVorlage.FileName);
                }
                OnPropertyChanged("SelectedVorlage");
            }
        }

        public void ResetVorlagen()
        {
            // If the list was not yet loaded, reading it here loads it just to clear it; the new
            // lazy list created next replaces it.
            AvailableVorlagen.Clear();
            InitialisiereProjectBeschriftungsvorlagen();
        }

        private void InitialisiereProjectBeschriftungsvorlagen()
        {
            _availableVorlagen = new Lazy<ObservableCollection<BeschriftungsVorlage>>(InitializeAvailableBeschriftungsvorlagen);
            // An empty property name tells bindings that all properties changed, so they re-read
            // AvailableVorlagen and trigger the new load.
            OnPropertyChanged(string.Empty);
        }

        private ObservableCollection<BeschriftungsVorlage> InitializeAvailableBeschriftungsvorlagen()
        {
            var availableVorlagen = new ObservableCollection<BeschriftungsVorlage>();
            _configuration = new BeschriftungsConfiguration();
            
            var project = StudioEngine.Projects.ActiveProject;
            if (project != null)
            {
                ReadBeschriftungsVorlagen(project, availableVorlagen);

                // Files are copied only when the project has none, then read again; if the copy
                // brings none, the list stays empty.
                if (!availableVorlagen.Any())
                {
                    CopyBeschriftungsVorlagen(project.ProjectConfiguration);
                    ReadBeschriftungsVorlagen(project, availableVorlagen);
                }

                // The selection is matched by file name against the stored default and written to
                // the field directly, so loading neither writes the default back nor raises a
                // change notification.
                _configuration = project.ObjectRepository.GetObject<BeschriftungsConfiguration>("", true);
                _selectedVorlage = availableVorlagen.FirstOrDefault(v => Path.GetFileName(v.FileName) == _configuration.DefaultBeschriftungsStyle) ;
            }

            // Falls back to the first entry when no stored default matched.
            if (_selectedVorlage == null)
                _selectedVorlage = availableVorlagen.FirstOrDefault();

            return availableVorlagen;
        }

        private static void CopyBeschriftungsVorlagen(ProjectConfiguration configuration)
        {
            // A false result from the user-folder copy makes the install folder the source.
            if (!configuration.CopyFilesFromUserConfigDir(".beschriftungsvorlage"))
            {
                configuration.CopyFilesFromInstallConfigDir(".beschriftungsvorlage");
            }
        }

        private static void ReadBeschriftungsVorlagen(Project project, ObservableCollection<BeschriftungsVorlage> result)
        {
            var projectConfigFiles = project.ProjectConfiguration.GetConfigFiles(".beschriftungsvorlage");
            foreach (var beschriftungsVorlage in projectConfigFiles)
            {
                result.Add(new BeschriftungsVorlage
                {
                    FileName = beschriftungsVorlage,
                });
            }
        }

        private void ManageBeschriftungsVorlagen()
        {
            var viewer = _beschriftungsVorlagenManagerDialogViewerFactory();
            // A new manager dialog is created on each call and shown modally.
            viewer.ShowDialog();
        }

        private void Projects_ActiveProjectChanged(object sender, ProjectEventArgs e)
        {
            InitialisiereProjectBeschriftungsvorlagen();
        }
    }
}
