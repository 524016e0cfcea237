/*
 * Declares a shut-off valve adapter that adds nothing to ArmaturAdapter and passes the article
 * link, valve record and manufacturer straight to it.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.VDI3805.Blatt17.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class AbsperrArmaturAdapter : ArmaturAdapter
    {
        public AbsperrArmaturAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }
    }
}
