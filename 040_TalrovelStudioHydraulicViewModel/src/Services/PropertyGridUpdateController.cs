/*
 * Resolves product sequence ids for component symbol ids through a Cache, with a reference counter
 * around its caching block. The first IncrementCachingCounter opens the block and the matching
 * last DecrementCachingCounter disposes it, so callers must pair the two calls. A lookup takes the
 * active product sequence id for the symbol. It returns that id only when the symbol's product
 * sequence group contains it, and otherwise returns an empty string.
 */
using System;
using System.Threading;
using Talrovel.Common.Utilities.Collections;
using Talrovel.Core.Produktfolgen.Contracts;
using System.Linq;
using Talrovel.Core.Produktfolgen;
using Talrovel.Core.Products;

namespace Talrovel.Studio.Hydraulic.ViewModels.Services
{
	public class PropertyGridUpdateController : IDisposable, IPropertyGridUpdateController
	{
		private readonly IAktiveProduktfolgenRepository _aktiveProduktfolgenRepository;
		private readonly IProductData _productData;
		private readonly Cache<string, string> _getOptionenProduktFolgenIdCache = new Cache<string, string>();
		private IDisposable _getOptionenProduktFolgenIdCachingBlock;
		/// <summary>
		/// Number of outstanding increments; nested callers share one caching block.
		/// </summary>
		private int _cachingCounter;

		public PropertyGridUpdateController(
			IAktiveProduktfolgenRepository aktiveProduktfolgenRepository,
			IProductData productData)
		{
			_aktiveProduktfolgenRepository = aktiveProduktfolgenRepository;
			_productData = productData;
		}

		public bool IncrementCachingCounter()
		{
			// Interlocked keeps the count atomic; only the 0 to 1 step opens the block and returns
			// true, so a nested second caller gets false.
			if (Interlocked.Increment(ref _cachingCounter) == 1)
			{
				StartCaching();
				return true;
			}

			return false;
		}

		public bool DecrementCachingCounter()
		{
			// Only the step back to 0 closes the block and returns true.
			if (Interlocked.Decrement(ref _cachingCounter) == 0)
			{
				StopCaching();
				return true;
			}
			return false;
		}

		private void StartCaching()
		{
			_getOptionenProduktFolgenIdCachingBlock = _getOptionenProduktFolgenIdCache.CreateCachingBlock();
		}

		private void StopCaching()
		{
			// The null check lets StopCaching run when no block is open, as from Dispose.
			_getOptionenProduktFolgenIdCachingBlock?.Dispose();
			_getOptionenProduktFolgenIdCachingBlock = null;
		}
		
		public void Dispose()
		{
			StopCaching();
			// Resetting the counter lets the next increment open a fresh block.
			_cachingCounter = 0;
		}

		public string GetProduktFolgenId(string bauteilSymbolId)
		{
			return _getOptionenProduktFolgenIdCache.GetValue(bauteilSymbolId, () => GetProduktFolgenIdCacheCallback(bauteilSymbolId));
		}

		private string GetProduktFolgenIdCacheCallback(string bauteilSymbolId)
		{
			var aktiveProduktFolgeId = _aktiveProduktfolgenRepository.GetAktiveProduktFolgeId(bauteilSymbolId);
			// An active id missing from the symbol's group yields null here and then an empty
			// string.
			var aktiveProduktFolge = _productData.ProduktfolgenGruppenRepository.GetProduktfolgenGruppe(bauteilSymbolId).Produktfolgen.SingleOrDefault(p => p.Id == aktiveProduktFolgeId);
			if (aktiveProduktFolge != null)
			{
				return aktiveProduktFolge.Id;
			}

			return string.Empty;
		}
	}
}
