// Stand-in for the CAD interface Talrovel.Core.CadApi (graphic primitives): the objects of a drawing as plain data
// (handle, layer, colour, entity data), each able to write itself to and read itself from the stand-in's XML
// drawing file (see Drawing.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Core.CadApi.CadFormat;
using Teigha.Geometry;

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public abstract partial class CadGraphicObject
	{
		public CadHandle Handle { get; set; }

		/// <summary>The CAD layer of the object.</summary>
		public string LayerID { get; set; } = "0";

		public CadColor Color { get; set; } = CadColors.ByLayer;

		/// <summary>Named entity data attached to the object (extended data).</summary>
		public Dictionary<string, string> Data { get; } = new Dictionary<string, string>();

		public bool IsErased { get; set; }

		public abstract BoundingBox GetBoundingBox();

		/// <summary>The XML element name of the object kind.</summary>
		public abstract string Kind { get; }

		public virtual XElement ToXml()
		{
			var element = new XElement(Kind, new XAttribute("Handle", (string)Handle ?? string.Empty), new XAttribute("Layer", LayerID ?? "0"));
			if (!Color.Equals(CadColors.ByLayer)) element.Add(new XAttribute("Color", Color.ToString()));
			WriteXml(element);
			foreach (var data in Data) element.Add(new XElement("Data", new XAttribute("Name", data.Key), new XAttribute("Value", data.Value ?? string.Empty)));
			return element;
		}

		protected abstract void WriteXml(XElement element);

		protected abstract void ReadXml(XElement element);

		private static readonly Dictionary<string, Func<CadGraphicObject>> Kinds = new Dictionary<string, Func<CadGraphicObject>>
		{
			{ "Line", () => new CadLine() },
			{ "BlockReference", () => new CadBlockReference() },
			{ "Text", () => new CadText() },
			{ "Polyline", () => new CadPolyline() },
		};

		public static CadGraphicObject FromXml(XElement element)
		{
			if (!Kinds.TryGetValue(element.Name.LocalName, out var create))
			{
				throw new FormatException($"Unbekanntes Zeichnungsobjekt <{element.Name.LocalName}>.");
			}
			var graphicObject = create();
			graphicObject.Handle = new CadHandle((string)element.Attribute("Handle"));
			graphicObject.LayerID = (string)element.Attribute("Layer") ?? "0";
			var color = (string)element.Attribute("Color");
			if (color != null) graphicObject.Color = CadColor.Parse(color);
			graphicObject.ReadXml(element);
			foreach (var data in element.Elements("Data")) graphicObject.Data[(string)data.Attribute("Name")] = (string)data.Attribute("Value");
			return graphicObject;
		}

		internal static string Format(Point3d p) => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", p.X, p.Y, p.Z);

		internal static Point3d ParsePoint(string text)
		{
			var parts = (text ?? "0,0,0").Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Point3d(parts[0], parts.Length > 1 ? parts[1] : 0, parts.Length > 2 ? parts[2] : 0);
		}

		internal static double ParseDouble(XAttribute attribute) => attribute == null ? 0 : double.Parse(attribute.Value, CultureInfo.InvariantCulture);
	}

	public partial class CadLine : CadGraphicObject
	{
		public Point3d StartPoint { get; set; }
		public Point3d EndPoint { get; set; }

		public override string Kind => "Line";

		public double Length => StartPoint.DistanceTo(EndPoint);

		public override BoundingBox GetBoundingBox() => BoundingBox.Of(StartPoint, EndPoint);

		protected override void WriteXml(XElement element)
		{
			element.Add(new XAttribute("Start", Format(StartPoint)), new XAttribute("End", Format(EndPoint)));
		}

		protected override void ReadXml(XElement element)
		{
			StartPoint = ParsePoint((string)element.Attribute("Start"));
			EndPoint = ParsePoint((string)element.Attribute("End"));
		}
	}

	public partial class CadPolyline : CadGraphicObject
	{
		public List<Point3d> Points { get; } = new List<Point3d>();

		public override string Kind => "Polyline";

		public override BoundingBox GetBoundingBox() => BoundingBox.Of(Points.ToArray());

		protected override void WriteXml(XElement element)
		{
			element.Add(new XAttribute("Points", string.Join(";", Points.Select(Format))));
		}

		protected override void ReadXml(XElement element)
		{
			Points.AddRange(((string)element.Attribute("Points") ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(ParsePoint));
		}
	}

	/// <summary>An inserted symbol (block) with its attributes.</summary>
	public partial class CadBlockReference : CadGraphicObject
	{
		public string BlockName { get; set; }
		public Point3d Position { get; set; }
		public double Rotation { get; set; }
		public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();

		public override string Kind => "BlockReference";

		public override BoundingBox GetBoundingBox() => ReferencedBlock == null || ReferencedBlock.GraphicObjects.Count == 0 ? BoundingBox.Of(Position) : BoundingBox.Of(ReferencedBlock.GraphicObjects.SelectMany(o => new[] { o.GetBoundingBox().Min + Position.GetAsVector(), o.GetBoundingBox().Max + Position.GetAsVector() }).ToArray());

		protected override void WriteXml(XElement element)
		{
			element.Add(new XAttribute("Block", BlockName ?? string.Empty), new XAttribute("Position", Format(Position)));
			if (Rotation != 0) element.Add(new XAttribute("Rotation", Rotation.ToString(CultureInfo.InvariantCulture)));
			if (Scale != 1) element.Add(new XAttribute("Scale", Scale.ToString("R", CultureInfo.InvariantCulture)));
			foreach (var attribute in Attributes) element.Add(new XElement("Attribute", new XAttribute("Tag", attribute.Key), new XAttribute("Value", attribute.Value ?? string.Empty)));
		}

		protected override void ReadXml(XElement element)
		{
			BlockName = (string)element.Attribute("Block");
			Position = ParsePoint((string)element.Attribute("Position"));
			Rotation = ParseDouble(element.Attribute("Rotation"));
			Scale = element.Attribute("Scale") == null ? 1 : ParseDouble(element.Attribute("Scale"));
			foreach (var attribute in element.Elements("Attribute")) Attributes[(string)attribute.Attribute("Tag")] = (string)attribute.Attribute("Value");
		}
	}

	public partial class CadText : CadGraphicObject
	{
		public string Text { get; set; }
		public Point3d Position { get; set; }
		public double Height { get; set; }

		public override string Kind => "Text";

		public override BoundingBox GetBoundingBox() => BoundingBox.Of(Position, Position + (Rotation == 90 ? new Vector3d(-Height, (Text ?? string.Empty).Length * Height * 0.8, 0) : new Vector3d((Text ?? string.Empty).Length * Height * 0.8, Height, 0)));

		protected override void WriteXml(XElement element)
		{
			element.Add(new XAttribute("Value", Text ?? string.Empty), new XAttribute("Position", Format(Position)), new XAttribute("Height", Height.ToString(CultureInfo.InvariantCulture)));
			if (Rotation != 0) element.Add(new XAttribute("Rotation", Rotation.ToString(CultureInfo.InvariantCulture)));
		}

		protected override void ReadXml(XElement element)
		{
			Text = (string)element.Attribute("Value");
			Position = ParsePoint((string)element.Attribute("Position"));
			Height = ParseDouble(element.Attribute("Height"));
			Rotation = ParseDouble(element.Attribute("Rotation"));
		}
	}

	public partial class BoundingBox
	{
		public BoundingBox(Point3d min, Point3d max)
		{
			Min = min;
			Max = max;
		}

		public Point3d Min { get; }
		public Point3d Max { get; }

		public static BoundingBox Of(params Point3d[] points)
		{
			if (points.Length == 0) return new BoundingBox(Point3d.Origin, Point3d.Origin);
			return new BoundingBox(
				new Point3d(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
				new Point3d(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));
		}
	}
}

namespace Talrovel.Core.CadApi.CadFormat
{
	/// <summary>A colour by its index (CadColors names the ones the code uses; ByLayer is 256).</summary>
	public partial struct CadColor : IEquatable<CadColor>
	{
		public CadColor(int index)
		{
			Index = index;
		}

		public int Index { get; }

		public bool Equals(CadColor other) => Index == other.Index;
		public override bool Equals(object obj) => obj is CadColor c && Equals(c);
		public override int GetHashCode() => Index;
		public override string ToString() => Index.ToString(CultureInfo.InvariantCulture);

		public static CadColor Parse(string text) => new CadColor(int.Parse(text, CultureInfo.InvariantCulture));
	}

	public static partial class CadColors
	{
		public static CadColor Red => new CadColor(1);
		public static CadColor Yellow => new CadColor(2);
		public static CadColor Green => new CadColor(3);
		public static CadColor Cyan => new CadColor(4);
		public static CadColor Blue => new CadColor(5);
		public static CadColor Magenta => new CadColor(6);
		public static CadColor WhiteBlack => new CadColor(7);
		public static CadColor Orange => new CadColor(30);
		public static CadColor Brown => new CadColor(34);
		public static CadColor LightBlue => new CadColor(151);
		public static CadColor ByLayer => new CadColor(256);
	}
}

namespace Talrovel.Core.CadApi.DrawingInfos
{
	public enum DrawingType
	{
		Standard,
		Grundriss,
		Strangschema,
		GebaeudeStrang,
		Vsh
	}

	/// <summary>What kind of drawing a document is.</summary>
	public partial interface IDrawingInfo
	{
		DrawingType DrawingType { get; set; }
		event EventHandler DrawingTypeChanged;
		bool IsValid { get; set; }
		event EventHandler IsValidChanged;
	}

	public partial class DrawingInfo : IDrawingInfo
	{
		private DrawingType _drawingType;

		public DrawingType DrawingType
		{
			get => _drawingType;
			set
			{
				if (_drawingType == value) return;
				_drawingType = value;
				DrawingTypeChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler DrawingTypeChanged;

		public bool IsValid { get; set; } = true;

		public event EventHandler IsValidChanged;
	}
}
