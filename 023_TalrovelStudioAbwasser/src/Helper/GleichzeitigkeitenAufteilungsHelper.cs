/*
 * Holds one display row per discharge-coefficient group: its summed connection values, wastewater
 * flow, matching simultaneity entry from the options, name and usage-type factor, all filled in by
 * the discharge result view model.
 */
using DomainTypes = Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
namespace Talrovel.Studio.Abwasser.Helper
{
    public class GleichzeitigkeitenAufteilungsHelper
    {
        public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom SummeDu { get; set; }
        public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom Qww { get; set; }
        public Gleichzeitigkeit Abflusskennzahl { get; set; }
        public string Bezeichnung { get; set; }
        public Verhältnis NutzungsArtenFaktor { get; set; }
    }

}
