using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.AlleGewerke.Views.Dialoge;
using Talrovel.Studio.UI.WPF.Commands.Hidden;

namespace Talrovel.Studio.Hydraulic.AlleGewerke.Views.Commands.Hidden
{
    /// <summary>
    /// Opens the network explorer of the active trade: the dialog is built through the trade's container, which hands
    /// its view model the captured network and the selection view models.
    /// </summary>
    [CommandRegistration("ShowNetworkExplorer", Hidden = true)]
    public class ShowNetworkExplorerCommand : ShowDialogCommand<HydraulicNetworkExplorerDialog>
    {
    }

    /// <summary>Opens the product-sequence editor (052) in its dialog.</summary>
    [CommandRegistration("ShowProduktFolgenEditor", Hidden = true)]
    internal class ShowProduktFolgenEditorCommand : ShowDialogCommand<ProduktFolgenEditorDialog>
    {
    }
}
