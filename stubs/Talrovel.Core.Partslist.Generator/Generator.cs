// Stand-in for the maker's Talrovel.Core.Partslist.Generator (outside code): the parts-list generators the trade
// plug-ins (029, 045, 024) register in their trade containers, and what their completion services are built with.
// Nothing here generates: the generators walk the trade's pipe network, which is not in this repository.
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.Generator
{
	public partial interface IGewerkStücklistenGenerator
	{
	}

	/// <summary>The generator of a trade's parts list from its calculated network.</summary>
	public partial class GewerkStücklistenGenerator : IGewerkStücklistenGenerator
	{
	}

	/// <summary>Completes a trade's parts list (e.g. with the sanitary fittings of the other trade).</summary>
	public abstract partial class GewerkStücklistenCompletionService : IGewerkStücklistenGenerator
	{
		protected GewerkStücklistenCompletionService(System.Func<PartslistCompletionDependencies> getDependencies)
		{
			GetDependencies = getDependencies;
		}

		/// <summary>Called when the list is completed: the product data and options read from the drawing then.</summary>
		public System.Func<PartslistCompletionDependencies> GetDependencies { get; }
	}

	public partial class PartslistCompletionDependencies
	{
		public PartslistCompletionDependencies(IProductData materialProductData, IProductData haustechnikProductData, bool massenermittlung)
		{
			MaterialProductData = materialProductData;
			HaustechnikProductData = haustechnikProductData;
			Massenermittlung = massenermittlung;
		}

		public IProductData MaterialProductData { get; }

		public IProductData HaustechnikProductData { get; }

		public bool Massenermittlung { get; }
	}
}
