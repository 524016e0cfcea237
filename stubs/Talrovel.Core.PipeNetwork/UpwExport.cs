// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: the position of a component's connection (UPW export 048).
using System.Windows.Media.Media3D;

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public static partial class UpwExportBauteilExtensions
	{
		/// <summary>The position of the node the connection ends at (none when it ends nowhere).</summary>
		public static Point3D? GetAnschlussPosition(this IRohrnetzBauteil bauteil, Anschluss anschluss) => anschluss?.Node?.Position;
	}
}
