/*
 * Wastewater CAD selection view model with no behaviour beyond its base.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Abwasser.ViewModels.Selection
{
    public class AbwasserCadSelectionViewModel : CadSelectionViewModel
    {
        public AbwasserCadSelectionViewModel()
        {
        }
    }
}
