/*
 * Validates files the user picks. GetUserInput opens a multi-select dialog, the derived command
 * validates each chosen file into Messages, and ShowResults reports success or offers to save the
 * errors as a log. ValidateAccessoriesRulesCommand supplies the accessory-rule validation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Services;
using Talrovel.Core.Partslist.Services.Zubehör;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Partslist.Commands.Hidden
{
    using System.IO;
    using System.Text;

    public abstract class ValidateFilesCommand : StudioCommand
    {
        protected readonly ITalrovelFileDialog TalrovelFileSaveDialog;
        protected readonly ITalrovelFileDialog TalrovelFileOpenDialog;
        /// <summary>
        /// Stays null until execution runs, so ShowResults shows nothing if validation never
        /// happened; an empty sequence means no errors.
        /// </summary>
        protected IEnumerable<string> Messages;

        protected virtual string FileExtension { get; } = ".xml";

        protected ValidateFilesCommand(
            ITalrovelFileDialog talrovelFileSaveDialog,
            ITalrovelFileDialog talrovelFileOpenDialog)
        {
            TalrovelFileSaveDialog = talrovelFileSaveDialog;
            TalrovelFileOpenDialog = talrovelFileOpenDialog;
            IsExecutedAsync = true;
        }

        public override bool GetUserInput()
        {
            TalrovelFileOpenDialog.DefaultExt = FileExtension;
            // The dialog result is a nullable bool, so only an explicit false cancels; true or
            // null proceeds.
            return TalrovelFileOpenDialog.ShowOpenFilesDialog() != false;
        }

        public override void ShowResults()
        {
            if (Messages == null) return;
            if (Messages.Any() == false)
            {
                MessageBox.Show("Validierung erfolgreich. Es wurden keine Fehler entdeckt.");
                return;
            }
            MessageBox.Show("Die Validierung hat Fehler entdeckt. Sie können sich die Fehler in einer Textdatei speichern.");

            TalrovelFileSaveDialog.DefaultExt = "log";
            TalrovelFileSaveDialog.FileName = "Errors.log";
            if (TalrovelFileSaveDialog.ShowSaveFileDialog() == true)
            {
                // Writes one message per line using the system default encoding.
                File.WriteAllLines(TalrovelFileSaveDialog.FileName, Messages, Encoding.Default);
            }
        }
    }

    [CommandRegistration("ValidateAccessoriesRules")]
    public class ValidateAccessoriesRulesCommand : ValidateFilesCommand
    {
        private readonly ZubehörValidationService _zubehörValidationService;

        public ValidateAccessoriesRulesCommand(ZubehörValidationService zubehörValidationService, ITalrovelFileDialog talrovelFileSaveDialog, ITalrovelFileDialog talrovelFileOpenDialog)
            : base(talrovelFileSaveDialog, talrovelFileOpenDialog)
        {
            _zubehörValidationService = zubehörValidationService;
        }

        public override void ExecuteNonInteractive()
        {
            // ToArray runs every file's validation here rather than lazily when ShowResults reads
            // Messages; messages keep the order of the selected files.
            Messages = TalrovelFileOpenDialog.FileNames.SelectMany(f => _zubehörValidationService.ValidateZubehörRegeln(f)).ToArray();
        }
    }
}
