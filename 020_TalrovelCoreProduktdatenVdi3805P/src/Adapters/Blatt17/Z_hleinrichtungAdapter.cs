/*
 * Adapts a water meter to IMessZähleinrichtung using its type-F subrecord. It computes pressure
 * loss from KvsWert or, as a fallback, from the meter's nominal size as flow in m³/h and its
 * differential pressure at Qp. The nominal properties read TypDatenF and so need an F record.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using System;
using System.Linq;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class ZähleinrichtungAdapter : ArmaturAdapter, IMessZähleinrichtung
    {
        public ZähleinrichtungAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
            // SingleOrDefault throws if several F records exist.
            TypDatenF = bauteildaten.SubRecords.OfType<TypspezifischeDatenF>().SingleOrDefault();
        }

        public TypspezifischeDatenF TypDatenF { get; }

        /// <summary>
        /// NenngrößeWasserzähler is used directly as m³/h, with 1 m³/h when it is missing.
        /// </summary>
        public Volumenstrom? NennVolumenstrom => new Volumenstrom?(TypDatenF.NenngrößeWasserzähler.HasValue
                                                    ? Volumenstrom.FromM3ProH(TypDatenF.NenngrößeWasserzähler.Value)
                                                    : Volumenstrom.FromM3ProH(1));

        /// <summary>
        /// A missing differential pressure becomes zero, which rules out the derived kv below.
        /// </summary>
        public DruckVerlust? NennDruckverlust => new DruckVerlust?(TypDatenF.DifferenzdruckBeiQp.HasValue
                                                    ? DruckVerlust.FromBar(TypDatenF.DifferenzdruckBeiQp.Value)
                                                    : DruckVerlust.Zero);

        public override DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            KvWert? kvWert = KvsWert;
            // Derived kv = Q / sqrt(Δp); for example, 6 m³/h at 0.36 bar gives kv 10.
            if (kvWert == null && NennVolumenstrom != null && NennDruckverlust != null && NennDruckverlust.Value.InBar > 0)
                kvWert = new KvWert(NennVolumenstrom.Value.InM3ProH / Math.Sqrt(NennDruckverlust.Value.InBar));

            // Reached only when Kvs is absent and the nominal pressure drop is not positive.
            if (kvWert == null)
                throw new Exceptions.MissingDataException(Beschreibung, "Daten für die Druckverlustberechnung unvollständig.");

            return HydraulicCalculator.BerechneDruckverlust(kvWert.Value, auslegungsVolumenstrom);
        }
    }
}
