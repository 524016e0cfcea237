/*
 * Lists label template files (.beschriftungsvorlage) for a dialog page. Assigning
 * Vorlagenverzeichnis scans that folder, creating it when missing, and appends one
 * BeschriftungsVorlage per matching file to AvailableVorlagen, which the constructor must have
 * created first. RestoreInstalledVorlagen deletes every listed template, then copies the installed
 * ones from ProgramData's Configuration folder into the project config directory and lists the
 * copies.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.ViewModels;

namespace Talrovel.Beschriftung.UI.ViewModels
{
    public class VorlagenPageViewModel : TalrovelDialogViewModel
    {
        private string _vorlagenverzeichnis;
        public string Vorlagenverzeichnis
        {
            get { return _vorlagenverzeichnis; }
            set { _vorlagenverzeichnis = value; SetAvailableVorlagen(); }
        }

        public string Header { get; set; }

        public ObservableCollection<BeschriftungsVorlage> AvailableVorlagen { get; set; }

        private void SetAvailableVorlagen()
        {
            if (!Directory.Exists(Vorlagenverzeichnis))
                Directory.CreateDirectory(Vorlagenverzeichnis);

            // The suffix check is case-sensitive, so a file ending in ".BESCHRIFTUNGSVORLAGE" is
            // skipped.
            var vorlagenFiles = Directory.GetFiles(Vorlagenverzeichnis).Where(file => file.EndsWith(".beschriftungsvorlage"));
            foreach (var beschriftungsVorlage in vorlagenFiles.Select(file => new BeschriftungsVorlage(file)))
            {
                AvailableVorlagen.Add(beschriftungsVorlage);
            }
        }

        public BeschriftungsVorlage SelectedVorlage { get; set; }
        private readonly IApplicationFolders _applicationFolders;

        private Visibility _isVisible;

        public VorlagenPageViewModel(IApplicationFolders applicationFolders)
        {
            _applicationFolders = applicationFolders;
            AvailableVorlagen = new ObservableCollection<BeschriftungsVorlage>();
        }

        public void RestoreInstalledVorlagen()
        {
            // ToList takes a snapshot because removing from AvailableVorlagen while enumerating it
            // directly would throw.
            foreach(var beschriftungsVorlage in AvailableVorlagen.ToList())
            {
                AvailableVorlagen.Remove(beschriftungsVorlage);
                beschriftungsVorlage.Delete();
            }

            var installedVorlagen = Path.Combine(_applicationFolders.ProgramData, "Configuration");
            foreach (var vorlagenFile in Directory.GetFiles(installedVorlagen, "*.beschriftungsvorlage"))
            {
                // Keeps only the text after the last backslash, e.g.
                // "C:\Cfg\a.beschriftungsvorlage" gives "a.beschriftungsvorlage".
                var destination = Path.Combine(_applicationFolders.ProjectConfigDirectory, vorlagenFile.Substring(vorlagenFile.LastIndexOf('\\') + 1));
                // Copy without overwrite throws if a file of that name already exists in the
                // destination.
                File.Copy(vorlagenFile, destination);
                AvailableVorlagen.Add(new BeschriftungsVorlage(destination));
            }
        }

        public Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                OnPropertyChanged(nameof(IsVisible));
            }
        }

    }
}
