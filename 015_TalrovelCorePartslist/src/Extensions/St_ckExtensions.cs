/*
 * Creates copies of Stück items and fills them with data from a Datanorm Artikel. Clone registers
 * a Stück-to-Stück map with AutoMapper's static Mapper on its first call, using a static flag,
 * then maps the item. It copies each DynamicProperties entry into the copy by key. SetArtikelDaten
 * overwrites the description, unit, price and assembly time.
 */
using System;
using AutoMapper;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Partslist.Extensions
{
    public static class StückExtensions
    {
        private static bool _initedMap = false;

        public static Stück Clone(this Stück stück)
        {
            
            if (!_initedMap)
            {
                Mapper.CreateMap<Stück, Stück>();
                _initedMap = true;
            }
            
            var kopie = Mapper.Map<Stück>(stück);

            foreach (var item in stück.DynamicProperties)
            {
                kopie.DynamicProperties[item.Key] = item.Value;
            }

            return kopie;
        }

        public static void SetArtikelDaten(this Stück stück, Artikel artikel, decimal preis)
        {
            stück.ArtikelBezeichnung = artikel.Kurztext1 + " " + artikel.Kurztext2;
            stück.MengenEinheit = artikel.Mengeneinheit;
            stück.Einzelpreis = preis;
            // If LeistungsSatz or its minutes value is null, the assembly time is zero; 30 minutes
            // gives a 30-minute TimeSpan.
            stück.MontageZeit = TimeSpan.FromMinutes(artikel.LeistungsSatz?.ArbeitszeitInMinuten ?? 0);
        }
    }
}
