/*
 * Presents a thermostatic valve with flow regulator from VDI 3805 sheet 2 data. Three lazily built
 * values come from three record types: a flow curve from C records (m³/h), an effective-pressure
 * curve from B records (hPa), and the largest Dpmax of the A records (hPa). To get the pressure at
 * a given flow, the flow is first turned into a setting on the C curve, and that setting is then
 * read on the B curve, so both record sets must use the same settings. There is no Kvs and no
 * single pressure loss per flow.
 */
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    using System;
    using System.Linq;
    using Talrovel.Common.Domaintypes;
    using Talrovel.Common.Domaintypes.Hydraulik;
    using Talrovel.Common.Domaintypes.Thermodynamik;
    using Talrovel.Core.Produktdaten.Anschlüsse;
    using Talrovel.Core.Produktdaten.HeizungsArmaturen;
    using Talrovel.Core.Produktdaten.RohreFormstücke;
    using Talrovel.VDI3805.Blatt02.Records;

    public class ThermostatVentilMitVolumenstromReglerAdapter : HeizungsArmaturAdapterBase, IVolumenstromRegler
    {
        private readonly Lazy<DruckVerlust> maximalerDifferenzDruckÜberVentil;
        private readonly Lazy<KennlinieFürEinstellbareVentile<Volumenstrom>> volumenstromKennlinie;
        private readonly Lazy<KennlinieFürEinstellbareVentile<DruckVerlust>> wirkdruckKennlinie;

        public ThermostatVentilMitVolumenstromReglerAdapter(
            DatanormLink datanormLink,
            ArmaturenGrunddaten bauteildaten,
            string hersteller) : base(datanormLink, bauteildaten, hersteller)
        {
            // Lazy defers the scan of SubRecords until first use and then keeps the curve.
            // MinimalerVolumenstrom, VolumenstromKennlinie, GetWirkDruckVerlust and
            // GetMaximalenKennlinienVolumenstrom all share this one instance.
            volumenstromKennlinie = new Lazy<KennlinieFürEinstellbareVentile<Volumenstrom>>(
                () =>
                    {
                        var punkte = Bauteildaten.SubRecords
                            .OfType<TypspezifischeDatenC>()
                            .Select(
                                td => new TypSpezifischeDatenC_Volumensrom_AufKennlinienPunktAdapter(td))
                            .ToArray();

                        return new KennlinieFürEinstellbareVentile<Volumenstrom>(
                            punkte,
                            Volumenstrom.FromM3ProH,
                            value => value.InM3ProH,
                            Produktname);
                    });

            // A records without Dpmax are skipped, and the result is the largest of the remaining
            // values, each read as hPa.
            maximalerDifferenzDruckÜberVentil = new Lazy<DruckVerlust>(
                () => Bauteildaten.SubRecords
                    .OfType<TypspezifischeDatenA>()
                    .Where(a => a.Dpmax != null)
                    .Max(a => DruckVerlust.FromHPa(a.Dpmax.Value)));

            wirkdruckKennlinie = new Lazy<KennlinieFürEinstellbareVentile<DruckVerlust>>(
                () => new KennlinieFürEinstellbareVentile<DruckVerlust>(
                        Bauteildaten.SubRecords
                            .OfType<TypspezifischeDatenB>()
                            .Select(
                                td =>
                                    new KennlinienPunkt
                                        {
                                            EinstellungNumerisch = td.EinstellungNumerisch,
                                            EinstellungAlphanumerisch = td.EinstellungAlphanumerisch,
                                            Value = td.SollWertDp,
                                            SchritteEinstellung = td.SchritteEinstellung,
                                        })
                            .ToArray(),
                        DruckVerlust.FromHPa,
                        value => value.InHPa,
                        Produktname));
        }

        public override KvWert? KvsWert => null;

        public DruckVerlust MaximalerDifferenzDruckÜberVentil => maximalerDifferenzDruckÜberVentil.Value;

        /// <summary>
        /// Works in two steps: the flow is mapped to a valve setting on the flow curve, then the
        /// effective pressure at that setting is read from the B curve. For example, if 0.1 m³/h
        /// lies at setting 3, the result is the SollWertDp curve value at setting 3.
        /// </summary>
        public DruckVerlust GetWirkDruckVerlust(Volumenstrom volumenstrom)
        {
            var einstellung = volumenstromKennlinie.Value.GetVentilEinstellung(volumenstrom, false, false, false);
            return wirkdruckKennlinie.Value.GetYWert(einstellung);
        }

        public Volumenstrom MinimalerVolumenstrom => VolumenstromKennlinie.MinimalerYWert;

        public IKennlinieFürEinstellbaresVentil<Volumenstrom> VolumenstromKennlinie => volumenstromKennlinie.Value;


        /// <summary>
        /// Always throws InvalidOperationException, because no unique pressure loss exists for a
        /// given flow; GetWirkDruckVerlust is the way to get a pressure value for this valve.
        /// </summary>
        public override DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            throw new InvalidOperationException("Thermostatventil mit Volumenstromregler: Es gibt keinen eindeutigen Druckverlust zu einem bestimmten Volumenstrom");
        }

        protected override Volumenstrom? GetMaximalenKennlinienVolumenstrom() => volumenstromKennlinie.Value.MaximalerYWert;
    }
}
