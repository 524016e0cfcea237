/*
 * A command, enabled in a Berechnen perspective with an open document, that moves the result
 * selection to the previous Fließweg determined by the ErgebnisSelectionViewModel. The work is
 * done in GetUserInput, which always returns true, and ExecuteNonInteractive is empty.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("SelektiereVorherigenFließweg", CommandAdapterType = typeof(IsErgebnisModusAdapter), Category = "CadEditor")]
    public class SelektiereVorherigenFließwegCommand : StudioCommand
    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

        public SelektiereVorherigenFließwegCommand(IAktivesSelectionViewModel aktivesSelectionViewModel)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
        }

        public override bool GetUserInput()
        {
            var ergebnisSelectionViewModel = _aktivesSelectionViewModel.ErgebnisSelectionViewModel;
            var vorherigerFließweg = ergebnisSelectionViewModel.ErmittleVorherigenFließweg();

            // When the previous Fließweg is already the selected one, the comparison skips the
            // assignment, so the selection collection is not replaced when nothing would change.
            if (vorherigerFließweg != ergebnisSelectionViewModel.SelectedFließwegViewModel)
            {
                ergebnisSelectionViewModel.SelectedFließwegeViewModels = new[] { vorherigerFließweg };
            }

            return true;
        }

        public override void ExecuteNonInteractive()
        {
        }


    }
}
