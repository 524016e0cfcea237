// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: what ShowComponentInfo (041) lists of a
// component: its product categories and the properties of its data.
using System.Collections.Generic;

namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial interface IComponent
	{
		ComponentData ComponentData { get; }
	}

	public partial class ComponentProductInformation
	{
		public List<string> Kategorien { get; } = new List<string>();

		public IEnumerable<string> GetKategorien() => Kategorien;
	}

	/// <summary>The data of a component: named property values.</summary>
	public partial class ComponentData
	{
		public List<ComponentProperty> Properties { get; } = new List<ComponentProperty>();
	}

	public partial class ComponentProperty
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
