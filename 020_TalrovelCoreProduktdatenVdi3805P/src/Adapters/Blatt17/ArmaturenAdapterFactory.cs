using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.VDIErweiterungen.Model.Blatt17;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    /// <summary>
    /// Builds the adapter of a sheet 17 valve from the type data it carries (each adapter reads its
    /// own): E pressure reducer, F water meter, G measuring device, I safety valve, B tap; a design
    /// range in the extension data gives a thermostatic, type data A a manual throttle valve; any other
    /// valve is a shut-off valve.
    /// </summary>
    public class ArmaturenAdapterFactory
    {
        public IProdukt CreateAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, Blatt17ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            var subRecords = bauteildaten.SubRecords.ToArray();
            if (subRecords.OfType<TypspezifischeDatenE>().Any())
                return new DruckmindererAdapter(datanormLink, bauteildaten, hersteller);
            if (subRecords.OfType<TypspezifischeDatenF>().Any())
                return new ZähleinrichtungAdapter(datanormLink, bauteildaten, hersteller);
            if (subRecords.OfType<TypspezifischeDatenG>().Any())
                return new MesseinrichtungAdapter(datanormLink, bauteildaten, hersteller);
            if (subRecords.OfType<TypspezifischeDatenI>().Any())
                return new SicherheitsVentilAdapter(datanormLink, bauteildaten, hersteller);
            if (subRecords.OfType<TypspezifischeDatenB>().Any())
                return new EntnahmeArmaturAdapter(datanormLink, bauteildaten, hersteller, erweiterungsDaten);
            if (erweiterungsDaten?.AuslegungsBereiche?.Any(a => a.ArtikelNummer == datanormLink.ArtikelId) == true)
                return new DrosselArmaturAutomatischAdapter(datanormLink, bauteildaten, erweiterungsDaten, hersteller);
            if (subRecords.OfType<TypspezifischeDatenA>().Any())
                return new DrosselArmaturManuellAdapter(datanormLink, bauteildaten, hersteller);
            return new AbsperrArmaturAdapter(datanormLink, bauteildaten, hersteller);
        }
    }
}
