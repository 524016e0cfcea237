// Stand-in for the CAD part Talrovel.Studio.CadApi: the result of picking one object in the drawing.
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Studio.CadApi.Services
{
	/// <summary>The object the user picked.</summary>
	public partial class PickBoxSelectionResult
	{
		public string SelectionHandle { get; set; }

		public CadGraphicObject SelectedObject { get; set; }
	}
}

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IUserActions
	{
		/// <summary>A point the user gives in the drawing; null when cancelled.</summary>
		Teigha.Geometry.Point3d? StartPointInput(string prompt);
	}

	public partial class ConsoleUserActions
	{
		public Teigha.Geometry.Point3d? StartPointInput(string prompt)
		{
			var zahlen = Read(prompt, "x,y,z", 3);
			return zahlen == null ? (Teigha.Geometry.Point3d?)null : new Teigha.Geometry.Point3d(zahlen[0], zahlen[1], zahlen[2]);
		}
	}
}

namespace Talrovel.Studio.CadApi.Services
{
	using Talrovel.Core.EntityModel;
	using Talrovel.Core.EntityModel.Enities;
	using Talrovel.Studio.CadApi.DocumentHandling;

	/// <summary>The CAD editor of a drawing: the user's input in it.</summary>
	public partial class StudioCadEditor
	{
		public StudioCadEditor(ICadDocument cadDocument)
		{
			CadDocument = cadDocument;
		}

		public ICadDocument CadDocument { get; }
	}

	/// <summary>Lets the user pick an entity of the drawing.</summary>
	public partial class CadEntityEditor
	{
		private readonly StudioCadEditor _cadEditor;
		private readonly EntityRepository _entityRepository;

		public CadEntityEditor(StudioCadEditor cadEditor, EntityRepository entityRepository)
		{
			_cadEditor = cadEditor;
			_entityRepository = entityRepository;
		}

		/// <summary>The entity the user picks; null when cancelled or the object is no entity.</summary>
		public CadEntity StartSelectEntity(string prompt)
		{
			var pick = _cadEditor.CadDocument.UserActions.StartPickBoxSelection(prompt);
			return pick == null ? null : _entityRepository.TryGetEntity(new Talrovel.Core.CadApi.CadHandle(pick.SelectionHandle));
		}
	}
}

namespace Talrovel.Studio.CadApi.Configuration
{
	/// <summary>The CAD settings of the application (defaults).</summary>
	public partial class ExtendedCadConfigurationSection
	{
		public static ExtendedCadConfigurationSection Default { get; } = new ExtendedCadConfigurationSection();

		/// <summary>Whether labels follow their objects' changes.</summary>
		public bool BeschriftungAssoziativ { get; set; } = true;
	}

}

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	/// <summary>A value stored with the drawing.</summary>
	public partial class DocumentVariable<T>
	{
		public T Value { get; set; }
	}

	public partial class ObjectRepository
	{
		public T GetObject<T>(string key) where T : class, new() => GetObject<T>(key, true);
	}
}
