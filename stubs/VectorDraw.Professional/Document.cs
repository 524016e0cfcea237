// Stand-in for the CAD component VectorDraw.Professional (document, layers, line types, colours): the members the
// layer mapping of the CAD parts calls; plain data.
using System.Collections.Generic;
using System.Linq;

namespace VectorDraw.Professional.Constants
{
	public enum VdConstLineWeight
	{
		LW_0, LW_5, LW_9, LW_13, LW_15, LW_18, LW_20, LW_25, LW_30, LW_35, LW_40, LW_50, LW_53, LW_60, LW_70,
		LW_80, LW_90, LW_100, LW_106, LW_120, LW_140, LW_158, LW_200, LW_211,
		LW_BYLAYER, LW_BYBLOCK, LW_DEFAULT
	}
}

namespace VectorDraw.Professional.vdPrimaries
{
	using VectorDraw.Professional.Constants;
	using VectorDraw.Professional.vdObjects;

	public partial class vdLayer
	{
		public string Name { get; set; }
		public vdLineType LineType { get; set; } = new vdLineType { Name = "CONTINUOUS" };
		public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;
		public vdColor PenColor { get; set; } = new vdColor();
	}

	public partial class vdColor
	{
		public System.Drawing.Color SystemColor { get; set; } = System.Drawing.Color.White;

		public void FromRGB(byte r, byte g, byte b) => SystemColor = System.Drawing.Color.FromArgb(r, g, b);
	}

	public partial class vdLineType
	{
		public string Name { get; set; }
	}

}

namespace VectorDraw.Professional.vdObjects
{
	using VectorDraw.Professional.Constants;
	using VectorDraw.Professional.vdPrimaries;
	using VectorDraw.Professional.vdCollections;

	public partial class vdDocument
	{
		public vdLayers Layers { get; } = new vdLayers();
		public vdLineTypes LineTypes { get; } = new vdLineTypes();
	}
}

namespace VectorDraw.Professional.vdCollections
{
	using VectorDraw.Professional.vdPrimaries;
	using VectorDraw.Professional.vdPrimaries;

	public partial class vdLayers : List<vdLayer>
	{
	}

	public partial class vdLineTypes : List<vdLineType>
	{
		public vdLineType FindName(string name) => this.FirstOrDefault(t => t.Name == name);
	}
}

namespace VectorDraw.Professional.Components
{
	using VectorDraw.Professional.vdObjects;

	public partial class vdDocumentComponent
	{
		public vdDocument Document { get; } = new vdDocument();
	}
}

namespace VectorDraw.Professional.Classes { internal static class DocumentNamespace { } }
namespace VectorDraw.Professional.vdDatabase { internal static class DocumentNamespace { } }
