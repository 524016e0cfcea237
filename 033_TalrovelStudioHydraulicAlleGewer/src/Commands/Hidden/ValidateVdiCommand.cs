/*
 * Lets the user pick a VDI data file, validates it against manufacturer data and reports whether
 * it passed. GetUserInput sets up and shows the open dialog, and ExecuteNonInteractive later reads
 * the chosen path from that same dialog, so it depends on GetUserInput having been confirmed
 * first. Execution builds the validation service from folders under ProgramData and takes the
 * manufacturer id from the file or from the user. It then validates on a worker thread and either
 * confirms success or offers to save the error lines to a log file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.HerstellerLibrary.Model;
using Talrovel.Core.Produktdaten.Repository.Services.Validation;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;
using IApplicationController = Talrovel.Studio.Engine.Services.Application.IApplicationController;
using Talrovel.VDIErweiterungen.Repositories;

namespace Talrovel.Studio.Hydraulic.AlleGewerke.Views.Commands.Hidden
{
    [CommandRegistration("ValidateVdi")]
    public class ValidateVdiCommand : StudioCommand
    {
        private readonly ITalrovelFileDialog _talrovelFileOpenDialog;
        private readonly IManufacturerRepository _manufacturerRepository;
        private readonly ITalrovelFileDialog _talrovelFileSaveDialog;
        private readonly IApplicationController _applicationController;
        private readonly ISelectionDialog _comboBoxSelectionDialog;
        private readonly IApplicationFolders _applicationFolders;
        private readonly IProgressIndicator _progressIndicator;

        public ValidateVdiCommand(
            ITalrovelFileDialog talrovelFileOpenDialog,
            IManufacturerRepository manufacturerRepository,
            ITalrovelFileDialog talrovelFileSaveDialog,
            IApplicationController applicationController,
            ISelectionDialog comboBoxSelectionDialog,
            IApplicationFolders applicationFolders,
            IProgressIndicator progressIndicator)
        {
            _talrovelFileOpenDialog = talrovelFileOpenDialog;
            _manufacturerRepository = manufacturerRepository;
            _talrovelFileSaveDialog = talrovelFileSaveDialog;
            _applicationController = applicationController;
            _comboBoxSelectionDialog = comboBoxSelectionDialog;
            _applicationFolders = applicationFolders;
            _progressIndicator = progressIndicator;
        }

        public override bool GetUserInput()
        {
            _talrovelFileOpenDialog.DefaultExt = ".vdi";
            _talrovelFileOpenDialog.Filter = "VDI-Dateien (*.vdi, *.vcr)|*.vdi;*.vcr|Alle Dateien (*.*)|*.*";

            // ShowOpenFileDialog returns a nullable bool, and only an explicit false cancels here,
            // so a null result still counts as confirmation.
            return _talrovelFileOpenDialog.ShowOpenFileDialog() != false;
        }

        /// <summary>
        /// Being async, this returns to its caller at the first await, and the rest finishes later.
        /// </summary>
        public override async void ExecuteNonInteractive()
        {
            // The using block spans the await below, so the returned block is disposed only after
            // validation and all result dialogs are done, or at the early return.
            using (_applicationController.CreateBackgroundTasksDisabledBlock())
            {
                var manufacturerFolder = Path.Combine(_applicationFolders.ProgramData, @"Manufacturer");
                var erweiterungsRepository = new VdiDatenProviderErweiterungsRepository(manufacturerFolder, true);
                var herstellerRepository = new HerstellerRepository(_applicationFolders.ProgramData);
                var validationService = new VdiValidationService(_progressIndicator,new VdiLibraryProvider(erweiterungsRepository, herstellerRepository));

                // A null id means none could be taken from the file. The user then picks from the
                // repository's manufacturers, and cancelling that choice ends the command without
                // validating.
                string herstellerId = validationService.TryGetHerstellerId(_talrovelFileOpenDialog.FileName, herstellerRepository);

                if (herstellerId == null)
                {
                    var manufacturer = _comboBoxSelectionDialog.SelectSingle(_manufacturerRepository.GetManufacturers(), "Hersteller ist nicht im ProductData gelistet. Bitte auswählen.");
                    if (manufacturer == null)
                        return;
                    herstellerId = manufacturer.Id;
                }

                // Task.Run moves validation off the calling thread. When started on the WPF UI
                // thread, the code after the await resumes there, which the message boxes and
                // dialogs below need.
                var wzErrors = await Task.Run(() => ValidateDatensatz(herstellerId, validationService));

                if (wzErrors.Any())
                {
                    MessageBox.Show(string.Format("Der VDI-Datensatz '{0}' hat den Test nicht bestanden. Nachfolgend können Sie die Liste der Fehlermeldungen speichern und in einem Texteditor öffnen", _talrovelFileOpenDialog.FileName));
                    _talrovelFileSaveDialog.DefaultExt = "log";
                    _talrovelFileSaveDialog.FileName = "Errors.log";

                    // Unlike the open dialog, only an explicit true writes the log, so a null or
                    // false result skips saving.
                    if (_talrovelFileSaveDialog.ShowSaveFileDialog() == true)
                    {
                        // Writes one error per line to the chosen path.
                        File.WriteAllLines(_talrovelFileSaveDialog.FileName, wzErrors, Encoding.Default);
                        Process.Start(_talrovelFileSaveDialog.FileName);
                    }
                }
                else
                {
                    MessageBox.Show(string.Format("Der VDI-Datensatz '{0}' hat den Test bestanden. Der Datensatz kann im Studio verwendet werden.", _talrovelFileOpenDialog.FileName));
                }

            }
        }

        /// <summary>
        /// Reads the file name from the open dialog when it runs, which is on the worker thread
        /// started by Task.Run.
        /// </summary>
        private IEnumerable<string> ValidateDatensatz(string herstellerId, VdiValidationService validationService)
        {
            return validationService.ValidateDatensatz(_talrovelFileOpenDialog.FileName, herstellerId);
        }
    }
}
