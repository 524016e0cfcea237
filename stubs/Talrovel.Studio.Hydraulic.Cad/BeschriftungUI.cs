// Stand-in for the hydraulic CAD commands (Talrovel.Studio.Hydraulic.Cad): the smart move the labelling UI's (009) move command builds on.

namespace Talrovel.Studio.Hydraulic.Cad.Commands.SmartMoveEntityCmd
{
	using Talrovel.Core.BauteilLibrary.Contracts;
	using Talrovel.Core.CadApi.GraphicPrimitives;
	using Talrovel.Core.EntityModel.Enities;
	using Talrovel.Studio.EntityModel.Commands;

	/// <summary>
	/// Moves the selected entity's block by the displacement the user gives (base point, then target point) and
	/// hands the original and the moved block reference to the entity (CadEntity.MoveEntity).
	/// </summary>
	public abstract partial class SmartMoveEntityCommand : CadEntityCommand
	{
		private readonly IComponentRepository _bauteilRepository;

		protected SmartMoveEntityCommand(IComponentRepository bauteilRepository)
		{
			_bauteilRepository = bauteilRepository;
		}

		/// <summary>Whether the move goes on after its start.</summary>
		public bool ContinueSmartMove { get; set; }

		/// <summary>Whether the command accepts the selected entity.</summary>
		protected virtual bool CheckSelectedEntity(CadEntity selectedEntity) => true;

		public override bool GetUserInput()
		{
			if (SelectedEntity == null)
			{
				var pick = CadDocument.UserActions.StartPickBoxSelection("Objekt wählen");
				SelectedEntity = pick == null ? null : EntityRepository.TryGetEntity(new Talrovel.Core.CadApi.CadHandle(pick.SelectionHandle));
			}
			return SelectedEntity != null && CheckSelectedEntity(SelectedEntity);
		}

		/// <summary>Asks for the displacement and moves the entity; false when the user cancels or it has no block.</summary>
		protected bool StartSmartMove()
		{
			var original = SelectedEntity?.GetCadObject() as CadBlockReference;
			if (original == null)
				return false;
			var basis = CadDocument.UserActions.StartPointInput("Basispunkt");
			var ziel = basis == null ? null : CadDocument.UserActions.StartPointInput("Zielpunkt");
			if (ziel == null)
				return false;
			var moved = new CadBlockReference { BlockName = original.BlockName, Position = original.Position + (ziel.Value - basis.Value), Rotation = original.Rotation, LayerID = original.LayerID };
			SelectedEntity.MoveEntity(original, moved, _bauteilRepository);
			return true;
		}
	}
}
