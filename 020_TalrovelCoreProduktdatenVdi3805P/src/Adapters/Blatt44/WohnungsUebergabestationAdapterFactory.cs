/*
 * Chooses the adapter for a Blatt 44 apartment station. Links whose HerstellerId equals one fixed
 * manufacturer id get a ThermoStationProduktAdapter, and all others get a
 * WohnungsWasserStationMitKvsWertAdapter. All four arguments are passed on unchanged.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt44.Records;
using Talrovel.VDIErweiterungen.Model.Blatt44;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    public class WohnungsUebergabestationAdapterFactory : AdapterFactory<WohnungsUebergabeStationGrunddaten, Blatt44ErweiterungsDaten>
    {
        public override ProduktAdapter<WohnungsUebergabeStationGrunddaten> CreateAdapter(DatanormLink datanormLink, WohnungsUebergabeStationGrunddaten bauteilGrunddaten, Blatt44ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            // The comparison is exact and case-sensitive, so any other spelling falls through to
            // the Kvs-value adapter.
            if (datanormLink.HerstellerId == "telviro")
            {
                return new ThermoStationProduktAdapter(datanormLink, bauteilGrunddaten, erweiterungsDaten, hersteller);
            }

            return new WohnungsWasserStationMitKvsWertAdapter(datanormLink, bauteilGrunddaten, erweiterungsDaten, hersteller);
        }
    }
}
