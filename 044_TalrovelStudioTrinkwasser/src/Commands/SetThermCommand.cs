/*
 * Hidden command that lets the user edit, through an input box, the static default maximum
 * pressure loss for thermal valves on HydraulischerAbgleichRegel, in hPa.
 */
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services.Physik.HydraulischerAbgleich;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Studio.Trinkwasser.Commands
{
	[CommandRegistration("SetTherm", Hidden = true)]
	internal class SetThermCommand : StudioCommand
	{
		private readonly IInputBoxDialog _inputBoxDialog;

		public SetThermCommand(IInputBoxDialog inputBoxDialog)
		{
			_inputBoxDialog = inputBoxDialog;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override bool GetUserInput()
		{
			int result;

			// The current default is prefilled in whole hPa. Entering 80 stores
			// DruckVerlust.FromHPa(80). Anything int.TryParse rejects, such as "80.5", leaves the
			// previous default in place.
			if (int.TryParse(_inputBoxDialog.GetString("dpMax thermisches Ventil", null, 
				HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilThermisch.InHPa.ToString("F0"), null), out result))
			{
				HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilThermisch = DruckVerlust.FromHPa(result);
			}

			// Returns true even when the entry was rejected.
			return true;
		}
	}
}
