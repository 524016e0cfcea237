/*
 * Finds the pipe coupling for a pipe and a set of available adapters, keeping each result in a
 * string-keyed cache so that repeated requests reuse the computed AdapterKombination. The
 * constructor opens a caching block on that cache and Dispose closes it. The search itself is
 * handed to AdapterKombinierungsService.
 */
namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using System;
    using System.Collections.Generic;
    using Talrovel.Common.Collections;
    using Talrovel.Common.Domaintypes;
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Service zum Ermitteln der Rohr-Kupplung.</summary>
    public class RohrKupplungsErmittlungsService : IRohrKupplungsErmittlungsService, IDisposable
    {
        private readonly AdapterKombinierungsService _adapterKombinierungsService;

        /// <summary>Initialisiert eine neue Instanz von <see cref="RohrKupplungsErmittlungsService" />.</summary>
        /// <param name="adapterKombinierungsService">Der AdapterKombinierungsService.</param>
        public RohrKupplungsErmittlungsService(AdapterKombinierungsService adapterKombinierungsService)
        {
            _adapterKombinierungsService = adapterKombinierungsService;
            // Field initializers run before the constructor body, so the cache declared further
            // down already exists here. The block stays open until Dispose.
            _cachingBlock = _rohrKupplungsCache.CreateCachingBlock();
        }

        private readonly Cache<string, AdapterKombination> _rohrKupplungsCache = new Cache<string, AdapterKombination>();
        private readonly IDisposable _cachingBlock;

        /// <summary>Ermittelt die Rohr-Kupplung</summary>
        /// <param name="rohr">Das Rohr</param>
        /// <param name="availableAdapters">Die verfügbaren Adapter</param>
        /// <returns>Das Ergebnis in Form einer <see cref="AdapterKombination" />.</returns>
        public AdapterKombination GetRohrKupplung(IRohr rohr, IEnumerable<DatanormLink> availableAdapters)
        {
            // The key keeps the adapter order, so the same adapters listed in a different order
            // produce a separate cache entry.
            string cacheId = $"{rohr.DatanormLink},{string.Join(",", availableAdapters)}";
            return _rohrKupplungsCache.GetValue(cacheId, () => _adapterKombinierungsService.ErmittleRohrKupplung(rohr.Anschluss1, availableAdapters));
        }

        public void Dispose()
        {
            _cachingBlock?.Dispose();
        }
    }
}
