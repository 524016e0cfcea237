/*
 * Editing panel with fixed id, caption and icons; its perspective id is read from
 * EditierenPerspective.Id, so it stays aligned with that perspective.
 */
using System.Reflection;
using Talrovel.Common.Graphics;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class EditierenPanelViewModel : GewerkPanelViewModel
    {
        public EditierenPanelViewModel()
        {
            Id = "EditierenPanel";
            Name = "Editieren";
            PerspektiveId = EditierenPerspective.Id;

            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/editieren_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/editieren_inaktiv_24.png");
        }
    }
}
