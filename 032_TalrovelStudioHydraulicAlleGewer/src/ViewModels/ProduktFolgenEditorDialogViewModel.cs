/*
 * Holds a ProduktFolgenEditorViewModel in a TalrovelDialogViewModel subclass, received at
 * construction and exposed through a settable property.
 */
using Talrovel.Studio.ProduktFolgenEditor.ViewModels;
using Talrovel.Common.ViewModels;

namespace Talrovel.Studio.Hydraulic.AlleGewerke.ViewModels
{
    public class ProduktFolgenEditorDialogViewModel: TalrovelDialogViewModel
    {
        public ProduktFolgenEditorViewModel ProduktFolgenEditorViewModel { get; set; }

        public ProduktFolgenEditorDialogViewModel(ProduktFolgenEditorViewModel produktFolgenEditorViewModel)
        {
            // The reference is stored as given with no null check; the public setter can later
            // replace it.
            this.ProduktFolgenEditorViewModel = produktFolgenEditorViewModel;
        }
    }
}
