// Stand-in for the maker's Talrovel.Core.Partslist.Generator (outside code): the generators and completion services of
// the drinking-water and waste-water trades (registered by 045 and 024): they list the network as the general one does.

namespace Talrovel.Core.Partslist.Generator.Trinkwasser
{
	using System;
	using Talrovel.Core.Products;

	public partial class TrinkwasserGewerkStücklistenGenerator : GewerkStücklistenGenerator
	{
	}

	public partial class TrinkwasserGewerkStücklistenCompletionService : GewerkStücklistenCompletionService
	{
		public TrinkwasserGewerkStücklistenCompletionService(IUnfilteredProductData productData, Talrovel.Core.Material.Contracts.IMaterialRepository materialRepository,
			Talrovel.Core.Hydraulic.Services.IBauteilFactory bauteilFactory, Func<PartslistCompletionDependencies> getDependencies)
			: base(getDependencies)
		{
		}
	}
}

namespace Talrovel.Core.Partslist.Generator.Abwasser
{
	using System;
	using Talrovel.Core.Products;

	public partial class AbwasserGewerkStücklistenGenerator : GewerkStücklistenGenerator
	{
		public AbwasserGewerkStücklistenGenerator(Func<Talrovel.Core.Hydraulic.Services.RohrFolgen.IRohrfolgeProvider> getRohrfolgeProvider, IUnfilteredProductData productData,
			Func<Talrovel.Common.Data.IDefaultValueProvider> getDefaultValueProvider, Func<bool> istMaterialauszugMitÜbermessenenLängen)
		{
		}
	}

	public partial class AbwasserGewerkStücklistenCompletionService : GewerkStücklistenCompletionService
	{
		public AbwasserGewerkStücklistenCompletionService(IUnfilteredProductData productData, Talrovel.Core.Material.Contracts.IMaterialRepository materialRepository,
			Talrovel.Core.Hydraulic.Services.IBauteilFactory bauteilFactory, Func<PartslistCompletionDependencies> getDependencies)
			: base(getDependencies)
		{
		}
	}
}
