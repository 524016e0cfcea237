/*
 * Registers a hidden command under its class name whose behavior comes entirely from
 * ShowDialogCommand for GliederungsEditorDialog.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Partslist.Views;
using Talrovel.Studio.UI.WPF.Commands.Hidden;

namespace Talrovel.Studio.Partslist.Commands;

[CommandRegistration(nameof(EditGliederungCommand), Hidden = true)]
internal class EditGliederungCommand : ShowDialogCommand<GliederungsEditorDialog>
{
}
