// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary (symbol library contents): the
// components of the library by id and the component groups (members the symbol library panel calls).
using System.Collections.Generic;
using Talrovel.Core.BauteilLibrary.Model;

namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial interface IComponentRepository
	{
		IEnumerable<IComponent> Components { get; }
	}

	public partial interface IComponent
	{
		ComponentId Id { get; }
	}

	public partial interface IBauteilGruppenRepository
	{
		IEnumerable<IBauteilGruppe> BauteilGruppen { get; }
	}

	public partial interface IBauteilGruppe
	{
		string Name { get; }
	}

}

namespace Talrovel.Core.BauteilLibrary.Model
{
	/// <summary>The id of a component (its symbol id).</summary>
	public partial class ComponentId
	{
		public ComponentId(string id)
		{
			Id = id;
		}

		public string Id { get; }

		public override string ToString() => Id;
	}
}
