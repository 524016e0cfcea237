// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: the symbols of the drawing library and
// the components mapped to them, read from the plain library file ProgramData\Bauteile.xml.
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

	/// <summary>The drawing symbol of a component: the layers it is drawn on, the names of its connections.</summary>
	public partial class ComponentSymbol
	{
		public IEnumerable<string> Layers { get; set; } = new string[0];

		public IEnumerable<string> Anschlüsse { get; set; } = new string[0];
	}
}

namespace Talrovel.Core.BauteilLibrary.Model
{
	/// <summary>The kinds of library components; the trades register a component class per kind.</summary>
	public enum componentKind
	{
		NOT_SPECIFIED,
		zchnZeichnungshilfe,
		Zapfstelle,
		Wasserzaehler,
		Trinkwassererwaermer,
		Heizkoerper,
		Waermeerzeuger,
		Entwaesserungsgegenstand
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
	using System.Globalization;
	using System.IO;
	using System.Xml.Linq;
	using Talrovel.Core.BauteilLibrary.Contracts;

	/// <summary>
	/// The components of the library, read from the library file installed with the program (ProgramData\Bauteile.xml
	/// beside its assemblies; none when there is no such file): &lt;Bauteil Id="symbol id" Name=".." Art="componentKind"
	/// Layer="layers;.." Kategorien="..;.." Anschlüsse="connection names;.."&gt; &lt;Eigenschaft Name=".." Wert=".."/&gt; ... &lt;/Bauteil&gt;.
	/// </summary>
	public partial class ComponentRepository : IComponentRepository, IBauteilGruppenRepository
	{
		public static ComponentRepository DefaultInstance { get; } = new ComponentRepository(
			Path.Combine(Path.GetDirectoryName(typeof(ComponentRepository).Assembly.Location), "ProgramData", "Bauteile.xml"));

		public ComponentRepository(string fileName)
		{
			Components = File.Exists(fileName) ? XDocument.Load(fileName).Root.Elements("Bauteil").Select(LibraryComponent.Read).ToArray() : new IComponent[0];
		}

		public IEnumerable<IComponent> Components { get; }

		public IEnumerable<IBauteilGruppe> BauteilGruppen { get; } = new List<IBauteilGruppe>();

		public IComponent GetComponent(ComponentId id) => Components.FirstOrDefault(c => c.Id == id);

		/// <summary>Sets each property of the symbol that the attributes have under its name.</summary>
		public void CopySymbolPropertiesToMerkmale(Talrovel.Core.PipeNetwork.Model.Bauteile.BauteilMerkmale merkmale, ComponentId id, string handle)
		{
			foreach (var property in GetComponent(id)?.ComponentData.Properties ?? new List<ComponentProperty>())
			{
				var target = merkmale.GetType().GetProperty(property.Name);
				if (target?.CanWrite == true)
				{
					var type = Nullable.GetUnderlyingType(target.PropertyType) ?? target.PropertyType;
					target.SetValue(merkmale, type.IsEnum ? Enum.Parse(type, property.Value) : Convert.ChangeType(property.Value, type, CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>A component of the library file.</summary>
		private class LibraryComponent : IComponent
		{
			public ComponentId Id { get; private set; }
			public string Name { get; private set; }
			public componentKind ComponentKind { get; private set; }
			public ComponentSymbol Symbol { get; } = new ComponentSymbol();
			public ComponentData ComponentData { get; } = new ComponentData();
			public ComponentProductInformation ComponentProductInformation { get; } = new ComponentProductInformation();

			public static IComponent Read(XElement element)
			{
				string[] Liste(string name) => ((string)element.Attribute(name) ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				var component = new LibraryComponent
				{
					Id = new ComponentId((string)element.Attribute("Id")),
					Name = (string)element.Attribute("Name"),
					ComponentKind = (componentKind)Enum.Parse(typeof(componentKind), (string)element.Attribute("Art") ?? nameof(componentKind.NOT_SPECIFIED)),
				};
				component.Symbol.Layers = Liste("Layer");
				component.Symbol.Anschlüsse = Liste("Anschlüsse");
				component.ComponentProductInformation.Kategorien.AddRange(Liste("Kategorien"));
				component.ComponentData.Properties.AddRange(element.Elements("Eigenschaft").Select(e => new ComponentProperty { Name = (string)e.Attribute("Name"), Value = (string)e.Attribute("Wert") }));
				return component;
			}
		}
	}
}
