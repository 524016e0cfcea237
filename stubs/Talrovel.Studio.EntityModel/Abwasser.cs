// Stand-in for the application's entity layer Talrovel.Studio.EntityModel (property editors): the editor contract the
// trades register their entity editors under (waste water 026).
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Studio.EntityModel.Editors
{
	/// <summary>Edits the properties of drawing entities.</summary>
	public partial interface ICadEntityEditor
	{
		bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities);
	}

	public partial class PropertyGridCadEntityEditor : ICadEntityEditor
	{
	}
}
