// Stand-in for the CAD interface Talrovel.Studio.CadApi (VectorDraw provider): the drawing of an opened document is a
// VectorDraw drawing, its VectorDraw document beside it (XRef wizard 053 inserts blocks and references into it).
namespace Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling
{
	public partial class VectorDrawDocument : Talrovel.Core.CadApi.CadDrawing
	{
		public VectorDrawDocument()
		{
			vdDocument = new VectorDraw.Professional.vdObjects.vdDocument();
		}
	}
}
