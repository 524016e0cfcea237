/*
 * Manages the BeschriftungsVorlage files of the current project and of a shared per-user folder,
 * shown as two pages: the project page reads ProjectConfigDirectory and the shared page reads the
 * config subfolder of UserConfigDirectory. Commands copy, delete or edit the entry selected on the
 * active page, copy files between the two folders, or restore the installed set. Every bulk or
 * destructive command first asks for OK/Cancel. Additions and removals on the project side are
 * mirrored into the injected selector's AvailableVorlagen and SelectedVorlage, so that list and
 * the pages stay in step. ActivePage must be set before the selector property is assigned, because
 * its setter writes into the page.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Talrovel.Beschriftung.Models;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Common.UiServices.ViewModels;
using Talrovel.Common.ViewModels;
using Talrovel.Studio;
using Talrovel.Studio.Services;

namespace Talrovel.Beschriftung.UI.ViewModels
{
	public class BeschriftungsVorlagenManagerViewModel : TalrovelDialogViewModel
	{
		/// <summary>
		/// Invoked on every EditVorlage run, so each edit opens a fresh editor dialog.
		/// </summary>
		private readonly Func<IDialogViewer<BeschriftungsVorlagenEditorViewModel>> _beschriftungsVorlagenEditorViewModelFactory;
        private IBeschriftungsVorlagenSelectorViewModel _vorlagenSelectorViewModel;

        /// <summary>
        /// Both pages are created once in the constructor and never replaced; commands that must
        /// hit one specific folder use these fields instead of ActivePage.
        /// </summary>
        private readonly VorlagenPageViewModel _globaleVorlagen;
		private readonly VorlagenPageViewModel _projektVorlagen;

		private readonly IApplicationFolders _applicationFolders;
		private readonly IInputBoxDialog _inputBox;
		private readonly IProjectServices _projectServices;

		public ObservableCollection<VorlagenPageViewModel> VorlagenPages { get; set; }
		public VorlagenPageViewModel ActivePage { get; set; }

        public IBeschriftungsVorlagenSelectorViewModel VorlagenSelectorViewModel
        {
            get { return _vorlagenSelectorViewModel; }
            set
            {
                _vorlagenSelectorViewModel = value;
                // Copies the selector's current choice into the page; this dereferences
                // ActivePage, which therefore must already be set.
                ActivePage.SelectedVorlage = VorlagenSelectorViewModel.SelectedVorlage;
			}
		}

		public object SelectedItem { get; set; }
		public BeschriftungsVorlage SelectedVorlage { get; set; }
		
		public ICommand CreateNewVorlageFromCopyCommand { get; set; }
		public ICommand DeleteVorlageCommand { get; set; }
		public ICommand EditVorlageCommand { get; set; }
		public ICommand SetAsDefaultVorlageCommand { get; set; }

        public ICommand RestoreInstalledVorlagenCommand { get; set; }
		public ICommand SaveAsStandardVorlagenCommand { get; set; }
		public ICommand RestoreStandardVorlagenCommand { get; set; }

		public BeschriftungsVorlagenManagerViewModel(IApplicationFolders applicationFolders, IInputBoxDialog inputBox, IProjectServices projectServices,
            IBeschriftungsVorlagenSelectorViewModel beschriftungsVorlagenSelectorViewModel, Func<IDialogViewer<BeschriftungsVorlagenEditorViewModel>> beschriftungsVorlagenEditorViewModelFactory)
		{
			_beschriftungsVorlagenEditorViewModelFactory = beschriftungsVorlagenEditorViewModelFactory;
			_projectServices = projectServices;
			_inputBox = inputBox;
			_applicationFolders = applicationFolders;
			VorlagenPages = new ObservableCollection<VorlagenPageViewModel>();
            // The project page is added first, so it becomes ActivePage, and it is the only page
            // visible at start; the shared page starts collapsed.
            _projektVorlagen = new VorlagenPageViewModel(_applicationFolders)
            {
                Header = "Vorlagen im aktuellen Projekt",
				Vorlagenverzeichnis = _applicationFolders.ProjectConfigDirectory,
                IsVisible = Visibility.Visible
			};
            _globaleVorlagen = new VorlagenPageViewModel(_applicationFolders)
            {
                Header = "Projektübergreifende Vorlagen",
                Vorlagenverzeichnis = Path.Combine(_applicationFolders.UserConfigDirectory, "config"),
                IsVisible = Visibility.Collapsed
			};
            VorlagenPages.Add(_projektVorlagen);
            VorlagenPages.Add(_globaleVorlagen);


			// The three commands that act on one entry are enabled only while the active page has
			// a selection and a non-empty list.
			DeleteVorlageCommand = new DelegateCommand(DeleteVorlage, IsVorlageSelected);
			CreateNewVorlageFromCopyCommand = new DelegateCommand(CreateNewVorlageFromCopy, IsVorlageSelected);
			EditVorlageCommand = new DelegateCommand(EditVorlage, IsVorlageSelected);

			RestoreInstalledVorlagenCommand = new DelegateCommand(RestoreInstalledVorlagen);
			SaveAsStandardVorlagenCommand = new DelegateCommand(SaveAsStandardVorlagen);
			RestoreStandardVorlagenCommand = new DelegateCommand(RestoreStandardVorlagen);
            // ActivePage is set before the selector assignment below, whose setter writes into it.
            ActivePage = VorlagenPages[0];
			// The backing field is still unassigned here, so the page's first entry is taken; the
			// selector assignment below then replaces it with the selector's choice.
			ActivePage.SelectedVorlage = _vorlagenSelectorViewModel != null
                                            ? _vorlagenSelectorViewModel.SelectedVorlage
                                            : ActivePage.AvailableVorlagen.FirstOrDefault();

            VorlagenSelectorViewModel = beschriftungsVorlagenSelectorViewModel;
		}

        private void RestoreStandardVorlagen()
        {
			if (StudioDialogs.ShowMessageBox("Sind Sie sicher, dass Sie diesem Projekt die projektübergreifend gespeicherten Beschriftungsvorlagen hinzufügen möchten?", 
                "Hinweis", StudioMessageBoxButton.OKCancel, StudioMessageBoxImage.Warning, StudioMessageBoxResult.Cancel) ==
				StudioMessageBoxResult.Cancel)
				return;

            var projektFolder = _applicationFolders.ProjectConfigDirectory;

            // All files in the shared folder are taken, not only those with the Vorlage extension.
            var globalFiles = Directory.GetFiles(Path.Combine(_applicationFolders.UserConfigDirectory, "config"));
			foreach (var globalFile in globalFiles)
			{
				// Keeps the text after the last backslash, e.g. X\config\a.beschriftungsvorlage
				// gives a.beschriftungsvorlage; without a backslash LastIndexOf returns -1 and the
				// whole string is kept.
				var filename = globalFile.Substring(globalFile.LastIndexOf('\\')+1);
                var newVorlage = Path.Combine(projektFolder, filename);
                // Files already present in the project are skipped, so project copies are never
                // overwritten; only newly copied files get entries, on the project page and in the
                // selector, whichever page is active.
                if (!File.Exists(newVorlage))
				{
					File.Copy(globalFile, newVorlage,true);

                    var beschriftungsVorlage = new BeschriftungsVorlage(Path.Combine(projektFolder, filename));
                    _projektVorlagen.AvailableVorlagen.Add(beschriftungsVorlage);
                    _vorlagenSelectorViewModel.AvailableVorlagen.Add(beschriftungsVorlage);
				}
			}
        }

		private void SaveAsStandardVorlagen()
		{
			if (StudioDialogs.ShowMessageBox(
						"Sind Sie sicher, dass Sie alle Beschriftungsvorlagen in diesem Projekt zur Verwendung in anderen Projekten speichern möchten?",
						"Hinweis", StudioMessageBoxButton.OKCancel, StudioMessageBoxImage.Warning, StudioMessageBoxResult.Cancel) == StudioMessageBoxResult.Cancel)
				return;

			// Copies from whichever page is active, overwriting shared files that have the same
			// name.
			foreach (var beschriftungsVorlage in ActivePage.AvailableVorlagen)
			{
				var newFileName = Path.Combine(_applicationFolders.UserConfigDirectory, "config", beschriftungsVorlage.FileNameWithoutPath);
				File.Copy(beschriftungsVorlage.FileName, newFileName, true);

                // An entry for the shared file is added only if the shared page does not list that
                // file yet.
                if (!_globaleVorlagen.AvailableVorlagen.Any(v => string.Equals(v.FileName, newFileName, StringComparison.OrdinalIgnoreCase)))
                    _globaleVorlagen.AvailableVorlagen.Add(new BeschriftungsVorlage(newFileName));
			}
		}

		private void CreateNewVorlageFromCopy()
		{
			
            var selectedVorlage = ActivePage.SelectedVorlage;
			// IncrementFileName, given the selected file, this directory and the extension,
			// supplies the name offered as default in the input box.
			var configDir = _projectServices.ActiveProject.ProjectConfiguration.ProjectConfigurationDirectory;

			var newName = _inputBox.GetFileName("Neuer Vorlagenname", null,
				Common.IO.FileIOHelper.IncrementFileName(selectedVorlage.FileName, configDir, ".beschriftungsvorlage"));
			// A null name ends the command without any change.
			if (newName == null)
				return;

			var beschriftungsVorlage = selectedVorlage.CreateCopy(newName);
			// CreateCopy can yield null, in which case nothing is listed or selected.
			if (beschriftungsVorlage == null)
				return;

			// Selecting the copy in the selector also stores its file name as the default style,
			// so the new copy becomes the project default.
			VorlagenSelectorViewModel.AvailableVorlagen.Add(beschriftungsVorlage);
            VorlagenSelectorViewModel.SelectedVorlage = beschriftungsVorlage;

            ActivePage.AvailableVorlagen.Add(beschriftungsVorlage);
			ActivePage.SelectedVorlage = beschriftungsVorlage;
		}
		
		private bool IsVorlageSelected()
		{
			// Serves as the CanExecute check for delete, copy and edit.
			return ActivePage.SelectedVorlage != null && ActivePage.AvailableVorlagen.Any();
		}

		private void DeleteVorlage()
		{
			// At least one entry must remain on the active page; the exception ends the command
			// before any prompt or file change.
			if (ActivePage.AvailableVorlagen.Count <= 1)
			{
				throw new InvalidUserOperationException("Die letzte Beschriftungsvorlage kann nicht gelöscht werden! Es muss mindestens eine Vorlage existieren.");
			}
			if (StudioDialogs.ShowMessageBox("Soll die Beschriftungsvorlage '" + ActivePage.SelectedVorlage.DisplayName + "' wirklich gelöscht werden?",
				"Hinweis",
			StudioMessageBoxButton.OKCancel, StudioMessageBoxImage.Warning, StudioMessageBoxResult.Cancel) ==
			StudioMessageBoxResult.Cancel)
			{
				return;
			}


			// The selector entry is matched by exact, case-sensitive file name and is removed
			// while the page's selection still points at it; if nothing matches, Remove(null)
			// leaves the list unchanged.
			VorlagenSelectorViewModel.AvailableVorlagen.Remove(
				VorlagenSelectorViewModel.AvailableVorlagen.FirstOrDefault(
					v => v.FileName == ActivePage.SelectedVorlage.FileName));



			// Deletes the Vorlage itself before its entry leaves the page list; the page then
			// falls back to its first remaining entry.
			ActivePage.SelectedVorlage.Delete();
			ActivePage.AvailableVorlagen.Remove(ActivePage.SelectedVorlage);
			ActivePage.SelectedVorlage = ActivePage.AvailableVorlagen.FirstOrDefault();

			// The selector instead picks its last remaining entry, which also updates the stored
			// default style.
			VorlagenSelectorViewModel.SelectedVorlage = VorlagenSelectorViewModel.AvailableVorlagen.LastOrDefault();
		}

		private void EditVorlage()
		{
			var dialogViewer = _beschriftungsVorlagenEditorViewModelFactory();
			dialogViewer.ViewModel.BeschriftungsVorlage = ActivePage.SelectedVorlage;
			// ShowDialog blocks until the editor closes; the editor receives the same instance
			// that the page lists.
			dialogViewer.ShowDialog();
		}

		public void RestoreInstalledVorlagen()
		{
            if (StudioDialogs.ShowMessageBox("Sind Sie sicher, dass Sie alle Beschriftungsvorlagen in diesem Projekt löschen und den Auslieferungszustand wiederherstellen möchten?", "Hinweis",
								StudioMessageBoxButton.OKCancel, StudioMessageBoxImage.Warning, StudioMessageBoxResult.Cancel) == StudioMessageBoxResult.Cancel)
				return;

            // Only the project page is restored; the selector then rebuilds its list from the
            // project files, and selecting its first entry rewrites the stored default.
            _projektVorlagen.RestoreInstalledVorlagen();

            VorlagenSelectorViewModel.ResetVorlagen();
			VorlagenSelectorViewModel.SelectedVorlage = VorlagenSelectorViewModel.AvailableVorlagen.FirstOrDefault();
		}
	}
}
