/*
 * Adapts a VDI 3805 sheet 17 valve record to a valve with an inlet and an outlet whose pressure
 * loss comes from its Kvs value. The two connections are wrapped from the connection data at index
 * 0 and 1 on first access and then cached. BerechneDruckverlust fails with MissingDataException
 * when the record has no Kvs value; otherwise it passes the Kvs value and the design flow to
 * HydraulicCalculator. DrosselArmaturAdapter only passes its arguments on to this class.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt17.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    /// <summary>
    /// A valve in a line (inlet and outlet) whose pressure loss follows from its Kvs value.
    /// </summary>
    public class ArmaturAdapter : ArmaturAdapterBase, IArmaturMitNennweitenAbhängigenDruckverlust, IBauteilMitZweiAnschlüssen
    {
        private IGeometrieAnschlussDaten _anschluss1;
        private IGeometrieAnschlussDaten _anschluss2;

        public ArmaturAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        /// <summary>
        /// Created on first access and kept in _anschluss1, so later calls return the same object.
        /// The wrapper always reports itself as a valve connection.
        /// </summary>
        public IGeometrieAnschlussDaten Anschluss1 => _anschluss1 ?? (_anschluss1 = new ArmaturenGeometrieAnschlussDatenAdapter(GetAnschlussDaten(0)));

        public IGeometrieAnschlussDaten Anschluss2 => _anschluss2 ?? (_anschluss2 = new ArmaturenGeometrieAnschlussDatenAdapter(GetAnschlussDaten(1)));

        public virtual DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            // With no Kvs value there is no loss to compute. The missing field is reported under
            // the product description instead of a loss of zero being returned.
            if (!KvsWert.HasValue)
                throw new MissingDataException(Beschreibung, "Kvs-Wert");
            return HydraulicCalculator.BerechneDruckverlust(KvsWert.Value, auslegungsVolumenstrom);
        }
    }

    /// <summary>
    /// A throttle valve, whose Kv curve over its settings comes from type data A.
    /// </summary>
    public abstract class DrosselArmaturAdapter : ArmaturAdapter
    {
        protected DrosselArmaturAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }
    }
}
