/*
 * Shared base of the sheet 17 valve adapters. It reads the product name, nominal size and Kvs
 * value straight from the VentilGrunddaten record. The type data A sub-records are exposed to
 * subclasses, and every connection is wrapped as a valve connection.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt17.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    /// <summary>
    /// Base of the drinking-water valves of VDI 3805 sheet 17.
    /// </summary>
    public abstract class ArmaturAdapterBase : ProduktAdapter<VentilGrunddaten>, IArmatur, IArmaturMitNennweite
    {
        protected ArmaturAdapterBase(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public override string Produktname => Bauteildaten.Produktname;
        public override string Beschreibung => Bauteildaten.Produktname;
        public override int Blattnummer => 17;
        public int? Nennweite => Bauteildaten.Nennweite;

        /// <summary>
        /// The stored number is read as m³/h. For example, a stored 2.5 becomes a KvWert of 2.5
        /// m³/h. An absent value stays null, so each caller decides how to handle it.
        /// </summary>
        public virtual KvWert? KvsWert => Bauteildaten.KvsWert.HasValue ? KvWert.FromM3ProH(Bauteildaten.KvsWert.Value) : (KvWert?)null;

        /// <summary>
        /// The Kv values per setting (type data A).
        /// </summary>
        protected IEnumerable<TypspezifischeDatenA> TypDatenA => Bauteildaten.SubRecords.OfType<TypspezifischeDatenA>();

        /// <summary>
        /// Each call builds new wrappers and materialises them into an array.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten() =>
            GetAnschlüsse().Select(a => new ArmaturenGeometrieAnschlussDatenAdapter(a)).ToArray();

        public override string ToString() => Beschreibung;
    }
}
