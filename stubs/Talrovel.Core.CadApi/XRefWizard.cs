// Stand-in for the CAD interface Talrovel.Core.CadApi: the block table as a list (XRef wizard 053).
using System.Collections.Generic;

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadBlocks : IEnumerable<CadBlock>
	{
		public IEnumerator<CadBlock> GetEnumerator() => _blocks.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
