/*
 * Plain holder for an IBeschriftbareEntity and two Teigha Point3d values, AufhängePunkt and
 * Position.
 */
using Talrovel.Core.EntityModel.Beschriftung;

using Teigha.Geometry;

namespace Talrovel.Beschriftung.UI
{
	public class BauteilBeschriftung
	{
		public IBeschriftbareEntity ZuBeschriftendeEntity { get; set; }
		public Point3d AufhängePunkt { get; set; }
		public Point3d Position { get; set; }
	}
}
