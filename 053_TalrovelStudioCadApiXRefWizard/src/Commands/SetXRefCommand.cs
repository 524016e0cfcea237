/*
 * Registers the "SetXRef" command. GetUserInput passes the active drawing to the model and opens
 * the wizard at the drawing-selection page, with a fixed size and no resizing.
 * ExecuteNonInteractive arranges the drawings only when the wizard finished normally.
 */
namespace Talrovel.Studio.CadApi.XRefWizard.Commands
{
    using Talrovel.Common.WPF.Wizards;
    using Talrovel.Common.WPF.Wizards.ViewModels;
    using Talrovel.Studio.CadApi.XRefWizard.ViewModels;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.EntityModel.Commands;

    using System.Windows;

    [CommandRegistration("SetXRef")]
    internal class SetXRefCommand : CadEntityCommand
    {
        private readonly Wizard _wizard;

        public SetXRefCommand(Wizard wizard, XRefViewModel xRefViewModel)
        {
            this._wizard = wizard;
            this.IsExecutedAsync = false;
            this.ShowProgressIndicator = true;
            this.XRefViewModel = xRefViewModel;
        }

        private XRefViewModel XRefViewModel { get; set; }

        public override void ExecuteNonInteractive()
        {
            // IsWizardCompleted is set by the binding page on finish and cleared on cancel, so a
            // cancelled wizard inserts nothing.
            if (XRefViewModel.XrefModel.IsWizardCompleted == true )
            {
                this.XRefViewModel.XrefModel.ArrangeDrawings();
            }
        }

        public override bool GetUserInput()
        {
            // The model receives the target drawing before the wizard opens.
            this.XRefViewModel.XrefModel.CadDocument = this.CadDocument.Drawing;

            var selectDwgPage = new SelectDrawingsPage(this.XRefViewModel);

            return _wizard.ShowDialog(selectDwgPage, true, 500, 700, ResizeMode.NoResize);
        }
    }
}
