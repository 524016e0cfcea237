// Stand-in for the maker's product data Talrovel.Core.Products: what the persistence part (037) calls: the product
// data of one trade of a drawing, filtered by the drawing's manufacturers (the product sequences of the unfiltered
// data of the trade, whose manufacturer the filter allows), and the product sequences by id.
using System;
using System.Linq;
using Talrovel.Common.Installation;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.Produktfolgen.Contracts;

namespace Talrovel.Core.BauteilLibrary.Model.Produktfolgen
{
	public partial class ProduktfolgenGruppe
	{
		/// <summary>The product sequence with the id, null when the group has none.</summary>
		public Produktfolge TryGetProduktfolge(string produktfolgeId) => Produktfolgen.FirstOrDefault(p => p.Id == produktfolgeId);
	}
}

namespace Talrovel.Core.Products
{
	/// <summary>The product sequences by id.</summary>
	public partial interface IProduktfolgeProvider
	{
		/// <summary>The product sequence with the id; throws when there is none.</summary>
		Produktfolge GetProduktfolge(string produktfolgeId);
	}

	public partial interface IProductData
	{
		IProduktfolgeProvider ProduktfolgeProvider { get; }
	}
}

namespace Talrovel.Core.Products.Filter
{
	/// <summary>The product data of one trade of a drawing: the unfiltered data of the trade for the allowed manufacturers.</summary>
	public partial class FilteredProductData : IProductData, IProduktfolgenGruppenRepository, IProduktfolgeProvider
	{
		private readonly IUnfilteredProductData _unfilteredProductData;
		private readonly string _gewerkId;

		public FilteredProductData(IUnfilteredProductData unfilteredProductData, Derivat derivat, IHerstellerFilterRepository herstellerFilter, string gewerkId, Func<IAktiveProduktfolgenRepository> aktiveProduktfolgenRepositoryFactory)
		{
			_unfilteredProductData = unfilteredProductData;
			_gewerkId = gewerkId;
			Derivat = derivat;
			HerstellerFilter = herstellerFilter;
			AktiveProduktfolgenRepositoryFactory = aktiveProduktfolgenRepositoryFactory;
		}

		public Derivat Derivat { get; }

		public IHerstellerFilterRepository HerstellerFilter { get; }

		public Func<IAktiveProduktfolgenRepository> AktiveProduktfolgenRepositoryFactory { get; }

		public IProduktfolgenGruppenRepository ProduktfolgenGruppenRepository => this;

		public IProduktfolgeProvider ProduktfolgeProvider => this;

		/// <summary>The trade's product sequences of the symbol (throws when the product data have none).</summary>
		public ProduktfolgenGruppe GetProduktfolgenGruppe(string symbolId)
		{
			var repository = _unfilteredProductData.GewerksProduktfolgenGruppenRepository
				?? throw new InvalidOperationException("Es sind keine Produktdaten geladen.");
			return repository.GetProduktfolgenGruppe(symbolId, _gewerkId);
		}

		public Produktfolge GetProduktfolge(string produktfolgeId)
			=> throw new InvalidOperationException($"Produktfolge '{produktfolgeId}' ist nicht vorhanden.");
	}
}
