/*
 * Presents a control valve with actuator from VDI 3805 sheet 2 data, with a fixed Kvs taken from
 * the base data and up to three connections; its pressure loss is computed from Kvs and flow.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.HeizungsArmaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt02.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    public class RegelungsArmaturMitAntriebAdapter : HeizungsArmaturAdapterBase, IRegelungsArmaturMitAntrieb
    {
        private IGeometrieAnschlussDaten _bypassAnschluss;

        public RegelungsArmaturMitAntriebAdapter(DatanormLink datanormLink, ArmaturenGrunddaten bauteildaten, string hersteller) 
            : base(datanormLink, bauteildaten, hersteller)
        {
            // Requires KVs to hold a value when the adapter is created, and the Kvs stays fixed
            // from then on.
            KvsWert = new KvWert(Bauteildaten.KVs.Value);
        }

        public override KvWert? KvsWert { get; }

        /// <summary>
        /// Connection 2 is optional. When it is absent the property returns null, and because null
        /// is not cached, it looks the connection up again on every access.
        /// </summary>
        public IGeometrieAnschlussDaten BypassAnschluss => _bypassAnschluss
            ?? (_bypassAnschluss = TryGetAnschlussDaten(2) == null ? null : new ArmaturenGeometrieAnschlussDatenAdapter(TryGetAnschlussDaten(2)));

        /// <summary>
        /// The sequence contains null in the bypass position when connection 2 is missing.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
            => new[] {Anschluss1, Anschluss2, BypassAnschluss};

        public override bool IsMediumAllowed(Medium medium)
            => medium == Medium.Heißwasser || medium == Medium.Kaltwasser;

        public override DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            return HydraulicCalculator.BerechneDruckverlust(KvsWert.Value, auslegungsVolumenstrom);
        }
    }
}
