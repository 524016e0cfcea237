/*
 * Registers StartPotableWaterDimensioningOptionsWizard, with DocumentIsOpenAdapter as its adapter,
 * to run the injected dimensioning options wizard.
 */
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.Wizards.Options;

namespace Talrovel.Studio.Trinkwasser.Views.Commands
{
    [CommandRegistration("StartPotableWaterDimensioningOptionsWizard", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    public class StartPotableWaterDimensioningOptionsWizardCommand : CadApiCommand
    {
        private readonly TrinkwasserOptionsWizardDialog _wizard;

        public StartPotableWaterDimensioningOptionsWizardCommand(TrinkwasserOptionsWizardDialog wizard)
        {
            _wizard = wizard;
        }

        public override bool GetUserInput()
        {
            _wizard.Execute();
            // Reports success once Execute returns, whatever the user did in the wizard, so this
            // command is never treated as cancelled.
            return true;
        }
    }
}
