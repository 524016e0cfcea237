/*
 * Heating-specific CAD selection view model adding nothing to its base class.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Heizung.ViewModels.Selection
{
    public class HeizungsCadSelectionViewModel : CadSelectionViewModel
    {
    }
}
