/*
 * A hidden command, available through the result-mode adapter, that opens the segment
 * pressure-loss dialog non-modally and always reports the input as accepted.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
using Talrovel.Studio.Trinkwasser.Views.Dialoge;
using Talrovel.Studio.UI.WPF.Commands.Hidden;

namespace Talrovel.Studio.Trinkwasser.Views.Commands.Hidden
{
  [CommandRegistration("ShowTeilstreckenDruckverlust", CommandAdapterType = typeof(IsErgebnisModusAdapter), Hidden = true)]
  class ShowTeilstreckenDruckverlustCommand : ShowDialogCommand<TeilstreckenDruckverlustDialog>
  {
    public override bool GetUserInput()
    {
      var dialog = CreateDialog();

      // Show returns at once, so the command finishes while the dialog stays open.
      dialog.Show();

      return true;
    }
  }
}
