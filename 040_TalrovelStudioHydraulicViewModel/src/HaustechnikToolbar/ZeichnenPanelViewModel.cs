/*
 * Base drawing panel that sets the shared id, caption and icons, while each subclass passes in its
 * own perspective id.
 */
using System.Reflection;
using Talrovel.Common.Graphics;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public abstract class ZeichnenPanelViewModel : GewerkPanelViewModel
    {
        protected ZeichnenPanelViewModel(string perspektiveId)
        {
            Id = "ZeichnungsPanel";
            Name = "Zeichnen";
            // Passing null leaves the panel without a perspective, and GewerkViewModel then skips
            // switching.
            PerspektiveId = perspektiveId;

            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/zeichnen_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/zeichnen_inaktiv_24.png");
        }
    }
}
