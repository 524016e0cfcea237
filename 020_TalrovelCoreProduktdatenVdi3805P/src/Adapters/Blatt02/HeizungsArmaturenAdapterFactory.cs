using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt02.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    /// <summary>
    /// Builds the adapter of a sheet 2 valve from the records it carries: safety valve records give a
    /// safety valve, flow-limit records (type data C) a thermostatic valve with flow regulator, a Kvs
    /// value a control valve with drive. Other valves are not supported here and give no product.
    /// </summary>
    public class HeizungsArmaturenAdapterFactory
    {
        public IProdukt TryCreateAdapter(DatanormLink datanormLink, ArmaturenGrunddaten bauteildaten, string hersteller)
        {
            if (bauteildaten.SubRecords.OfType<Sicherheitsventil>().Any())
                return new HeizungsSicherheitsVentilAdapter(datanormLink, bauteildaten, hersteller);
            if (bauteildaten.SubRecords.OfType<TypspezifischeDatenC>().Any())
                return new ThermostatVentilMitVolumenstromReglerAdapter(datanormLink, bauteildaten, hersteller);
            if (bauteildaten.KVs.HasValue)
                return new RegelungsArmaturMitAntriebAdapter(datanormLink, bauteildaten, hersteller);
            return null;
        }
    }
}
