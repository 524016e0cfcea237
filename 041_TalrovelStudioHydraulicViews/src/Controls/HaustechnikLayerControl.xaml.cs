/*
 * User control bound to the shared GewerkLayerManager instance, set once in the constructor and
 * never replaced.
 */
using System.Windows.Controls;
using Talrovel.Studio.Hydraulic.Shared.Layermodel;

namespace Talrovel.Studio.Hydraulic.Views.Controls
{
    /// <summary>
    /// Interaktionslogik für HaustechnikLayerControl.xaml
    /// </summary>
    public partial class HaustechnikLayerControl : UserControl
    {
        public HaustechnikLayerControl()
        {
            InitializeComponent();
            DataContext = GewerkLayerManager.Instance;
        }
    }
}
