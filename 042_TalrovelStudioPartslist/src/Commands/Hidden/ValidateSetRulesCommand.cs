/*
 * Runs set-rule validation over each file selected in the open dialog and stores the combined
 * results in Messages.
 */
using System.Linq;
using Talrovel.Core.Partslist.Services.Optimierung;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Partslist.Commands.Hidden
{
    [CommandRegistration("ValidateSetRules")]
    public class ValidateSetRulesCommand : ValidateFilesCommand
    {
        private readonly ProduktSetValidationService _produktSetValidationService;

        /// <summary>
        /// Both dialogs go to the base class, and the open dialog supplies the file names read in
        /// ExecuteNonInteractive.
        /// </summary>
        public ValidateSetRulesCommand(ProduktSetValidationService produktSetValidationService, ITalrovelFileDialog talrovelFileSaveDialog, ITalrovelFileDialog talrovelFileOpenDialog) : base(talrovelFileSaveDialog, talrovelFileOpenDialog)
        {
            _produktSetValidationService = produktSetValidationService;
        }

        public override void ExecuteNonInteractive()
        {
            // Results are concatenated in selection order; with no selected file names, Messages
            // becomes an empty array.
            Messages = TalrovelFileOpenDialog.FileNames.SelectMany(f => _produktSetValidationService.ValidateSetRegeln(f)).ToArray();
        }
    }
}
