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

		/// <summary>The first selected entity, if any.</summary>
		public CadEntity SelectedEntity
		{
			get
			{
				var handles = CadDocument?.GetSelectedHandles().ToArray();
				return handles == null || handles.Length == 0 ? null : EntityRepository.TryGetEntity(new Talrovel.Core.CadApi.CadHandle(handles[0]));
			}
		}
	}
}
