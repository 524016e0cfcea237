/*
 * Plain data holder grouping a Name with an Anteil of type Verhältnis and a Volumenstrom, with no
 * logic.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Studio.Hydraulic.ViewModels.UiHelpers
{
    public class NutzungsartAnteil
    {

        public string Name { get; set; }

        public Verhältnis Anteil { get; set; }

        public Volumenstrom Volumenstrom { get; set; }

    }
}
