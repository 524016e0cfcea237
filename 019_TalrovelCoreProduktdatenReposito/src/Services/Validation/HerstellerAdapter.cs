/*
 * Three adapter types that add no behaviour. Each constructor passes its arguments unchanged to
 * its base adapter, so everything they report comes from those base classes.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDIErweiterungen.Model.Blatt17;

namespace Talrovel.Core.Produktdaten.Repository
{
    /// <summary>
    /// Connection of the DN 63 PE-X to Rp adapter.
    /// </summary>
    public class Dn63Pex2RpAdapter : GeometrieAnschlussDatenAdapter
    {
        /// <summary>
        /// Connection data is wrapped exactly as the base adapter does it.
        /// </summary>
        public Dn63Pex2RpAdapter(Anschlussdaten anschlussdaten) : base(anschlussdaten)
        {
        }
    }

    /// <summary>
    /// Regulating cap of a tap.
    /// </summary>
    public class ReglerkappenAdapter : EntnahmeArmaturAdapter
    {
        /// <summary>
        /// Built from the same catalogue data as any tap adapter.
        /// </summary>
        public ReglerkappenAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller, Blatt17ErweiterungsDaten erweiterungsDaten)
            : base(datanormLink, bauteildaten, hersteller, erweiterungsDaten)
        {
        }
    }

    /// <summary>
    /// Fitting that extends a nominal width.
    /// </summary>
    public class DnErweiterungsFormstück : FormstückMit2AnschlüssenAdapter
    {
        /// <summary>
        /// Built from the same data as any fitting with two connections.
        /// </summary>
        public DnErweiterungsFormstück(DatanormLink datanormLink, Produktelemetdaten produktelementdaten, string hersteller)
            : base(datanormLink, produktelementdaten, hersteller)
        {
        }
    }
}
