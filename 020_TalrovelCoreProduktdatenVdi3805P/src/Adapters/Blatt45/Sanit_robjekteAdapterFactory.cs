/*
 * Creates sheet 45 sanitary object adapters. Each call returns a new SanitärObjektAdapter typed as
 * its ProduktAdapter base and takes no extension data.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt45.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt45
{
    public class SanitärobjekteAdapterFactory
    {
        public ProduktAdapter<SanitärobjekteGrunddaten> CreateAdapter(DatanormLink datanormLink, SanitärobjekteGrunddaten bauteilGrunddaten, string hersteller)
        {
            return new SanitärObjektAdapter(datanormLink, bauteilGrunddaten, hersteller);
        }
    }
}
