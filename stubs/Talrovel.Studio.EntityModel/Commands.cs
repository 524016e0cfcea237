// Stand-in for the application's entity layer Talrovel.Studio.EntityModel (commands): the base of commands that
// work on the entities of the active drawing.
using System.Linq;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.CadApi.Commands;

namespace Talrovel.Studio.EntityModel.Commands
{
	public abstract partial class CadEntityCommand : CadApiCommand
	{
		/// <summary>The entities of the active drawing.</summary>
		public EntityRepository EntityRepository => CadDocument?.GetEntityRepository();

		private CadEntity _selectedEntity;

		/// <summary>The entity set for the command, else the first selected entity, if any.</summary>
		public CadEntity SelectedEntity
		{
			get
			{
				if (_selectedEntity != null)
					return _selectedEntity;
				var handles = CadDocument?.GetSelectedHandles().ToArray();
				return handles == null || handles.Length == 0 ? null : EntityRepository.TryGetEntity(new Talrovel.Core.CadApi.CadHandle(handles[0]));
			}
			set => _selectedEntity = value;
		}
	}
}
