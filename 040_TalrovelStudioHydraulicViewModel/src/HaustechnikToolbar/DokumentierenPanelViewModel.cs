/*
 * Documentation panel with fixed id, caption and icons, whose perspective id is taken from the
 * DokumentierenPerspective constant rather than a literal.
 */
using System.Reflection;
using Talrovel.Common.Graphics;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class DokumentierenPanelViewModel : GewerkPanelViewModel
    {
        public DokumentierenPanelViewModel()
        {
            Id = "DokumentierenPanel";
            Name = "Dokumentieren";
            PerspektiveId = DokumentierenPerspective.Id;

            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/dokumentieren_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/dokumentieren_inaktiv_24.png");
        }
    }
}
