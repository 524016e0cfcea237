// Stand-in for the maker's entity model Talrovel.Core.EntityModel: whether a pipe of the drawing lies in the ground
// (entity data "IstErdVerlegt"), as the waste-water attribute take-over (023) reads it.
namespace Talrovel.Core.EntityModel.Pipework.Entities
{
	public partial class RohrsegmentEntity
	{
		public bool IstErdVerlegt => GetCadObject().Data.TryGetValue("IstErdVerlegt", out var wert) && wert == "true";
	}
}
