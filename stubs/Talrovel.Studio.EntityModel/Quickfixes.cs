// Stand-in for the application's entity layer Talrovel.Studio.EntityModel: the entity commands the quick-fix
// plug-in (057) runs: an action on the selected entities, the property editor of an entity (a dialog; none here),
// erase, zoom to an entity.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Studio.EntityModel.Commands
{
	/// <summary>Runs an action on each selected entity and tells the drawing they changed.</summary>
	public partial class ExecuteActionForSelectedEntitiesCommand : CadEntityCommand
	{
		public List<CadEntity> SelectedEntities { get; } = new List<CadEntity>();

		public Action<CadEntity> ExecuteActionForSelectedEntities { get; set; }

		public override void ExecuteNonInteractive()
		{
			foreach (var entity in SelectedEntities.Where(e => e != null))
			{
				ExecuteActionForSelectedEntities?.Invoke(entity);
				entity.UpdateDrawing();
			}
		}
	}

	/// <summary>Opens the property editor of an entity (a dialog; none here).</summary>
	public partial class EditEntityCommand : CadEntityCommand
	{
		public new CadEntity SelectedEntity { get; set; }
	}
}

namespace Talrovel.Studio.EntityModel.Commands.Hidden
{
	using Talrovel.Core.CadApi;
	using Talrovel.Studio.EntityModel.Commands;

	/// <summary>Erases the selected entities' drawing objects.</summary>
	public partial class EraseEntityCommand : CadEntityCommand
	{
		public List<CadEntity> SelectedEntities { get; } = new List<CadEntity>();

		public override void ExecuteNonInteractive()
		{
			CadDocument.CadObjects.Erase(SelectedEntities.Where(e => e != null).Select(e => new CadHandle(e.Handle)).ToArray());
		}
	}

	/// <summary>Zooms the drawing to an entity.</summary>
	public partial class ZoomEntityCommand : CadEntityCommand
	{
		public new CadEntity SelectedEntity { get; set; }

		public override void ExecuteNonInteractive()
		{
			if (SelectedEntity != null)
			{
				CadDocument.ZoomHandles(new[] { new CadHandle(SelectedEntity.Handle) }, null);
			}
		}
	}
}
