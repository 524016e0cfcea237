/*
 * Defines the Simulieren panel, giving it a fixed Id, name, target perspective and active and
 * inactive icons.
 */
using System.Reflection;
using Talrovel.Common.Graphics;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar
{
    public class TrinkwasserSimulierenPanelViewModel : GewerkPanelViewModel
    {
        public TrinkwasserSimulierenPanelViewModel()
        {
            Id = "SimulierenPanel";
            Name = "Simulieren";
            PerspektiveId = "SimulierenZirkulationPerspective";
            // Both images load from resources of the assembly containing this class, so the PNG
            // paths must exist there.
            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(),  "Images/simulieren_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(),  "Images/simulieren_inaktiv_24.png");
        }
    }
}
