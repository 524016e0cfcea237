// Stand-in for the CAD part Talrovel.Studio.CadApi: what the labelling shared parts (007, 008) and the hydraulic
// view parts (040, 041) call on a CAD document: blocks, selection and zoom, undo blocks, user input in the drawing
// (on the console: each answer is the next input line), highlighting of objects, perspectives with layer settings.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface ICadDocument
	{
		/// <summary>The block definitions of the drawing.</summary>
		CadBlocks Blocks { get; }

		DocumentProperties Properties { get; }

		IUserActions UserActions { get; }

		void ClearUndoStack();
		void BeginUndoBlock();
		void EndUndoBlock();
		void UndoLastOperation();
		void Regenerate();
		void HighLightNone();
		void ZoomHandles(IEnumerable<CadHandle> handles, BoundingBox activeBoundingBox);
		void ZoomHandles(CadHandleCollection handles, BoundingBox activeBoundingBox);
	}

	public partial class CadDocument
	{
		/// <summary>The block definitions of the drawing (written to its file with it).</summary>
		public CadBlocks Blocks => Drawing.Blocks;

		public DocumentProperties Properties { get; } = new DocumentProperties();

		/// <summary>What the user is asked in the drawing (the console host reads each answer from the next input line).</summary>
		public IUserActions UserActions { get => _userActions ??= new ConsoleUserActions(this); set => _userActions = value; }

		private IUserActions _userActions;

		/// <summary>Objects stored with the drawing, by key.</summary>
		public ObjectRepository ObjectRepository { get; } = new ObjectRepository();

		/// <summary>The handles zoomed to last.</summary>
		public IEnumerable<CadHandle> ZoomedHandles { get; private set; } = new CadHandle[0];

		public void ClearUndoStack()
		{
		}

		public void BeginUndoBlock()
		{
		}

		public void EndUndoBlock()
		{
		}

		public void UndoLastOperation()
		{
		}

		public void Regenerate()
		{
		}

		public void HighLightNone()
		{
		}

		public void ZoomHandles(IEnumerable<CadHandle> handles, BoundingBox activeBoundingBox)
		{
			ZoomedHandles = handles.ToArray();
		}

		public void ZoomHandles(CadHandleCollection handles, BoundingBox activeBoundingBox)
		{
			ZoomedHandles = handles.GetGraphicObjects().Select(o => o.Handle).ToArray();
		}
	}

	/// <summary>Settings of the drawing's display.</summary>
	public partial class DocumentProperties
	{
		public int GripSize { get; set; }

		/// <summary>The manufacturer the drawing was made for.</summary>
		public string Manufacturer { get; set; }
	}

	/// <summary>Objects stored with the drawing by key (one per type and key).</summary>
	public partial class ObjectRepository
	{
		private readonly Dictionary<(Type, string), object> _objects = new Dictionary<(Type, string), object>();

		public T GetObject<T>(string key, bool createIfNotExisting) where T : class, new()
		{
			if (!_objects.TryGetValue((typeof(T), key), out var value) && createIfNotExisting)
			{
				value = new T();
				_objects[(typeof(T), key)] = value;
			}
			return (T)value;
		}
	}

	/// <summary>Input the user gives in the drawing.</summary>
	public partial interface IUserActions
	{
		BoundingBox StartFrameCreation(string promptFirstCorner, string promptSecondCorner);
		CadHandleCollection StartCrossingBoxSelection(string promptFirstPoint, string promptSecondPoint);
		Services.PickBoxSelectionResult StartPickBoxSelection(string prompt);
	}

	/// <summary>
	/// The user's input in the drawing on the console: each prompt is written to standard output and answered by the
	/// next line of standard input: an object by its handle, a point as x,y,z, a frame as x1,y1,x2,y2 (an empty line,
	/// the end of the input or an unreadable answer cancels).
	/// </summary>
	public partial class ConsoleUserActions : IUserActions
	{
		private readonly ICadDocument _document;

		public ConsoleUserActions(ICadDocument document)
		{
			_document = document;
		}

		public BoundingBox StartFrameCreation(string promptFirstCorner, string promptSecondCorner)
		{
			var zahlen = Read($"{promptFirstCorner} {promptSecondCorner}", "x1,y1,x2,y2", 4);
			return zahlen == null ? null : new BoundingBox(new Teigha.Geometry.Point3d(zahlen[0], zahlen[1], 0), new Teigha.Geometry.Point3d(zahlen[2], zahlen[3], 0));
		}

		/// <summary>The objects the frame touches.</summary>
		public CadHandleCollection StartCrossingBoxSelection(string promptFirstPoint, string promptSecondPoint)
		{
			var rahmen = StartFrameCreation(promptFirstPoint, promptSecondPoint);
			if (rahmen == null) return null;
			return _document.CreateHandleCollection(_document.Drawing.CadObjects.Where(o => o.GetBoundingBox() is BoundingBox b
				&& b.Min.X <= rahmen.Max.X && b.Max.X >= rahmen.Min.X && b.Min.Y <= rahmen.Max.Y && b.Max.Y >= rahmen.Min.Y).Select(o => o.Handle.Value).ToArray());
		}

		public Services.PickBoxSelectionResult StartPickBoxSelection(string prompt)
		{
			var handle = ReadLine(prompt, "Handle");
			return string.IsNullOrEmpty(handle) ? null : new Services.PickBoxSelectionResult { SelectionHandle = handle, SelectedObject = _document.Drawing.CadObjects.TryGetCadObject(handle) };
		}

		/// <summary>Writes the prompt with the form of the answer and reads the answer (null when the input ends).</summary>
		private static string ReadLine(string prompt, string form)
		{
			Console.Out.WriteLine($"{prompt} ({form})");
			return Console.In.ReadLine()?.Trim();
		}

		/// <summary>The given count of numbers, separated by commas; null when cancelled or not readable.</summary>
		private static double[] Read(string prompt, string form, int count)
		{
			var teile = (ReadLine(prompt, form) ?? string.Empty).Split(',');
			var zahlen = new double[count];
			for (var i = 0; i < count; i++)
			{
				if (teile.Length != count || !double.TryParse(teile[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zahlen[i]))
				{
					return null;
				}
			}
			return zahlen;
		}
	}

}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadHandleCollection : IEnumerable<CadHandle>
	{
		public IEnumerator<CadHandle> GetEnumerator() => _handles.Select(h => new CadHandle(h)).GetEnumerator();

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace Talrovel.Studio.CadApi.Services
{
	using System.Windows.Media;

	public enum SelectionThickness
	{
		Default,
		Feine,
		BreiterAls50Prozent,
		Twice,
		Großer_Abstand_und_unten_ein_Pixel
	}

	public enum CadObjectAccentuationStyle
	{
		Einfache_Selektion,
		COLOR_ONLY
	}

	/// <summary>The colours of selected components and sections.</summary>
	public static partial class SelectionColors
	{
		public static Color BauteilColor => Colors.Red;
		public static Color TeilstreckenColor => Colors.Orange;
	}

	/// <summary>Highlights drawing objects in colours.</summary>
	public partial interface ICadAccentuationService
	{
		void Accentuate(IEnumerable<KeyValuePair<string, Color>> handleColors, SelectionThickness thickness, CadObjectAccentuationStyle style = CadObjectAccentuationStyle.Einfache_Selektion);
		void Accentuate(string handle, Color color);
		void Accentuate(IEnumerable<string> handles, Color color);
		void AccentuateFast(IEnumerable<string> handles, Color color, SelectionThickness thickness, CadObjectAccentuationStyle style);
		void RemoveAccentuations(CadObjectAccentuationStyle style);
		void ClearAccentuations(bool waitForRedraw);
		void ClearAllEntityAccentuations();
		void RequestRedraw();
	}

	/// <summary>Keeps the highlighted handles with their colours (nothing is drawn here).</summary>
	public partial class CadAccentuationService : ICadAccentuationService
	{
		public Dictionary<string, Color> Accentuations { get; } = new Dictionary<string, Color>();

		public void Accentuate(IEnumerable<KeyValuePair<string, Color>> handleColors, SelectionThickness thickness, CadObjectAccentuationStyle style = CadObjectAccentuationStyle.Einfache_Selektion)
		{
			foreach (var pair in handleColors) Accentuations[pair.Key] = pair.Value;
		}

		public void Accentuate(string handle, Color color) => Accentuations[handle] = color;

		public void Accentuate(IEnumerable<string> handles, Color color)
		{
			foreach (var handle in handles) Accentuations[handle] = color;
		}

		public void AccentuateFast(IEnumerable<string> handles, Color color, SelectionThickness thickness, CadObjectAccentuationStyle style) => Accentuate(handles, color);

		public void RemoveAccentuations(CadObjectAccentuationStyle style) => Accentuations.Clear();

		public void ClearAccentuations(bool waitForRedraw) => Accentuations.Clear();

		public void ClearAllEntityAccentuations() => Accentuations.Clear();

		public void RequestRedraw()
		{
		}
	}
}

namespace Talrovel.Studio.CadApi.Perspectives
{
	using Talrovel.Common.Services.Contracts.Configuration;
	using Talrovel.Studio.CadApi.DocumentHandling;
	using Talrovel.Studio.Engine.Perspectives;

	/// <summary>A perspective on a drawing that reads its drawing settings from a file of the configuration folder.</summary>
	public abstract partial class CadReadOnlyPerspective : Perspective
	{
		protected CadReadOnlyPerspective(IApplicationFolders applicationFolders, ICadDocument cadDocument, string drawingSettingsFile)
		{
			CadDocument = cadDocument;
			DrawingSettingsFile = drawingSettingsFile;
		}

		public ICadDocument CadDocument { get; }

		public string DrawingSettingsFile { get; }
	}

	/// <summary>Switches the layers as the layer-settings file of the perspective says, when it is activated.</summary>
	public partial class LayerSettingsActivationBehavior : IActivationBehavior
	{
		public LayerSettingsActivationBehavior(string layerSettingsFile, IApplicationFolders applicationFolders, ICadDocument cadDocument)
		{
			LayerSettingsFile = layerSettingsFile;
		}

		public string LayerSettingsFile { get; }

		public void OnActivation(Perspective oldPerspective)
		{
		}

		public void OnDeactivation(Perspective newPerspective)
		{
		}
	}

	/// <summary>Activates a perspective by its logical id.</summary>
	public partial interface IPerspectiveActivator
	{
		void ActivatePerspective(string perspektiveId, bool preserveMessageViewVisiblity = false);
	}

}

namespace Talrovel.Studio.Engine.Perspectives
{
	/// <summary>Logical perspective ids that stand for the active trade's perspective.</summary>
	public static partial class PerspectiveIdStrings
	{
		/// <summary>"AktivesGewerk&lt;X&gt;PerspectiveId" becomes "&lt;Gewerk&gt;&lt;X&gt;Perspective"; any other id stays.</summary>
		public static string ConvertToPhysicalId(string perspektiveId, string gewerkId)
		{
			const string prefix = "AktivesGewerk";
			const string suffix = "PerspectiveId";
			if (perspektiveId != null && gewerkId != null && perspektiveId.StartsWith(prefix) && perspektiveId.EndsWith(suffix))
			{
				return gewerkId + perspektiveId.Substring(prefix.Length, perspektiveId.Length - prefix.Length - suffix.Length) + "Perspective";
			}
			return perspektiveId;
		}
	}
}

namespace Talrovel.Studio.CadApi.Repositories
{
	using Talrovel.Studio.CadApi.DocumentHandling;

	public static partial class LayerStateExtensions
	{
		/// <summary>Remembers the layers' state for the document (kept with the drawing).</summary>
		public static void StoreCurrentLayerState(this CadLayers layers, ICadDocument cadDocument)
		{
		}
	}
}

namespace Talrovel.Studio.CadApi.TalrovelCad.Configuration
{
	public partial class PlanConfigurationSection
	{
		public static PlanConfigurationSection Default { get; } = new PlanConfigurationSection();

		public int GripSize { get; set; } = 3;
	}
}

namespace Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling
{
	/// <summary>A CAD document drawn by VectorDraw (not in the console host).</summary>
	public partial class VectorDrawDocument
	{
		public VectorDraw.Professional.vdObjects.vdDocument vdDocument { get; set; }
	}
}

namespace Talrovel.Studio.CadApi.VectorDrawProvider.ExtensionMethods
{
	public static partial class VectorDrawExtensions
	{
		public static T TryGetFigure<T>(this VectorDraw.Professional.vdObjects.vdDocument document, string handle) where T : class => null;
	}
}

namespace Talrovel.Studio.CadApi.ObjectData { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Studio.CadApi.Configuration { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Studio.CadApi.EntityExtraction { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface ICadDocument
	{
		CadHandleCollection CreateHandleCollection(IEnumerable<CadHandle> handles);
	}

	public partial class CadDocument
	{
		public CadHandleCollection CreateHandleCollection(IEnumerable<CadHandle> handles) => new CadHandleCollection(this, handles.Select(h => h.Value));
	}
}
