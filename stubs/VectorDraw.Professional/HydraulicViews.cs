// Stand-in for VectorDraw.Professional: what the hydraulic view models (040) call: saving a document to a file, the
// figure base type.
namespace VectorDraw.Professional.vdObjects
{
	public partial class vdDocument
	{
		public bool SaveAs(string fileName) => false;
	}
}

namespace VectorDraw.Professional.vdPrimaries
{
	public partial class vdFigure
	{
	}
}
