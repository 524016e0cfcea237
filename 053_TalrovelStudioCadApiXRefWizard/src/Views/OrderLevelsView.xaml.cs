namespace Talrovel.Studio.CadApi.XRefWizard.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The view of OrderLevelsPage: the drawings as storeys, moved up and down.
    /// </summary>
    public partial class OrderLevelsView : UserControl
    {
        public OrderLevelsView()
        {
            this.InitializeComponent();
        }
    }
}
