// Stand-in for the CAD system behind Talrovel.Core.CadApi: a small working replacement that keeps a drawing's
// objects and layers in memory and reads/writes them from a plain XML file of its own:
//   <Drawing Type="Grundriss">
//     <Layer Name="TW_Rohr" />
//     <Line Handle="1" Layer="TW_Rohr" Start="0,0,0" End="5,0,0"><Data Name="..." Value="..." /></Line>
//     <BlockReference Handle="2" Layer="TW_Bauteil" Block="TW_ZAPF" Position="5,0,0" Scale="0.5"><Attribute Tag="..." Value="..." /></BlockReference>
//     <Text Handle="3" Layer="0" Value="..." Position="0,1,0" Height="0.2" Rotation="90" />
//     <Block Name="*U1"><Text Value="..." Position="0,0,0" Height="0.2" /></Block>
//   </Drawing>
// A block's objects are given relative to its insertion point; a block reference takes the block of its name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Core.CadApi
{
	/// <summary>The handle of a drawing object (its id in the drawing).</summary>
	public partial struct CadHandle : IEquatable<CadHandle>
	{
		public CadHandle(string value)
		{
			Value = value;
		}

		public string Value { get; }

		public bool IsEmpty => string.IsNullOrEmpty(Value);

		public static implicit operator string(CadHandle handle) => handle.Value;
		public static explicit operator CadHandle(string value) => new CadHandle(value);
		public static bool operator ==(CadHandle a, CadHandle b) => a.Equals(b);
		public static bool operator !=(CadHandle a, CadHandle b) => !a.Equals(b);

		public bool Equals(CadHandle other) => string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);
		public override bool Equals(object obj) => obj is CadHandle h && Equals(h);
		public override int GetHashCode() => (Value ?? string.Empty).ToUpperInvariant().GetHashCode();
		public override string ToString() => Value;
	}

	/// <summary>A drawing: its objects and layers.</summary>
	public partial interface IDrawing
	{
		/// <summary>The drawing data itself.</summary>
		CadDrawing Drawing { get; }
		CadObjectCollection CadObjects { get; }
		CadLayers Layers { get; }
		BoundingBox GetBoundingBox();
	}

	public partial class CadLayer
	{
		public CadLayer(string name)
		{
			Name = name;
		}

		public string Name { get; }

		/// <summary>The layer's id in the drawing (its name).</summary>
		public string LayerId => Name;

		public bool Locked { get; set; }

		public bool Visible { get; set; } = true;

		/// <summary>Further attributes the drawing file gives the layer (e.g. its program layer).</summary>
		public Dictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
	}

	public partial class CadLayers : IEnumerable<CadLayer>
	{
		private readonly List<CadLayer> _layers = new List<CadLayer> { new CadLayer("0") };

		public CadLayer ActiveLayer { get; set; }

		public CadLayers()
		{
			ActiveLayer = _layers[0];
		}

		public CadLayer this[string name] => _layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

		public bool Contains(string name) => this[name] != null;

		public CadLayer GetOrCreateLayer(string name)
		{
			var layer = this[name];
			if (layer == null)
			{
				layer = new CadLayer(name);
				_layers.Add(layer);
			}
			return layer;
		}

		public IEnumerator<CadLayer> GetEnumerator() => _layers.GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public partial class CadObjectEventArgs : EventArgs
	{
		public CadObjectEventArgs(CadGraphicObject graphicObject)
		{
			GraphicObject = graphicObject;
		}

		public CadGraphicObject GraphicObject { get; }
	}

	/// <summary>The objects of a drawing; changes raise the drawing's events.</summary>
	public partial class CadObjectCollection : IEnumerable<CadGraphicObject>
	{
		private readonly CadDrawing _drawing;
		private readonly List<CadGraphicObject> _objects = new List<CadGraphicObject>();

		internal CadObjectCollection(CadDrawing drawing)
		{
			_drawing = drawing;
		}

		public int Count => this.Count();

		public CadGraphicObject TryGetCadObject(CadHandle handle) => this.FirstOrDefault(o => o.Handle == handle);

		public CadGraphicObject GetCadObject(CadHandle handle) => TryGetCadObject(handle) ?? throw new KeyNotFoundException($"Kein Zeichnungsobjekt mit Handle {handle}.");

		/// <summary>Adds the object; a missing handle gets the next free one, a missing layer is created.</summary>
		public T Add<T>(T graphicObject) where T : CadGraphicObject
		{
			Insert(graphicObject);
			_drawing.OnObjectAdded(graphicObject);
			return graphicObject;
		}

		internal void Insert(CadGraphicObject graphicObject)
		{
			if (graphicObject.Handle.IsEmpty)
			{
				graphicObject.Handle = new CadHandle((_objects.Select(o => long.TryParse(o.Handle.Value, out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString());
			}
			_drawing.Layers.GetOrCreateLayer(graphicObject.LayerID);
			_objects.Add(graphicObject);
		}

		/// <summary>Tells the drawing that the object has changed.</summary>
		public void Update(CadGraphicObject graphicObject) => _drawing.OnObjectModified(graphicObject);

		public void Erase(CadGraphicObject graphicObject)
		{
			graphicObject.IsErased = true;
			_drawing.OnObjectErased(graphicObject);
		}

		public IEnumerator<CadGraphicObject> GetEnumerator() => _objects.Where(o => !o.IsErased).GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>The objects and layers of one drawing.</summary>
	public partial class CadDrawing : IDrawing
	{
		public CadDrawing()
		{
			CadObjects = new CadObjectCollection(this);
		}

		public CadLayers Layers { get; } = new CadLayers();

		public DrawingType DrawingType { get; set; } = DrawingType.Grundriss;

		/// <summary>The drawing's objects (erased ones excluded).</summary>
		public CadObjectCollection CadObjects { get; }

		public event EventHandler<CadObjectEventArgs> ObjectAdded;
		public event EventHandler<CadObjectEventArgs> ObjectModified;
		public event EventHandler<CadObjectEventArgs> ObjectErased;

		/// <summary>How many open sections have the drawing's actions (its object events) switched off.</summary>
		internal int ActionsDisabled;

		internal void OnObjectAdded(CadGraphicObject o) { if (ActionsDisabled == 0) ObjectAdded?.Invoke(this, new CadObjectEventArgs(o)); }
		internal void OnObjectModified(CadGraphicObject o) { if (ActionsDisabled == 0) ObjectModified?.Invoke(this, new CadObjectEventArgs(o)); }
		internal void OnObjectErased(CadGraphicObject o) { if (ActionsDisabled == 0) ObjectErased?.Invoke(this, new CadObjectEventArgs(o)); }

		CadDrawing IDrawing.Drawing => this;

		public BoundingBox GetBoundingBox() => BoundingBox.Of(CadObjects.SelectMany(o => new[] { o.GetBoundingBox().Min, o.GetBoundingBox().Max }).ToArray());

		/// <summary>Reads the drawing file into the drawing given (default: a new one).</summary>
		public static CadDrawing Load(string fileName, CadDrawing into = null)
		{
			var root = XDocument.Load(fileName).Root;
			if (root == null || root.Name.LocalName != "Drawing")
			{
				throw new FormatException($"{fileName} ist keine Zeichnung (<Drawing> erwartet).");
			}
			var drawing = into ?? new CadDrawing();
			var type = (string)root.Attribute("Type");
			if (type != null) drawing.DrawingType = (DrawingType)Enum.Parse(typeof(DrawingType), type, true);
			foreach (var element in root.Elements())
			{
				if (element.Name.LocalName == "Layer")
				{
					var layer = drawing.Layers.GetOrCreateLayer((string)element.Attribute("Name"));
					layer.Locked = (bool?)element.Attribute("Locked") ?? false;
					layer.Visible = (bool?)element.Attribute("Visible") ?? true;
					foreach (var attribute in element.Attributes().Where(a => a.Name.LocalName != "Name" && a.Name.LocalName != "Locked" && a.Name.LocalName != "Visible"))
					{
						layer.Attributes[attribute.Name.LocalName] = attribute.Value;
					}
				}
				else if (element.Name.LocalName == "Block")
				{
					var block = new CadBlock { Name = (string)element.Attribute("Name") };
					foreach (var child in element.Elements()) block.Add(CadGraphicObject.FromXml(child));
					drawing.Blocks.Add(block);
				}
				else
				{
					var graphicObject = CadGraphicObject.FromXml(element);
					drawing.CadObjects.Insert(graphicObject);
				}
			}
			foreach (var reference in drawing.CadObjects.OfType<CadBlockReference>()) reference.ReferencedBlock = drawing.Blocks[reference.BlockName];
			var active = (string)root.Attribute("ActiveLayer");
			if (active != null) drawing.Layers.ActiveLayer = drawing.Layers.GetOrCreateLayer(active);
			return drawing;
		}

		public void Save(string fileName)
		{
			var root = new XElement("Drawing", new XAttribute("Type", DrawingType), new XAttribute("ActiveLayer", Layers.ActiveLayer.Name));
			foreach (var layer in Layers)
			{
				var element = new XElement("Layer", new XAttribute("Name", layer.Name));
				if (layer.Locked) element.Add(new XAttribute("Locked", true));
				if (!layer.Visible) element.Add(new XAttribute("Visible", false));
				foreach (var attribute in layer.Attributes) element.Add(new XAttribute(attribute.Key, attribute.Value));
				root.Add(element);
			}
			foreach (var block in Blocks) root.Add(new XElement("Block", new XAttribute("Name", block.Name), block.GraphicObjects.Select(o => o.ToXml())));
			foreach (var graphicObject in CadObjects) root.Add(graphicObject.ToXml());
			new XDocument(root).Save(fileName);
		}
	}
}

namespace Talrovel.Core.CadApi.Exceptions
{
	public partial class InvalidCadHandleException : Exception
	{
		public InvalidCadHandleException(string handle) : base($"Ungültiges Handle: {handle}")
		{
			Handle = handle;
		}

		public string Handle { get; }
	}
}
