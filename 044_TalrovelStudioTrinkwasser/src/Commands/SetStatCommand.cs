/*
 * Hidden command that lets the user edit, through an input box, the static default maximum
 * pressure loss for static valves on HydraulischerAbgleichRegel, in hPa.
 */
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services.Physik.HydraulischerAbgleich;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Studio.Trinkwasser.Commands
{
	[CommandRegistration("SetStat", Hidden = true)]
	internal class SetStatCommand : StudioCommand
	{
		private readonly IInputBoxDialog _inputBoxDialog;

		public SetStatCommand(IInputBoxDialog inputBoxDialog)
		{
			_inputBoxDialog = inputBoxDialog;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override bool GetUserInput()
		{
			int result;

			// The current default is prefilled in whole hPa. An integer entry such as 150 replaces
			// it with DruckVerlust.FromHPa(150). Decimal or non-numeric text fails int.TryParse
			// and keeps the old value.
			if (int.TryParse(_inputBoxDialog.GetString("dpMax statisches Ventil", null,
				HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilStatisch.InHPa.ToString("F0"), null), out result))
			{
				HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilStatisch = DruckVerlust.FromHPa(result);
			}

			// Returns true whether or not a value was changed.
			return true;
		}
	}
}
