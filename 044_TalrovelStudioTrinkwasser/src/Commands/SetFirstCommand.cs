/*
 * Hidden command that lets the user change, through an input box, the first-attempt maximum
 * pressure-loss share per valve. That share is a process-wide static value on
 * HydraulischerAbgleichRegel.
 */
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services.Physik.HydraulischerAbgleich;

namespace Talrovel.Studio.Trinkwasser.Commands
{
	[CommandRegistration("SetFirst", Hidden = true)]
	internal class SetFirstCommand : StudioCommand
	{
		private readonly IInputBoxDialog _inputBoxDialog;

		public SetFirstCommand(IInputBoxDialog inputBoxDialog)
		{
			_inputBoxDialog = inputBoxDialog;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override bool GetUserInput()
		{
			int result;

			// The stored fraction is shown as a whole percentage. For example, 0.4 is prefilled as
			// "40", and entering 35 stores 0.35. Text that is not an integer leaves the rule
			// unchanged.
			if (int.TryParse(_inputBoxDialog.GetString("dpMax-% erster Versuch", null,
				(HydraulischerAbgleichRegel.MaximalerDruckVerlustProVentilProzentualerAnteilVersuch1 * 100.0).ToString("F0"), null), out result))
			{
				HydraulischerAbgleichRegel.MaximalerDruckVerlustProVentilProzentualerAnteilVersuch1 = result / 100.0;
			}

			return true;
		}
	}
}
