// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: the symbols of the drawing library and
// the components mapped to them.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.BauteilLibrary.Model;

namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial interface IComponentRepository
	{
		/// <summary>The component with the id, null when the library has none.</summary>
		IComponent GetComponent(ComponentId id);

		/// <summary>Copies the hydraulic properties the symbol defines into the component attributes.</summary>
		void CopySymbolPropertiesToMerkmale(Talrovel.Core.PipeNetwork.Model.Bauteile.BauteilMerkmale merkmale, ComponentId id, string handle);
	}

	public partial interface IComponent
	{
		string Name { get; }

		Talrovel.Core.BauteilLibrary.Model.componentKind ComponentKind { get; }

		/// <summary>The drawing symbol of the component.</summary>
		ComponentSymbol Symbol { get; }
	}

	/// <summary>The drawing symbol of a component: the layers it is drawn on.</summary>
	public partial class ComponentSymbol
	{
		public IEnumerable<string> Layers { get; set; } = new string[0];
	}
}

namespace Talrovel.Core.BauteilLibrary.Model
{
	public enum componentKind
	{
		NOT_SPECIFIED,
		zchnZeichnungshilfe
	}
}


namespace Talrovel.Core.BauteilLibrary.Model
{
	public partial class ComponentId : IEquatable<ComponentId>
	{
		public bool Equals(ComponentId other) => !ReferenceEquals(other, null) && string.Equals(Id, other.Id, StringComparison.OrdinalIgnoreCase);
		public override bool Equals(object obj) => Equals(obj as ComponentId);
		public override int GetHashCode() => (Id ?? "").ToUpperInvariant().GetHashCode();
		public static bool operator ==(ComponentId a, ComponentId b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		public static bool operator !=(ComponentId a, ComponentId b) => !(a == b);
	}
}

namespace Talrovel.Core.BauteilLibrary.Persistence
{
	internal static class PersistenceNamespace
	{
	}
}

namespace Talrovel.Core.BauteilLibrary.Repositories
{
	using Talrovel.Core.BauteilLibrary.Contracts;

	/// <summary>The components of the library (no library data here: it holds none).</summary>
	public partial class ComponentRepository : IComponentRepository, IBauteilGruppenRepository
	{
		public static ComponentRepository DefaultInstance { get; } = new ComponentRepository();

		public IEnumerable<IComponent> Components { get; } = new List<IComponent>();

		public IEnumerable<IBauteilGruppe> BauteilGruppen { get; } = new List<IBauteilGruppe>();

		public IComponent GetComponent(ComponentId id) => Components.FirstOrDefault(c => c.Id == id);

		public void CopySymbolPropertiesToMerkmale(Talrovel.Core.PipeNetwork.Model.Bauteile.BauteilMerkmale merkmale, ComponentId id, string handle)
		{
		}
	}
}
