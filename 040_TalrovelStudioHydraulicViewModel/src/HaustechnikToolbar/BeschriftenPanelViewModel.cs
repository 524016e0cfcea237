/*
 * Labelling panel that sets a fixed id, caption and both icons and links itself to its perspective
 * through a literal string id.
 */
using System.Reflection;
using Talrovel.Common.Graphics;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class BeschriftenPanelViewModel : GewerkPanelViewModel
    {
        public BeschriftenPanelViewModel()
        {
            Id = "BeschriftungsPanel";
            Name = "Beschriften";
            // Unlike the other panels here, the perspective id is a string literal, so it must
            // match the registered perspective by hand.
            PerspektiveId = "BeschriftenNeuPerspective";

            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/beschriften_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/beschriften_inaktiv_24.png");
        }
    }
}
