// Stand-in for the CAD API (Talrovel.Core.CadApi): namespaces the labelling UI (009) imports.
namespace Talrovel.Core.CadApi.Extensions { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Core.CadApi.ExtendedCadDocumentAccess { internal static class BeschriftungUINamespaceAnchor { } }

namespace Talrovel.Core.CadApi
{
	public static partial class DrawingBeschriftungUIExtensions
	{
		/// <summary>The bounding box of the drawing's object with the handle.</summary>
		public static GraphicPrimitives.BoundingBox GetBoundingBox(this IDrawing drawing, string handle) => drawing.CadObjects.TryGetCadObject(handle)?.GetBoundingBox();
	}

	public partial class CadLayers
	{
		/// <summary>The layer of temporary (debug) objects, made when missing.</summary>
		public CadLayer GetTemporaryLayer() => GetOrCreateLayer("TEMP");
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadPolyLine
	{
		public CadLayer Layer
		{
			get => new CadLayer(LayerID);
			set => LayerID = value?.Name;
		}

		/// <summary>The polyline's format; its colour becomes the polyline's colour.</summary>
		public CadFormat.CadFormat Format
		{
			get => _format;
			set
			{
				_format = value;
				if (value != null) Color = value.Color;
			}
		}

		private CadFormat.CadFormat _format;
	}
}

namespace Talrovel.Core.CadApi.CadFormat
{
	public static partial class CadLineTypes
	{
		public const string DASHDOT = "DASHDOT";
	}
}
