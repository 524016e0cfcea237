// Stand-in for the CAD host Talrovel.Studio.CadApi: its command ZOOMTOPOINT, which the quick-fix plug-in (057) types
// with the point ("x,y,z") to show, and the point the drawing was zoomed to last.
using System.Globalization;
using System.Linq;
using Talrovel.Studio.Engine.CommandModel;
using Teigha.Geometry;

namespace Talrovel.Studio.CadApi.Commands
{
	/// <summary>Zooms the drawing to the point given as argument.</summary>
	[CommandRegistration("ZOOMTOPOINT", Hidden = true)]
	public partial class ZoomToPointCommand : CadApiCommand
	{
		public override void ExecuteNonInteractive()
		{
			var xyz = Arguments[0].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			((DocumentHandling.CadDocument)CadDocument).ZoomToPoint(new Point3d(xyz[0], xyz[1], xyz[2]));
		}
	}
}

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial class CadDocument
	{
		/// <summary>The point zoomed to last.</summary>
		public Point3d? ZoomedPoint { get; private set; }

		public void ZoomToPoint(Point3d point) => ZoomedPoint = point;
	}
}
