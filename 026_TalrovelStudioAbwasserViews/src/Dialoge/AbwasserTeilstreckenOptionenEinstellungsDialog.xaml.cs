using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Studio.Abwasser.ViewModels.Dialoge;

namespace Talrovel.Studio.Abwasser.Views.Dialoge
{
    /// <summary>
    /// Dialog for the options of wastewater sections; its view model holds the settings.
    /// </summary>
    public partial class AbwasserTeilstreckenOptionenEinstellungsDialog : IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog
    {
        public AbwasserTeilstreckenOptionenEinstellungsDialog(AbwasserTeilstreckenOptionenEinstellungsDialogViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
