/*
 * Finds the adapter chain needed to join two pipe connections and caches it. GetAdapters first
 * asks the compatibility service whether the connections already fit. If they fit, it returns an
 * empty chain at once, and that result is never cached. If they don't fit, it builds a key from
 * all inputs and lets AdapterKombinierungsService compute the combination on a cache miss. The
 * constructor opens a caching block on the cache, and Dispose closes it.
 */
using Talrovel.Common.Collections;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using System;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    public class AdapterErmittlungsService : IAdapterErmittlungsService, IDisposable
    {
        /// <summary>
        /// Upper limit on how many adapters one combination may chain, passed to the combination
        /// service on every cache miss.
        /// </summary>
        private const int MaximaleAnzahlAdapter = 4;

        private readonly AdapterKombinierungsService _adapterKombinierungsService;
        private readonly IAnschlussKompatibilitätsService _anschlussKompatibilitätsService;
        /// <summary>
        /// Key components in order: both connections, the two flags, the extended DN range and the
        /// comma-joined list of available adapters. Tuple equality therefore depends on how the
        /// connection objects implement Equals.
        /// </summary>
        private readonly Cache<Tuple<IGeometrieAnschlussDaten, IGeometrieAnschlussDaten, bool, bool, int?, string>, AdapterKombination> _adapterKombinationsCache
            = new Cache<Tuple<IGeometrieAnschlussDaten, IGeometrieAnschlussDaten, bool, bool, int?, string>, AdapterKombination>();


        /// <summary>
        /// Opened in the constructor from the cache and kept for the service's lifetime; released
        /// only in Dispose.
        /// </summary>
        private readonly IDisposable _cachingBlock;



        public AdapterErmittlungsService(
            AdapterKombinierungsService adapterKombinierungsService, 
            IAnschlussKompatibilitätsService anschlussKompatibilitätsService)
        {
            _adapterKombinierungsService = adapterKombinierungsService;
            _anschlussKompatibilitätsService = anschlussKompatibilitätsService;
            _cachingBlock = _adapterKombinationsCache.CreateCachingBlock();
        }





        public AdapterKombination GetAdapters(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2, IEnumerable<DatanormLink> availableAdapters, bool erlaubeGleicheFormBeiMuffeNippel, bool erlaubeDnErweiterung = true, int? erweiterterDnBereich = null)
        {
            // Connections that are already compatible need no adapters, so an empty array comes
            // back before any cache lookup.
            if (_anschlussKompatibilitätsService.IsCompatibleTo(anschluss1, anschluss2, erlaubeGleicheFormBeiMuffeNippel, true))
                return new AdapterKombination { Adapters = new GerichteterAdapter[] { } };

            // The available adapters become part of the key through their ToString forms joined
            // with ",", so the same connections with a different adapter set get separate cache
            // entries.
            var key = Tuple.Create(anschluss1, anschluss2, erlaubeGleicheFormBeiMuffeNippel, erlaubeDnErweiterung, erweiterterDnBereich, String.Join(",", availableAdapters));

            // The factory only runs when the key is not yet cached; it passes the same arguments
            // through, plus the adapter limit of 4.
            return _adapterKombinationsCache.GetValue(key, () => {
                return _adapterKombinierungsService.ErmittleAdapterKombination(anschluss1, anschluss2, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, erlaubeDnErweiterung, erweiterterDnBereich, MaximaleAnzahlAdapter);
            });
                        
        }








        #region IDisposable Support
        public void Dispose()
        {
            _cachingBlock?.Dispose();
        }
        #endregion


    }
}
