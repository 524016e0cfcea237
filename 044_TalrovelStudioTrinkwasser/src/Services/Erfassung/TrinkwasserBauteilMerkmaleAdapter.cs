using Talrovel.Studio.Hydraulic.Erfassung.Model;

namespace Talrovel.Studio.Trinkwasser.Services.Erfassung
{
    /// <summary>
    /// Shows the attributes of a drinking-water component in the property grid.
    /// </summary>
    public class TrinkwasserBauteilMerkmaleAdapter : BauteilMerkmaleAdapter
    {
    }
}
