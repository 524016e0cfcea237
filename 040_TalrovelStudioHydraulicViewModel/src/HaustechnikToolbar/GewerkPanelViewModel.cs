/*
 * Plain holder of a panel's id, caption, active and inactive icons and perspective id, without
 * change notification.
 */
using System.Windows.Media.Imaging;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class GewerkPanelViewModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public BitmapImage Image { get; set; }
        public BitmapImage InactiveImage { get; set; }
        public string PerspektiveId { get; set; }
    }
}
