// Stand-in for the entity model Talrovel.Core.EntityModel: the arrow marker the schema generator (043) sets on entities.
using Talrovel.Core.CadApi.CadFormat;

namespace Talrovel.Core.EntityModel.Enities.MarkerEntities
{
	/// <summary>An arrow pointing at the entity.</summary>
	public partial class ArrowMarkerEntity : MarkerEntity
	{
		public ArrowMarkerEntity() : base(new CadColor())
		{
		}
	}
}
