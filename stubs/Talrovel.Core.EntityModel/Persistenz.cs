// Stand-in for the entity model Talrovel.Core.EntityModel: the room-book number the persistence part (037) names in
// its persistence maps.
using System;

namespace Talrovel.Core.EntityModel.Heating.Logic
{
	[Serializable] public partial class RaumbuchNummer { }
}
