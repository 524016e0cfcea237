/*
 * Turns a Blatt 29 product-element record into a Rohr product. It first finds the length record
 * through the TGA number derived from the article id. It then maps a RohrAdapter over that record
 * onto a new Rohr with AutoMapper.
 */
using AutoMapper;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDI3805.Services;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29
{
    public class RohrAdapterFactory
    {
        static RohrAdapterFactory()
        {
            // Runs once before the type is first used, so the IRohr-to-Rohr map exists before any
            // CreateAdapter call.
            Mapper.CreateMap<IRohr, Rohr>();
        }

        public static IProdukt CreateAdapter(DatanormLink datanormLink, Produktelemetdaten produktelementdaten, string hersteller)
        {
            var längenbezogeneRohrdaten = GetLängenbezogeneRohrdaten(datanormLink, produktelementdaten);

            // Mapping reads the adapter's matching properties, so data errors thrown by those
            // getters can surface here.
            return Mapper.Map<Rohr>(new RohrAdapter(datanormLink, längenbezogeneRohrdaten, hersteller));
        }

        public static LängenbezogeneRohrdaten GetLängenbezogeneRohrdaten(DatanormLink datanormLink, Produktelemetdaten bauteildaten)
        {
            var tgaNummer = TgaNumberCalculationService.GetTgaNummer<Blatt29TgaNummer>(bauteildaten, datanormLink.ArtikelId);

            return tgaNummer.LängenbezogeneRohrdaten;
        }
    }
}
