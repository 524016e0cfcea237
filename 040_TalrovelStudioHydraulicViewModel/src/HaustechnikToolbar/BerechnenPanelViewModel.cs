/*
 * Base panel for calculating, with fixed id, caption and both icons; it sets no PerspektiveId, so
 * activating it alone switches no perspective.
 */
using System.Reflection;
using Talrovel.Common.Graphics;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public abstract class BerechnenPanelViewModel : GewerkPanelViewModel
    {
        protected BerechnenPanelViewModel()
        {
            Id = "BerechnungsPanel";
            Name = "Berechnen";

            // Both icons load from resources of the assembly containing this code.
            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/berechnen_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/berechnen_inaktiv_24.png");
        }
    }
}
