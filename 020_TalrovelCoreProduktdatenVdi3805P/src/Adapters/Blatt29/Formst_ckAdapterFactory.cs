/*
 * Chooses and builds the adapter object for a Blatt 29 fitting. It first loads the fitting data
 * from the article's TGA number. It then turns each connection subrecord's resistance code into a
 * constructor function through a static table. All connections must lead to the same function,
 * which is then called. Some of these functions load the fitting data again to pick a subclass,
 * either by type number or by branching shape.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDI3805.Services;
using Talrovel.VDIErweiterungen.Model.Blatt29;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29
{
    public class FormstückAdapterFactory
    {
        /// <summary>
        /// Several codes share one constructor function, so a fitting whose connections carry
        /// different codes still gets one adapter as long as the codes map to the same function. A
        /// code that is missing from this table makes the lookup in GetAdapterConstructor throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<EinzelwiderstandsKurzzeichen, Func<DatanormLink, Produktelemetdaten, Blatt29ErweiterungsDaten, string, ProduktAdapter<Produktelemetdaten>>> _adapterConstructors =
            new Dictionary<EinzelwiderstandsKurzzeichen, Func<DatanormLink, Produktelemetdaten, Blatt29ErweiterungsDaten, string, ProduktAdapter<Produktelemetdaten>>>
            {
                {EinzelwiderstandsKurzzeichen.Doppelmuffenkrümmer, CreateFormstückMit2AnschlüssenAdapter},
                {EinzelwiderstandsKurzzeichen.XDoppelmuffenkrümmer, CreateFormstückMit2AnschlüssenAdapter},
                {EinzelwiderstandsKurzzeichen.Adapter, CreateAdapterAdapter},
                {EinzelwiderstandsKurzzeichen.AdapterMitDichtring, CreateAdapterAdapter},
                {EinzelwiderstandsKurzzeichen.Doppelmuffenverzweigung, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.TFormstück, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.VerteilerDichtmittelSchneidringDichtringInnenInnen, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.VerteilerDichtmittelSchneidringDichtringAußenInnen, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.VerteilerDichtmittelMitDichtring, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.VerteilerDichtmittelSchneidringDichtringAußenAußen, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.HydraulischeWeiche, CreateFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.Reduzierung, CreateFormstückMit2AnschlüssenAdapter},
                {EinzelwiderstandsKurzzeichen.KreuzformstückGelötet, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.KreuzformstückGeklemmt, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.Kompensator, CreateFormstückMit2AnschlüssenAdapter},
                {EinzelwiderstandsKurzzeichen.KrümmerDichtringAußenAußen, CreateFormstückMit2AnschlüssenAdapter},
                {EinzelwiderstandsKurzzeichen.RücklaufverschraubungMitAußengewinde, CreateFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.AnschlussbogenMitInnengewindeFließrichtungVorwärts, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.AnschlussbogenMitInnengewindeFließrichtungRückwärts, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.AnschlussbogenMitInnengewindeFließrichtungSeitlich, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.AbgangsensorMitInnenGewindeFließrichtungVorwärts, CreateVerzweigungsFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.InlinerFußstück, CreateInlinerFußstückAdapter},
                {EinzelwiderstandsKurzzeichen.InlinerKopfstück, CreateInlinerKopfstückAdapter},
                {EinzelwiderstandsKurzzeichen.RücklaufverschraubungMitInnenGewinde, CreateFormstückAdapter},
                {EinzelwiderstandsKurzzeichen.BelüftungsVentil, CreateBelüftungsVentilAdapter},
            };

        /// <summary>
        /// The extension data parameter only matches the table's delegate signature. Of the
        /// functions here, only CreateBelüftungsVentilAdapter passes it on.
        /// </summary>
        private static FormstückMit2AnschlüssenAdapter CreateFormstückMit2AnschlüssenAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten,
            string hersteller)
        {
            return new FormstückMit2AnschlüssenAdapter(datanormLink, bauteildaten, hersteller);
        }

        /// <summary>
        /// Loads the fitting data again because the table signature carries only the link and
        /// product data. The Typ field then decides between the two adapter classes.
        /// </summary>
        private static AdapterBase CreateAdapterAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            var formstückdaten = GetAbmessungsbezogeneFormstückdaten(datanormLink, bauteildaten);

            // Reinigungsöffnungen sind nach VDI 3805-29 auch als Adapter klassifiziert.
            if (formstückdaten.Typ == 19)
                return new ReinigungsÖffnungAdapter(datanormLink, bauteildaten, hersteller);
            else
                return new AdapterAdapter(datanormLink, bauteildaten, hersteller);
        }

        /// <summary>
        /// The only constructor function that hands the extension data to the adapter it builds.
        /// </summary>
        private static BelüftungsVentilAdapter CreateBelüftungsVentilAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten,
            string hersteller)
        {
            return new BelüftungsVentilAdapter(datanormLink, bauteildaten, erweiterungsDaten, hersteller);
        }

        private static FormstückAdapter CreateFormstückAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            return new FormstückAdapter(datanormLink, bauteildaten, hersteller);
        }

        private static InlinerFußstückAdapter CreateInlinerFußstückAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten,
            string hersteller)
        {
            return new InlinerFußstückAdapter(datanormLink, bauteildaten, hersteller);
        }

        private static InlinerKopfstückAdapter CreateInlinerKopfstückAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten,
            string hersteller)
        {
            return new InlinerKopfstückAdapter(datanormLink, bauteildaten, hersteller);
        }

        /// <summary>
        /// Maps each connection's code to its table entry, then uses Distinct and Single. For
        /// example, TFormstück and Doppelmuffenverzweigung connections both map to
        /// CreateVerzweigungsFormstückAdapter, so one function is returned. Adapter together with
        /// Reduzierung gives two distinct functions, and Single then throws
        /// InvalidOperationException. Single also throws when the fitting has no connection
        /// subrecords.
        /// </summary>
        private static Func<DatanormLink, Produktelemetdaten, Blatt29ErweiterungsDaten, string, ProduktAdapter<Produktelemetdaten>>
            GetAdapterConstructor(AbmessungsbezogeneFormstückdaten abmessungsbezogeneFormstückdaten)
        {
            return (from a in abmessungsbezogeneFormstückdaten.SubRecords.OfType<AbmessungsbezogeneFormstückAnschlussdaten>()
                       select a.GetEinzelwiderstandsKurzzeichen()).Select(kurzzeichen => _adapterConstructors[kurzzeichen]).Distinct().
                   Single();
        }

        /// <summary>
        /// The branching type is worked out from all connection records together. Kreuz yields a
        /// cross adapter, and every other value falls through to the T-piece adapter.
        /// </summary>
        private static FormstückAdapter CreateVerzweigungsFormstückAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten,
            string hersteller)
        {
            var verzweigungsBauteilTyp =
                VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping.GetVerzweigungsBauteilTyp(GetAbmessungsbezogeneFormstückdaten(datanormLink, bauteildaten).SubRecords
                    .OfType<AbmessungsbezogeneFormstückAnschlussdaten>());
            switch (verzweigungsBauteilTyp)
            {
                case VerzweigungsBauteilTyp.Kreuz:
                    return new KreuzFormStückAdapter(datanormLink, bauteildaten, hersteller);
                default:
                    return new TformStückAdapter(datanormLink, bauteildaten, hersteller);
            }
        }

        /// <summary>
        /// Performs the same lookup as the helper in FormstückAdapter. It returns the result
        /// directly, without that helper's null check and its InvalidOperationException.
        /// </summary>
        private static AbmessungsbezogeneFormstückdaten GetAbmessungsbezogeneFormstückdaten(DatanormLink datanormLink, Produktelemetdaten bauteildaten)
        {
            return TgaNumberCalculationService.
                GetTgaNummer<Blatt29TgaNummer>(bauteildaten, datanormLink.ArtikelId).AbmessungsbezogeneFormstückdaten;
        }

        /// <summary>
        /// Entry point of the factory. The fitting data is loaded here to pick the constructor, and
        /// the chosen adapter loads it again itself on first access.
        /// </summary>
        public static ProduktAdapter<Produktelemetdaten> CreateAdapter(DatanormLink datanormLink, Produktelemetdaten bauteildaten, Blatt29ErweiterungsDaten erweiterungsDaten, string hersteller)
        {
            return GetAdapterConstructor(GetAbmessungsbezogeneFormstückdaten(datanormLink, bauteildaten)).Invoke(datanormLink, bauteildaten, erweiterungsDaten, hersteller);
        }
    }
}
