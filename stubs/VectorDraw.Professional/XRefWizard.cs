// Stand-in for the CAD component VectorDraw.Professional: what the XRef wizard (053) calls to read drawings and insert
// them as blocks or external references. Plain: a loaded drawing holds no figures.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Geometry
{
	public partial struct gPoint
	{
		public gPoint(double x, double y, double z)
		{
			x_ = x; y_ = y; z_ = z;
		}

		private double x_, y_, z_;
		public double x { get => x_; set => x_ = value; }
		public double y { get => y_; set => y_ = value; }
		public double z { get => z_; set => z_ = value; }
	}

	public partial class Box
	{
		public gPoint Min { get; set; }
		public gPoint Max { get; set; }
	}
}

namespace VectorDraw.Professional.vdObjects
{
	using VectorDraw.Professional.vdCollections;

	public partial class vdDocument
	{
		public enum InsUnitsEnum
		{
			Unknown, Inches, Feet, Miles, Millimeters, Centimeters, Meters, Kilometers, Microinches, Mils, Yards,
			Angstroms, Nanometers, Microns, Decimeters, Decameters, Hectometers, Gigameters, AstronomicalUnits, LightYears, Parsecs
		}

		public InsUnitsEnum InsUnits { get; set; }
		public gPoint BasePoint { get; set; }
		public vdLayout Model { get; } = new vdLayout();
		public vdLayout ActiveLayOut => Model;
		public vdBlocks Blocks { get; } = new vdBlocks();

		/// <summary>
		/// The body is empty, so the view is not changed; the VectorDraw component fits the view to
		/// the drawing's extents.
		/// </summary>
		public void ZoomExtents()
		{
		}
	}

	public partial class vdLayout
	{
		public vdEntities Entities { get; } = new vdEntities();
	}
}

namespace VectorDraw.Professional.vdCollections
{
	public partial class vdEntities : List<vdFigure>
	{
		public void AddItem(vdFigure figure) => Add(figure);

		/// <summary>
		/// This returns a new Box with default corner points whatever the entities hold; the
		/// component computes their extents.
		/// </summary>
		public Box GetBoundingBox(bool useVisible, bool ignoreSome) => new Box();
	}

	public partial class vdBlocks : List<vdBlock>
	{
		public void AddItem(vdBlock block) => Add(block);

		public vdBlock FindName(string name) => this.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));

		/// <summary>Adds the drawing file as a block named after the file.</summary>
		public vdBlock AddFromFile(string fileName, bool redefine)
		{
			var block = FindName(Path.GetFileNameWithoutExtension(fileName));
			if (block == null)
			{
				block = new vdBlock { Name = Path.GetFileNameWithoutExtension(fileName) };
				Add(block);
			}
			return block;
		}
	}
}

namespace VectorDraw.Professional.vdPrimaries
{
	using VectorDraw.Professional.vdObjects;

	public abstract partial class vdPrimary
	{
		public vdDocument Document { get; private set; }

		public void SetUnRegisterDocument(vdDocument document) => Document = document;

		public void setDocumentDefaults()
		{
		}
	}

	public partial class vdFigure : vdPrimary
	{
	}

	public partial class vdBlock : vdPrimary
	{
		public string Name { get; set; }
		public string ExternalReferencePath { get; set; }
	}
}

namespace VectorDraw.Professional.vdFigures
{
	using VectorDraw.Professional.vdPrimaries;

	public partial class vdInsert : vdFigure
	{
		public vdBlock Block { get; set; }
		public gPoint InsertionPoint { get; set; }
		public double Xscale { get; set; } = 1;
		public double Yscale { get; set; } = 1;
	}
}

namespace VectorDraw.Professional.Components
{
	public partial class vdDocumentComponent : IDisposable
	{
		/// <summary>Reads the drawing file (the stand-in reads no figures; a missing file throws).</summary>
		public bool LoadDrawing(string fileName)
		{
			if (!File.Exists(fileName)) throw new FileNotFoundException(fileName);
			return true;
		}

		public void Dispose()
		{
		}
	}
}

namespace vdxFcnv
{
	public static partial class ConversionUtilities
	{
		public static bool OpenDwg(VectorDraw.Professional.vdObjects.vdDocument document, string fileName) => File.Exists(fileName);
	}
}

namespace vdDXF
{
	public static partial class vdDXFopen
	{
		public static bool LoadFromStream(VectorDraw.Professional.vdObjects.vdDocument document, Stream stream) => stream != null;
	}
}

namespace VectorDraw.Professional.ComponentOthers { internal static class XRefWizardNamespaceAnchor { } }
