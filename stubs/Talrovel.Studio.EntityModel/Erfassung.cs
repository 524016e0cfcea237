// Stand-in for the application's entity layer Talrovel.Studio.EntityModel (property editors): the editor that shows
// the properties of the selected entities; what the capture part (036) derives from.
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Studio.EntityModel.Editors
{
	public partial class PropertyGridCadEntityEditor
	{
		/// <summary>Shows the entities' properties; returns whether they were shown (no property grid here).</summary>
		public virtual bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities) => false;
	}
}
