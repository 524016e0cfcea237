/*
 * CAD selection view model for drinking water, adding nothing to its base.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Selection
{
    public class TrinkwasserCadSelectionViewModel : CadSelectionViewModel
    {
    }
}
