// Stand-in for the maker's CAD interface Talrovel.Core.CadApi (outside code): the objects of one kind in a drawing, as
// the drinking-water balancing labels (047) look for their texts.
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.CadApi
{
	public partial class CadObjectCollection
	{
		public IEnumerable<T> GetCadObjects<T>() where T : GraphicPrimitives.CadGraphicObject => this.OfType<T>().ToArray();
	}
}
