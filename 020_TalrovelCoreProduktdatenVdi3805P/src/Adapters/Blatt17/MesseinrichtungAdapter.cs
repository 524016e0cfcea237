/*
 * Adapts a measuring device to IMessZähleinrichtung using its type-G subrecord. It computes
 * pressure loss from KvsWert or, when that is absent, from a kv derived from nominal flow and
 * nominal pressure drop. The nominal properties below read TypDatenG and so need a G record.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using System;
using System.Linq;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class MesseinrichtungAdapter : ArmaturAdapter, IMessZähleinrichtung
    {
        public MesseinrichtungAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
            // SingleOrDefault throws if several G records exist.
            TypDatenG = bauteildaten.SubRecords.OfType<TypspezifischeDatenG>().SingleOrDefault();
        }

        public TypspezifischeDatenG TypDatenG { get; }
        /// <summary>
        /// Always has a value: a missing maximum flow falls back to 1 m³/h.
        /// </summary>
        public Volumenstrom? NennVolumenstrom => new Volumenstrom?(TypDatenG.MaximalerDurchfluss.HasValue
                                                    ? Volumenstrom.FromM3ProH(TypDatenG.MaximalerDurchfluss.Value)
                                                    : Volumenstrom.FromM3ProH(1));

        /// <summary>
        /// Always has a value: a missing differential pressure becomes zero, and zero makes the
        /// check below throw when KvsWert is absent.
        /// </summary>
        public DruckVerlust? NennDruckverlust => new DruckVerlust?(TypDatenG.MaximalerDifferenzdruck.HasValue
                                                    ? DruckVerlust.FromBar(TypDatenG.MaximalerDifferenzdruck.Value)
                                                    : DruckVerlust.Zero);

        public override DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            KvWert? kvWert = KvsWert;
            if (!kvWert.HasValue)
            {
                // This check only runs without a Kvs value, and it fails only because of a
                // non-positive nominal pressure drop, since both nominal values always exist.
                if (!NennVolumenstrom.HasValue || !NennDruckverlust.HasValue || NennDruckverlust.Value.InBar <= 0)
                    throw new Exceptions.MissingDataException(Beschreibung, "Daten für die Druckverlustberechnung unvolständig.");
            }

            kvWert = KvsWert;
            // Without Kvs, kv = Q / sqrt(Δp); for example, 2.5 m³/h at 0.25 bar gives kv 5.
            return HydraulicCalculator.BerechneDruckverlust(kvWert ?? new KvWert(NennVolumenstrom.Value.InM3ProH / Math.Sqrt(NennDruckverlust.Value.InBar)), auslegungsVolumenstrom);
        }
    }
}
