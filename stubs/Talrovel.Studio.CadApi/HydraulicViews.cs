// Stand-in for the CAD part Talrovel.Studio.CadApi: what the labelling shared parts (007, 008) and the hydraulic
// view parts (040, 041) call on a CAD document: blocks, selection and zoom, undo blocks, user input in the drawing
// (none in the console host: every pick is cancelled), highlighting of objects, perspectives with layer settings.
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

		/// <summary>What the user is asked in the drawing (set by the host; the console host answers nothing).</summary>
		public IUserActions UserActions { get; set; } = new NoUserActions();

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

	/// <summary>No user in the drawing: every input is cancelled.</summary>
	public partial class NoUserActions : IUserActions
	{
		public virtual BoundingBox StartFrameCreation(string promptFirstCorner, string promptSecondCorner) => null;
		public CadHandleCollection StartCrossingBoxSelection(string promptFirstPoint, string promptSecondPoint) => null;
		public virtual Services.PickBoxSelectionResult StartPickBoxSelection(string prompt) => null;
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
