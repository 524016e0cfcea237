/*
 * Base for Blatt 29 pipe-system product adapters. It derives descriptive strings from the
 * Produktelemetdaten record and its parent chain, fixes the sheet number to 29, and leaves the
 * fitting description and the single-resistance code string to subclasses.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

public abstract class RohrSystemAdapter : ProduktAdapter<Records.Produktelemetdaten>
{
    protected RohrSystemAdapter(DatanormLink datanormLink, Records.Produktelemetdaten bauteildaten, string hersteller)
        : base(datanormLink, bauteildaten, hersteller)
    { }

    /// <summary>
    /// Casts Bauteildaten to Blatt01.Bauteildaten and reads the Produktbezeichnung of the
    /// grandparent record. If the record has another type, the direct cast throws
    /// InvalidCastException.
    /// </summary>
    public string Einsatzbereich => ((Talrovel.VDI3805.Blatt01.Bauteildaten)Bauteildaten).ParentRecord.ParentRecord.Produktbezeichnung;

    public override string Produktname => Bauteildaten.Produktname;

    /// <summary>
    /// Uses the same chain one level lower: the parent record must be a ProduktHauptgruppeI.
    /// Rohrsystem therefore names the parent, while Einsatzbereich names the parent's parent.
    /// </summary>
    public string Rohrsystem => ((ProduktHauptgruppeI)((Talrovel.VDI3805.Blatt01.Bauteildaten)Bauteildaten).ParentRecord).Produktbezeichnung;

    public string Formteil => GetFormteilBezeichnung();

    public override int Blattnummer => 29;

    protected abstract string GetFormteilBezeichnung();

    public abstract string EinzelwiderstandsKurzzeichenAsString { get; }
}
