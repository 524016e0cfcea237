// Stand-in for the maker's CAD part of the hydraulics Talrovel.Studio.Hydraulic.Cad: the drawing commands the quick
// fixes of the hydraulic views (041) run (insert a component, draw a pipe, erase with pipe optimisation) and the
// perspective ids of the trades.
using System.Collections.Generic;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Studio.CadApi.Commands;
using Teigha.Geometry;

namespace Talrovel.Studio.Hydraulic.Cad.Commands
{
	/// <summary>Inserts a component (the user places it; nothing is placed here).</summary>
	public partial class AddComponentCommand : CadApiCommand
	{
		public IComponent BauteilToAdd { get; set; }
	}

	/// <summary>Draws a pipe from a start point (the user draws it; nothing is drawn here).</summary>
	public partial class SmartPipeCommand : CadApiCommand
	{
		public Point3d StartPoint { get; set; }
		public string LayerId { get; set; }
	}

	/// <summary>Erases drawing objects and joins the pipes around them.</summary>
	public partial class SmartEraseEntityCommand : CadApiCommand
	{
		public IEnumerable<string> SelectedHandles { get; set; } = new string[0];

		/// <summary>Erases the drawing objects of SelectedHandles.</summary>
		protected void EraseSelectedHandles()
		{
			var cadObjects = CadDocument.CadObjects;
			foreach (var handle in SelectedHandles)
			{
				var cadObject = cadObjects.TryGetCadObject(new Talrovel.Core.CadApi.CadHandle(handle));
				if (cadObject != null)
				{
					cadObjects.Erase(cadObject);
				}
			}
		}
	}
}

namespace Talrovel.Studio.Hydraulic.Services.Ui
{
	/// <summary>Ids of the trades' perspectives.</summary>
	public static partial class StudioPerspectiveIDs
	{
		public const string TrinkwasserBerechnenPerspectiveId = "TrinkwasserBerechnenPerspective";
		public const string HeizungBerechnenPerspectiveId = "HeizungBerechnenPerspective";
		public const string AbwasserBerechnenPerspectiveId = "AbwasserBerechnenPerspective";
		public const string KtsPerspectiveId = "KtsPerspective";
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.SymbolLibrary
{
	using Talrovel.Core.BauteilLibrary.Model;

	public partial class BauteilLibrary
	{
		/// <summary>The component with the id, null when the library has none.</summary>
		public IComponent GetSymbol(ComponentId id) => TryGetSymbol(id);
	}
}
