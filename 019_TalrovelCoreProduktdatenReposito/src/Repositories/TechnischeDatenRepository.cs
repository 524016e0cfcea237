/*
 * Resolves Datanorm links to product objects by asking every registered technical-data provider
 * and caching each link's results under its text form. All typed getters funnel through
 * GetProdukte, which fails with ProduktNotFoundException as soon as one link yields no product,
 * then narrow the array by interface type. Single-product lookups add a second check that
 * separates an unknown link from a link whose products are all of the wrong type. The first
 * GetProdukte call on an instance also publishes a one-time progress event.
 */
using Talrovel.Common;
using Talrovel.Common.Collections;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Produktdaten.Repository.Repositories
{
    public class TechnischeDatenRepository : ITechnischeDatenRepository
    {
        /// <summary>
        /// Every lookup asks all of these providers in array order and concatenates whatever each
        /// returns for the link.
        /// </summary>
        private readonly ITechnischeDatenProvider[] _technischeDatenProviders;

        /// <summary>
        /// Maps a link's ToString text to the non-null products all providers returned for it, so
        /// repeated lookups of the same link skip the providers.
        /// </summary>
        private readonly Cache<string, IProdukt[]> _getProduktCache = new Cache<string, IProdukt[]>();
        private readonly ProgressManager _talrovelEventAggregator;

        /// <summary>
        /// Cleared by the first GetProdukte call, so the loading progress event is published at
        /// most once per instance.
        /// </summary>
        private bool _istErsterAufruf = true;

        public TechnischeDatenRepository(ITechnischeDatenProvider[] technischeDatenProviders, ProgressManager talrovelEventAggregator)
        {
			_technischeDatenProviders = technischeDatenProviders;
            _talrovelEventAggregator = talrovelEventAggregator;
            // Opens a caching block on the product cache as soon as the repository is built.
            CreateProduktCachingBlock();
        }

        public IEnumerable<IRohr> GetRohre(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IRohr>();
        }

        public IEnumerable<IFormstück> GetFormstücke(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IFormstück>();
        }

        public IEnumerable<IAdapter> GetAdapters(IEnumerable<DatanormLink> datanormLinks, params EinzelwiderstandsKurzzeichen[] einzelwiderstandsKurzzeichen)
        {
            // Keeps only adapters whose short code is among the given codes; calling it with no
            // codes yields an empty result.
            return GetProdukte(datanormLinks).OfType<IAdapter>().Where(a => einzelwiderstandsKurzzeichen.Contains(a.EinzelwiderstandsKurzzeichen));
        }

        private IDisposable CreateProduktCachingBlock()
        {
            return _getProduktCache.CreateCachingBlock();
        }

        public IEnumerable<TProdukt> GetAlleProdukte<TProdukt>() where TProdukt : class, IProdukt
        {
            // Reads each provider's full catalogue directly, bypassing the per-link cache and the
            // not-found check.
            return _technischeDatenProviders.SelectMany(datenProvider => datenProvider.GetAlleProdukte().OfType<TProdukt>());
        }

        public IProdukt GetProdukt(DatanormLink datanormLink, Type type)
        {
            // A null type accepts any product, so only a link without products can fail.
            if (type == null)
            {
                type = typeof(IProdukt);
            }
            var produkte = GetProdukte(new[] { datanormLink }).ToArray();
            var produkteVonTyp = produkte.Where(p => type.IsInstanceOfType(p)).ToArray();

            // The first product of any type is passed on so the wrong-type error can name what the
            // link actually resolved to.
            return GetProduktHelper(datanormLink, type, produkte.FirstOrDefault(), produkteVonTyp);
        }

        public TProdukt GetProdukt<TProdukt>(DatanormLink datanormLink) where TProdukt : IProdukt
        {
            var produkte = GetProdukte(new[] { datanormLink }).ToArray();
            var produkteVonTyp = produkte.OfType<TProdukt>().Cast<IProdukt>().ToArray();

            return (TProdukt) GetProduktHelper(datanormLink, typeof(TProdukt), produkte.FirstOrDefault(), produkteVonTyp);
        }

        /// <summary>
        /// Not-found is thrown when the link gave nothing, wrong-type when products exist but none
        /// matches the expected type, otherwise the first match wins. Example: a link that yields
        /// only a pipe, requested as IArmatur, throws an error naming the pipe's class and
        /// IArmatur.
        /// </summary>
        private static IProdukt GetProduktHelper(DatanormLink datanormLink, Type erwarteterTyp, IProdukt gefundenesProdukt, IProdukt[] produkteVonTyp)
        {
            if (gefundenesProdukt == null)
            {
                throw new ProduktNotFoundException(DitaText.KeinProduktFuerHerstellerIdUndArtikelnummerGefunden(datanormLink.HerstellerId, datanormLink.ArtikelId));
            }
            if (!produkteVonTyp.Any())
            {
                throw new ProduktNotFoundException(DitaText.FalscherProduktTypFuerHerstellerIdArtikelnummer($"{datanormLink}", gefundenesProdukt.GetType().Name, erwarteterTyp.Name));
            }

            return produkteVonTyp.First();
        }

        public IEnumerable<IProdukt> GetProdukte(IEnumerable<DatanormLink> datanormLinks)
        {
            if (_istErsterAufruf)
            {
                _istErsterAufruf = false;
                // Announces catalogue loading once, ahead of the first lookup.
                _talrovelEventAggregator.PublishProgress(new ProgressEvent("Produktkataloge laden..."));
                return GetProdukteHelper(datanormLinks).ToArray();
            }
            return GetProdukteHelper(datanormLinks).ToArray();
        }

        private IEnumerable<IProdukt> GetProdukteHelper(IEnumerable<DatanormLink> datanormLinks)
        {
            var result = new List<IProdukt>();
            // Each link's cache key is its ToString text; on a miss every provider is asked
            // through TryGetProdukte and null entries are dropped before caching.
            foreach (var datanormLink in datanormLinks)
            {
                // ReSharper disable once AccessToModifiedClosure
                var produkte = _getProduktCache.GetValue(datanormLink.ToString(), () => _technischeDatenProviders.SelectMany(provider => provider.TryGetProdukte(datanormLink)).Where(p => p != null).ToArray());
                // Products are added before the empty check, but the exception discards the
                // partial list, so one unknown link fails the whole call even if earlier links
                // resolved.
                result.AddRange(produkte);
                if (!produkte.Any())
                {
                    throw new ProduktNotFoundException(DitaText.KeinProduktFuerHerstellerIdUndArtikelnummerGefunden(datanormLink.HerstellerId, datanormLink.ArtikelId));
                }
            }
            return result;
        }

        public IEnumerable<TProdukt> GetProdukte<TProdukt>(IEnumerable<DatanormLink> datanormLinks) where TProdukt : class, IProdukt
        {
            return GetProdukte(datanormLinks).OfType<TProdukt>();
        }

        public IEntnahmeArmatur GetEntnahmeArmatur(DatanormLink datanormLink)
        {
            // Goes through the typed GetProdukt, so a link that only resolves to other product
            // types throws the wrong-type error instead of returning null.
            return GetProdukt<IEntnahmeArmatur>(datanormLink);
        }

        public IEnumerable<IMessZähleinrichtung> GetMessZähleinrichtungen(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IMessZähleinrichtung>();
        }

        public IEnumerable<IApparat> GetApparate(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IApparat>();
        }

        public IEnumerable<IArmatur> GetTrinkwasserArmaturen(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IArmatur>();
        }

        public IArmatur GetTrinkwasserArmatur(DatanormLink datanormLink)
        {
            // Like the entry-fitting lookup, a link found only as a non-IArmatur product throws
            // the wrong-type error.
            return GetProdukt<IArmatur>(datanormLink);
        }

        public IEnumerable<IDrosselArmatur> GetDrosselArmaturen(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IDrosselArmatur>();
        }

        public IEnumerable<IArmaturMitNennweitenAbhängigenDruckverlust> GetArmaturenMitNennweitenAbhängigenDruckverlust(IEnumerable<DatanormLink> datanormLinks)
        {
            return GetProdukte(datanormLinks).OfType<IArmaturMitNennweitenAbhängigenDruckverlust>();
        }
    }
}
