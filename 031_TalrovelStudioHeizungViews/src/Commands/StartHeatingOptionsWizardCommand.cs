/*
 * Registers the StartHeatingOptionsWizard command, with DocumentIsOpenAdapter as its adapter,
 * which runs a heating options wizard dialog. The dialog arrives through the constructor and is
 * kept for the command's lifetime, so every invocation executes the same dialog object.
 */
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.Wizards.Options;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Services.Application;

namespace Talrovel.Studio.Heizung.Views.Commands
{
    [CommandRegistration("StartHeatingOptionsWizard", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    public class StartHeatingOptionsWizardCommand : CadApiCommand
    {
        private readonly HeatingOptionsWizardDialog _wizard;

        public StartHeatingOptionsWizardCommand(HeatingOptionsWizardDialog wizard)
        {
            _wizard = wizard;
        }

        public override bool GetUserInput()
        {
            _wizard.Execute();

            // Returns true however the wizard ends, because the result of Execute is not
            // inspected.
            return true;
        }
    }
}
