/*
 * A hidden command, enabled only in a Berechnen perspective, that shows the Fließwege selection
 * dialog with the previous choice preselected and then reports the chosen numbers in a message
 * box. All the work happens in GetUserInput, and ExecuteNonInteractive is empty.
 */
using System.Collections.Generic;
using System.Linq;

using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.FließwegAuswahl;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Hidden
{
    [CommandRegistration("WähleFließwege", Hidden = true, CommandAdapterType = typeof(IsErgebnisModusAdapter))]
    public class WähleFließwegeCommand : StudioCommand
    {
        /// <summary>
        /// Because this field is static, the last selection is shared by every instance and carries
        /// over between runs for the life of the process.
        /// </summary>
        private static IEnumerable<int> _zuletztSelektierteFließwege = Enumerable.Empty<int>();

        private readonly FließwegeAuswahlService _fließwegAuswahlService;

        public WähleFließwegeCommand(FließwegeAuswahlService fließwegAuswahlService)
        {
            _fließwegAuswahlService = fließwegAuswahlService;
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        public override void ExecuteNonInteractive()
        {
        }

        public override bool GetUserInput()
        {
            var selectedFließwege = _fließwegAuswahlService.ShowFließwegeSelectionDialog(_zuletztSelektierteFließwege);
            // A null result from the dialog ends the command and keeps the previous selection.
            if (selectedFließwege == null)
                return false;
            _zuletztSelektierteFließwege = selectedFließwege.ToArray();

            // For example, choosing 3 and 7 stores [3, 7] and shows Ausgewählte Fließwege: '3;7'.
            var fließwegeString = string.Join(";", _zuletztSelektierteFließwege);
            System.Windows.MessageBox.Show($"Ausgewählte Fließwege: '{fließwegeString}'");

            return true;
        }

    }
}
