namespace Talrovel.VDI_Blatt6.Properties {
    using System;

    /// <summary>
    /// Strongly typed access to the texts of Localization.resx.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Localization {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Localization() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Talrovel.VDI_Blatt6.Properties.Localization", typeof(Localization).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Anschlussart {
            get { return ResourceManager.GetString("Anschlussart", resourceCulture); }
        }

        internal static string Anschlussvariante {
            get { return ResourceManager.GetString("Anschlussvariante", resourceCulture); }
        }

        internal static string Anstrichfläche {
            get { return ResourceManager.GetString("Anstrichfläche", resourceCulture); }
        }

        internal static string Artikelnummern {
            get { return ResourceManager.GetString("Artikelnummern", resourceCulture); }
        }

        internal static string Bauhöhe {
            get { return ResourceManager.GetString("Bauhöhe", resourceCulture); }
        }

        internal static string Baulänge {
            get { return ResourceManager.GetString("Baulänge", resourceCulture); }
        }

        internal static string Bautiefe {
            get { return ResourceManager.GetString("Bautiefe", resourceCulture); }
        }

        internal static string Blindlänge {
            get { return ResourceManager.GetString("Blindlänge", resourceCulture); }
        }

        internal static string Cat_Artikelnummern {
            get { return ResourceManager.GetString("Cat_Artikelnummern", resourceCulture); }
        }

        internal static string Cat_Attribute {
            get { return ResourceManager.GetString("Cat_Attribute", resourceCulture); }
        }

        internal static string Cat_BasisDaten {
            get { return ResourceManager.GetString("Cat_BasisDaten", resourceCulture); }
        }

        internal static string Cat_Druckverlust {
            get { return ResourceManager.GetString("Cat_Druckverlust", resourceCulture); }
        }

        internal static string Cat_FestZubh {
            get { return ResourceManager.GetString("Cat_FestZubh", resourceCulture); }
        }

        internal static string Cat_Heizkörperauswahl {
            get { return ResourceManager.GetString("Cat_Heizkörperauswahl", resourceCulture); }
        }

        internal static string Cat_Minderleistungen {
            get { return ResourceManager.GetString("Cat_Minderleistungen", resourceCulture); }
        }

        internal static string Cat_OptZubh {
            get { return ResourceManager.GetString("Cat_OptZubh", resourceCulture); }
        }

        internal static string Cat_Product {
            get { return ResourceManager.GetString("Cat_Product", resourceCulture); }
        }

        internal static string Cat_TechBasisDaten {
            get { return ResourceManager.GetString("Cat_TechBasisDaten", resourceCulture); }
        }

        internal static string CheckedlistboxEditor_AllSelected {
            get { return ResourceManager.GetString("CheckedlistboxEditor_AllSelected", resourceCulture); }
        }

        internal static string CheckedlistboxEditor_NSelected {
            get { return ResourceManager.GetString("CheckedlistboxEditor_NSelected", resourceCulture); }
        }

        internal static string CheckedlistboxEditor_NoSelected {
            get { return ResourceManager.GetString("CheckedlistboxEditor_NoSelected", resourceCulture); }
        }

        internal static string Datanorm {
            get { return ResourceManager.GetString("Datanorm", resourceCulture); }
        }

        internal static string DatensatzKannNichtImportiertWerdenZurZeitNurBlatt6 {
            get { return ResourceManager.GetString("DatensatzKannNichtImportiertWerdenZurZeitNurBlatt6", resourceCulture); }
        }

        internal static string DenType_BadHzk {
            get { return ResourceManager.GetString("DenType_BadHzk", resourceCulture); }
        }

        internal static string DenType_KompaktHzk {
            get { return ResourceManager.GetString("DenType_KompaktHzk", resourceCulture); }
        }

        internal static string DenType_KompaktHzk_X2 {
            get { return ResourceManager.GetString("DenType_KompaktHzk_X2", resourceCulture); }
        }

        internal static string DenType_Konvektor {
            get { return ResourceManager.GetString("DenType_Konvektor", resourceCulture); }
        }

        internal static string DenType_NotSpecified {
            get { return ResourceManager.GetString("DenType_NotSpecified", resourceCulture); }
        }

        internal static string DenType_PlattenHzk {
            get { return ResourceManager.GetString("DenType_PlattenHzk", resourceCulture); }
        }

        internal static string DenType_Radiator {
            get { return ResourceManager.GetString("DenType_Radiator", resourceCulture); }
        }

        internal static string Desc_Anschlussart {
            get { return ResourceManager.GetString("Desc_Anschlussart", resourceCulture); }
        }

        internal static string Desc_Anschlussvariante {
            get { return ResourceManager.GetString("Desc_Anschlussvariante", resourceCulture); }
        }

        internal static string Desc_Anstrichfläche {
            get { return ResourceManager.GetString("Desc_Anstrichfläche", resourceCulture); }
        }

        internal static string Desc_Artikelnummern {
            get { return ResourceManager.GetString("Desc_Artikelnummern", resourceCulture); }
        }

        internal static string Desc_BH {
            get { return ResourceManager.GetString("Desc_BH", resourceCulture); }
        }

        internal static string Desc_BL {
            get { return ResourceManager.GetString("Desc_BL", resourceCulture); }
        }

        internal static string Desc_BT {
            get { return ResourceManager.GetString("Desc_BT", resourceCulture); }
        }

        internal static string Desc_Blindlänge {
            get { return ResourceManager.GetString("Desc_Blindlänge", resourceCulture); }
        }

        internal static string Desc_Datanorm {
            get { return ResourceManager.GetString("Desc_Datanorm", resourceCulture); }
        }

        internal static string Desc_Differenzlänge {
            get { return ResourceManager.GetString("Desc_Differenzlänge", resourceCulture); }
        }

        internal static string Desc_Druckabfall {
            get { return ResourceManager.GetString("Desc_Druckabfall", resourceCulture); }
        }

        internal static string Desc_Druckstufe {
            get { return ResourceManager.GetString("Desc_Druckstufe", resourceCulture); }
        }

        internal static string Desc_EAN {
            get { return ResourceManager.GetString("Desc_EAN", resourceCulture); }
        }

        internal static string Desc_FestZubh {
            get { return ResourceManager.GetString("Desc_FestZubh", resourceCulture); }
        }

        internal static string Desc_Gewicht {
            get { return ResourceManager.GetString("Desc_Gewicht", resourceCulture); }
        }

        internal static string Desc_Gliederanzahl {
            get { return ResourceManager.GetString("Desc_Gliederanzahl", resourceCulture); }
        }

        internal static string Desc_HeizkörperTypbezeichnung {
            get { return ResourceManager.GetString("Desc_HeizkörperTypbezeichnung", resourceCulture); }
        }

        internal static string Desc_Heizkörperart {
            get { return ResourceManager.GetString("Desc_Heizkörperart", resourceCulture); }
        }

        internal static string Desc_Heizkörperexponent {
            get { return ResourceManager.GetString("Desc_Heizkörperexponent", resourceCulture); }
        }

        internal static string Desc_Hersteller {
            get { return ResourceManager.GetString("Desc_Hersteller", resourceCulture); }
        }

        internal static string Desc_HzkArt {
            get { return ResourceManager.GetString("Desc_HzkArt", resourceCulture); }
        }

        internal static string Desc_HzkTyp {
            get { return ResourceManager.GetString("Desc_HzkTyp", resourceCulture); }
        }

        internal static string Desc_Kennung {
            get { return ResourceManager.GetString("Desc_Kennung", resourceCulture); }
        }

        internal static string Desc_Kommentar {
            get { return ResourceManager.GetString("Desc_Kommentar", resourceCulture); }
        }

        internal static string Desc_Kv_Anschluss {
            get { return ResourceManager.GetString("Desc_Kv_Anschluss", resourceCulture); }
        }

        internal static string Desc_Kürzel {
            get { return ResourceManager.GetString("Desc_Kürzel", resourceCulture); }
        }

        internal static string Desc_ML_Anschluss {
            get { return ResourceManager.GetString("Desc_ML_Anschluss", resourceCulture); }
        }

        internal static string Desc_ML_Blind {
            get { return ResourceManager.GetString("Desc_ML_Blind", resourceCulture); }
        }

        internal static string Desc_ML_Obfl {
            get { return ResourceManager.GetString("Desc_ML_Obfl", resourceCulture); }
        }

        internal static string Desc_ML_Zubh {
            get { return ResourceManager.GetString("Desc_ML_Zubh", resourceCulture); }
        }

        internal static string Desc_Minderleistung {
            get { return ResourceManager.GetString("Desc_Minderleistung", resourceCulture); }
        }

        internal static string Desc_Mindestmassenstrom {
            get { return ResourceManager.GetString("Desc_Mindestmassenstrom", resourceCulture); }
        }

        internal static string Desc_Norm_Wärmeleistung {
            get { return ResourceManager.GetString("Desc_Norm_Wärmeleistung", resourceCulture); }
        }

        internal static string Desc_Oberfläche {
            get { return ResourceManager.GetString("Desc_Oberfläche", resourceCulture); }
        }

        internal static string Desc_Oberflächenvariante {
            get { return ResourceManager.GetString("Desc_Oberflächenvariante", resourceCulture); }
        }

        internal static string Desc_Registriernummer {
            get { return ResourceManager.GetString("Desc_Registriernummer", resourceCulture); }
        }

        internal static string Desc_RevDatum {
            get { return ResourceManager.GetString("Desc_RevDatum", resourceCulture); }
        }

        internal static string Desc_StLB {
            get { return ResourceManager.GetString("Desc_StLB", resourceCulture); }
        }

        internal static string Desc_Strahlungsanteil {
            get { return ResourceManager.GetString("Desc_Strahlungsanteil", resourceCulture); }
        }

        internal static string Desc_TGA {
            get { return ResourceManager.GetString("Desc_TGA", resourceCulture); }
        }

        internal static string Desc_Verfügbarkeit {
            get { return ResourceManager.GetString("Desc_Verfügbarkeit", resourceCulture); }
        }

        internal static string Desc_Wasserinhalt {
            get { return ResourceManager.GetString("Desc_Wasserinhalt", resourceCulture); }
        }

        internal static string Desc_Zeta {
            get { return ResourceManager.GetString("Desc_Zeta", resourceCulture); }
        }

        internal static string Desc_Zubh {
            get { return ResourceManager.GetString("Desc_Zubh", resourceCulture); }
        }

        internal static string Desc_Zusatzgewicht {
            get { return ResourceManager.GetString("Desc_Zusatzgewicht", resourceCulture); }
        }

        internal static string Differenzlänge {
            get { return ResourceManager.GetString("Differenzlänge", resourceCulture); }
        }

        internal static string Druckabfall {
            get { return ResourceManager.GetString("Druckabfall", resourceCulture); }
        }

        internal static string Druckstufe {
            get { return ResourceManager.GetString("Druckstufe", resourceCulture); }
        }

        internal static string EAN {
            get { return ResourceManager.GetString("EAN", resourceCulture); }
        }

        internal static string Error {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        internal static string FortranParseException {
            get { return ResourceManager.GetString("FortranParseException", resourceCulture); }
        }

        internal static string GeneralErrorArticleNumberGeneration {
            get { return ResourceManager.GetString("GeneralErrorArticleNumberGeneration", resourceCulture); }
        }

        internal static string Gewicht {
            get { return ResourceManager.GetString("Gewicht", resourceCulture); }
        }

        internal static string Gliederanzahl {
            get { return ResourceManager.GetString("Gliederanzahl", resourceCulture); }
        }

        internal static string HeizkörperTypbezeichnung {
            get { return ResourceManager.GetString("HeizkörperTypbezeichnung", resourceCulture); }
        }

        internal static string Heizkörperart {
            get { return ResourceManager.GetString("Heizkörperart", resourceCulture); }
        }

        internal static string Heizkörperexponent {
            get { return ResourceManager.GetString("Heizkörperexponent", resourceCulture); }
        }

        internal static string Heizkörpertyp {
            get { return ResourceManager.GetString("Heizkörpertyp", resourceCulture); }
        }

        internal static string Hersteller {
            get { return ResourceManager.GetString("Hersteller", resourceCulture); }
        }

        internal static string HzkArt {
            get { return ResourceManager.GetString("HzkArt", resourceCulture); }
        }

        internal static string HzkPath_Abort {
            get { return ResourceManager.GetString("HzkPath_Abort", resourceCulture); }
        }

        internal static string HzkPath_CreateDirectory {
            get { return ResourceManager.GetString("HzkPath_CreateDirectory", resourceCulture); }
        }

        internal static string HzkPath_Created {
            get { return ResourceManager.GetString("HzkPath_Created", resourceCulture); }
        }

        internal static string HzkPath_Error {
            get { return ResourceManager.GetString("HzkPath_Error", resourceCulture); }
        }

        internal static string HzkPath_ErrorCreatingPath {
            get { return ResourceManager.GetString("HzkPath_ErrorCreatingPath", resourceCulture); }
        }

        internal static string HzkPath_PathCreated {
            get { return ResourceManager.GetString("HzkPath_PathCreated", resourceCulture); }
        }

        internal static string HzkTyp {
            get { return ResourceManager.GetString("HzkTyp", resourceCulture); }
        }

        internal static string ImportDurchAnwenderAbgebrochen {
            get { return ResourceManager.GetString("ImportDurchAnwenderAbgebrochen", resourceCulture); }
        }

        internal static string ImportFehlgeschlagenUrsache {
            get { return ResourceManager.GetString("ImportFehlgeschlagenUrsache", resourceCulture); }
        }

        internal static string ImportVDI_HstDoppeltErr1 {
            get { return ResourceManager.GetString("ImportVDI_HstDoppeltErr1", resourceCulture); }
        }

        internal static string ImportVDI_HstDoppeltErr2 {
            get { return ResourceManager.GetString("ImportVDI_HstDoppeltErr2", resourceCulture); }
        }

        internal static string Index_Error {
            get { return ResourceManager.GetString("Index_Error", resourceCulture); }
        }

        internal static string InternalError {
            get { return ResourceManager.GetString("InternalError", resourceCulture); }
        }

        internal static string Kennung {
            get { return ResourceManager.GetString("Kennung", resourceCulture); }
        }

        internal static string Kommentar {
            get { return ResourceManager.GetString("Kommentar", resourceCulture); }
        }

        internal static string Kv_Anschluss {
            get { return ResourceManager.GetString("Kv_Anschluss", resourceCulture); }
        }

        internal static string Kv_Wert {
            get { return ResourceManager.GetString("Kv_Wert", resourceCulture); }
        }

        internal static string Kürzel {
            get { return ResourceManager.GetString("Kürzel", resourceCulture); }
        }

        internal static string LoadDS {
            get { return ResourceManager.GetString("LoadDS", resourceCulture); }
        }

        internal static string ML_Anschluss {
            get { return ResourceManager.GetString("ML_Anschluss", resourceCulture); }
        }

        internal static string ML_Blind {
            get { return ResourceManager.GetString("ML_Blind", resourceCulture); }
        }

        internal static string ML_Obfl {
            get { return ResourceManager.GetString("ML_Obfl", resourceCulture); }
        }

        internal static string ML_Zubh {
            get { return ResourceManager.GetString("ML_Zubh", resourceCulture); }
        }

        internal static string Minderleistung {
            get { return ResourceManager.GetString("Minderleistung", resourceCulture); }
        }

        internal static string Mindestmassenstrom {
            get { return ResourceManager.GetString("Mindestmassenstrom", resourceCulture); }
        }

        internal static string Norm_Wärmeleistung {
            get { return ResourceManager.GetString("Norm_Wärmeleistung", resourceCulture); }
        }

        internal static string NotSpecified {
            get { return ResourceManager.GetString("NotSpecified", resourceCulture); }
        }

        internal static string Oberfläche {
            get { return ResourceManager.GetString("Oberfläche", resourceCulture); }
        }

        internal static string Oberflächenvariante {
            get { return ResourceManager.GetString("Oberflächenvariante", resourceCulture); }
        }

        internal static string RecordNotFoundError {
            get { return ResourceManager.GetString("RecordNotFoundError", resourceCulture); }
        }

        internal static string Registriernummer {
            get { return ResourceManager.GetString("Registriernummer", resourceCulture); }
        }

        internal static string RevDatum {
            get { return ResourceManager.GetString("RevDatum", resourceCulture); }
        }

        internal static string Sektionslänge {
            get { return ResourceManager.GetString("Sektionslänge", resourceCulture); }
        }

        internal static string StLB {
            get { return ResourceManager.GetString("StLB", resourceCulture); }
        }

        internal static string Strahlungsanteil {
            get { return ResourceManager.GetString("Strahlungsanteil", resourceCulture); }
        }

        internal static string TGA {
            get { return ResourceManager.GetString("TGA", resourceCulture); }
        }

        internal static string Typ {
            get { return ResourceManager.GetString("Typ", resourceCulture); }
        }

        internal static string VDIManager {
            get { return ResourceManager.GetString("VDIManager", resourceCulture); }
        }

        internal static string Verfügbarkeit {
            get { return ResourceManager.GetString("Verfügbarkeit", resourceCulture); }
        }

        internal static string Wasserinhalt {
            get { return ResourceManager.GetString("Wasserinhalt", resourceCulture); }
        }

        internal static string Zeta {
            get { return ResourceManager.GetString("Zeta", resourceCulture); }
        }

        internal static string Zusatzgewicht {
            get { return ResourceManager.GetString("Zusatzgewicht", resourceCulture); }
        }

        internal static string desc_Kv_Wert {
            get { return ResourceManager.GetString("desc_Kv_Wert", resourceCulture); }
        }

        internal static string desc_Sektionslänge {
            get { return ResourceManager.GetString("desc_Sektionslänge", resourceCulture); }
        }
    }
}
