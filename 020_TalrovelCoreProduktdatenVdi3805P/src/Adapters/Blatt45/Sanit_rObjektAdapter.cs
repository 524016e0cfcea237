/*
 * Adapts sheet 45 sanitary object base data to ISanitärObjekt on top of the shared ProduktAdapter.
 * Name and description both come from the product description, and the object type is read from
 * the index of the grandparent record. The drain flow Du comes from the maximum drain capacity in
 * litres per second. The only geometry connection reported is the drain connection, found lazily
 * among the base class's cached connections.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.SanitärObjekte;
using Talrovel.VDI3805.Blatt45.Records;
using Talrovel.VDI3805.Records;
using Talrovel.VDI3805.Tools;
using SanitärObjektTypEnum = Talrovel.VDI3805.Blatt45.SanitärObjektTyp;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt45
{
    public class SanitärObjektAdapter : ProduktAdapter<SanitärobjekteGrunddaten>, ISanitärObjekt
    {
        private GeometrieAnschlussDatenAdapter _abwasserAnschluss;

        public SanitärObjektAdapter(DatanormLink datanormLink, SanitärobjekteGrunddaten bauteildaten, string hersteller) : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public override string Produktname => this.Bauteildaten.Produktbeschreibung;

        public override string Beschreibung => this.Bauteildaten.Produktbeschreibung;

        public override int Blattnummer => 45;

        /// <summary>
        /// Casts the grandparent record to an indexed record and reads its index as the type enum.
        /// Gives null when no description attribute is returned for that value.
        /// </summary>
        public string SanitärObjektTyp => ((SanitärObjektTypEnum)((Vdi3805RecordIndexed)Bauteildaten.ParentRecord.ParentRecord).Index.Value).TryGetAttribute<EnumDescriptionAttribute>()?.Name;

        public Volumenstrom Du
        {
            get
            {
                // Without a maximum drain capacity there is no Du, so the getter throws instead of
                // returning zero.
                if (!Bauteildaten.MaxAblaufleistung.HasValue)
                {
                    throw new MissingDataException(Beschreibung, "Ablaufleistung fehlt.");
                }

                return Volumenstrom.FromLtrProSek(Bauteildaten.MaxAblaufleistung.Value);
            }
        }

        public GeometrieAnschlussDatenAdapter AbwasserAnschluss
        {
            get
            {
                // Cached after first access. First throws when no connection has function "A", so
                // such a product also fails when Anschlüsse is read.
                return _abwasserAnschluss ?? (_abwasserAnschluss = new GeometrieAnschlussDatenAdapter(GetAnschlüsse().First(a => a.Anschlussfunktion == "A")));
            }
        }

        IGeometrieAnschlussDaten ISanitärObjekt.AbwasserAnschluss => AbwasserAnschluss;

        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            return new[]
            {
                AbwasserAnschluss
            };
        }
    }
}
