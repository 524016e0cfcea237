// Stand-in for the CAD side of the application Talrovel.Studio.CadApi (document handling): a drawing document
// (DwgDocument) is an engine document whose CAD document holds the drawing read from the CAD stand-in's XML file
// (Talrovel.Core.CadApi.CadDrawing); saving writes it back and saves the document's project archive beside it. The CAD document passes the drawing's object events
// on with the layer of the object. Layers the file gives a trade (<Layer Name=".." Gewerk="FrischWasser" Rohr="true"
// Berechnungsrelevant="true" TalrovelID=".." />) are registered as program layers (LogicalLayers).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.CadApi
{
	public partial class DrawingObjectEventArgs : EventArgs
	{
		public DrawingObjectEventArgs(CadGraphicObject graphicObject)
		{
			GraphicObject = graphicObject;
		}

		public CadGraphicObject GraphicObject { get; }

		public CadHandle Handle => GraphicObject.Handle;

		/// <summary>The CAD layer of the object.</summary>
		public string LayerId => GraphicObject.LayerID;
	}
}

namespace Talrovel.Studio.CadApi.DocumentHandling
{

	public partial class DrawingSavedEventArgs : EventArgs
	{
		public DrawingSavedEventArgs(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; }
	}

	/// <summary>Runs typed command lines on a document (the interpreter behind it is set by the host).</summary>
	public partial class CadCommandLine
	{
		public static Action<string> Executor { get; set; }

		public void ExecuteCommand(string commandLine) => Executor?.Invoke(commandLine);
	}

	/// <summary>The CAD side of a drawing document (its entities: the GetEntityRepository extension of Talrovel.Core.EntityModel).</summary>
	public partial interface ICadDocument : IHasEngineDocument, IDrawing
	{
		/// <summary>The drawing document the CAD document belongs to.</summary>
		new IDwgDocument EngineDocument { get; }
		IDrawingInfo DrawingInfo { get; }
		string FileName { get; }
		CadCommandLine CommandLine { get; }

		IEnumerable<string> GetSelectedHandles();
		void SetSelectedHandles(IEnumerable<CadHandle> handles);
		void ClearSelectedHandles();
		void RequestRedraw();

		event EventHandler<DrawingObjectEventArgs> ObjectAdded;
		event EventHandler<DrawingObjectEventArgs> ObjectModified;
		event EventHandler<DrawingObjectEventArgs> ObjectErased;
		event EventHandler DocumentInitialized;
		event EventHandler DrawingClosed;
		event EventHandler<DrawingSavedEventArgs> DrawingSaved;
		event EventHandler<DrawingSavedEventArgs> DrawingSaveAsRecoveryFile;
		event EventHandler<IEnumerable<string>> SelectionChanged;
	}

	public partial class CadDocument : ICadDocument
	{
		private List<CadHandle> _selectedHandles = new List<CadHandle>();

		public CadDocument(CadDrawing drawing, IDwgDocument engineDocument, string fileName)
		{
			Drawing = drawing;
			EngineDocument = engineDocument;
			FileName = fileName;
			DrawingInfo = new DrawingInfo { DrawingType = drawing.DrawingType };
			DrawingInfo.DrawingTypeChanged += (s, e) => drawing.DrawingType = DrawingInfo.DrawingType;
			drawing.ObjectAdded += (s, e) => ObjectAdded?.Invoke(this, new DrawingObjectEventArgs(e.GraphicObject));
			drawing.ObjectModified += (s, e) => ObjectModified?.Invoke(this, new DrawingObjectEventArgs(e.GraphicObject));
			drawing.ObjectErased += (s, e) => ObjectErased?.Invoke(this, new DrawingObjectEventArgs(e.GraphicObject));
		}

		public CadDrawing Drawing { get; }
		public IDwgDocument EngineDocument { get; }
		IDocument IHasEngineDocument.EngineDocument => EngineDocument;
		public CadObjectCollection CadObjects => Drawing.CadObjects;
		public CadLayers Layers => Drawing.Layers;
		public IDrawingInfo DrawingInfo { get; }
		public string FileName { get; }
		public CadCommandLine CommandLine { get; } = new CadCommandLine();

		public BoundingBox GetBoundingBox() => Drawing.GetBoundingBox();

		public IEnumerable<string> GetSelectedHandles() => _selectedHandles.Select(h => h.Value).ToArray();

		public void SetSelectedHandles(IEnumerable<CadHandle> handles)
		{
			_selectedHandles = handles.ToList();
			SelectionChanged?.Invoke(this, _selectedHandles.Select(h => h.Value).ToArray());
		}

		public void ClearSelectedHandles() => SetSelectedHandles(new CadHandle[0]);

		public void RequestRedraw()
		{
		}

		public event EventHandler<DrawingObjectEventArgs> ObjectAdded;
		public event EventHandler<DrawingObjectEventArgs> ObjectModified;
		public event EventHandler<DrawingObjectEventArgs> ObjectErased;
		public event EventHandler DocumentInitialized;
		public event EventHandler DrawingClosed;
		public event EventHandler<DrawingSavedEventArgs> DrawingSaved;
		public event EventHandler<DrawingSavedEventArgs> DrawingSaveAsRecoveryFile;
		public event EventHandler<IEnumerable<string>> SelectionChanged;

		public void OnDocumentInitialized() => DocumentInitialized?.Invoke(this, EventArgs.Empty);
		public void OnDrawingClosed() => DrawingClosed?.Invoke(this, EventArgs.Empty);
		public void OnDrawingSaved(string fileName) => DrawingSaved?.Invoke(this, new DrawingSavedEventArgs(fileName));
		public void OnDrawingSaveAsRecoveryFile(string fileName) => DrawingSaveAsRecoveryFile?.Invoke(this, new DrawingSavedEventArgs(fileName));
	}

	public partial interface IDwgDocument : IDocument
	{
		CadDocument CadDocument { get; }
	}

	/// <summary>A drawing document: the CAD stand-in's XML drawing file opened in the engine.</summary>
	public partial class DwgDocument : Document, IDwgDocument
	{
		public DwgDocument(string fileName, IUnityContainer parentContainer) : base(fileName, parentContainer)
		{
			var drawing = CadDrawing.Load(fileName, new Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling.VectorDrawDocument());
			CadDocument = new CadDocument(drawing, this, fileName);
			UnityContainer.RegisterInstance<IDwgDocument>(this);
			UnityContainer.RegisterInstance(this);
			UnityContainer.RegisterInstance<ICadDocument>(CadDocument);
			UnityContainer.RegisterInstance(CadDocument.DrawingInfo);
			RegisterLogicalLayers(drawing);
		}

		/// <summary>
		/// Layers the file gives a trade (attribute Gewerk) become program layers, unless one is registered for them already;
		/// the drawing gets the program's layers, as a drawing of the program's template has them.
		/// </summary>
		private static void RegisterLogicalLayers(CadDrawing drawing)
		{
			foreach (var layer in LogicalLayers.ProgrammLayer) drawing.Layers.GetOrCreateLayer(layer.CadLayerID);
			foreach (var layer in drawing.Layers.Where(l => l.Attributes.ContainsKey("Gewerk")))
			{
				if (LogicalLayers.Instance.RegisteredLayers.Any(l => string.Equals(l.CadLayerID, layer.Name, StringComparison.OrdinalIgnoreCase))) continue;
				layer.Attributes.TryGetValue("TalrovelID", out var talrovelId);
				layer.Attributes.TryGetValue("Rohr", out var rohr);
				layer.Attributes.TryGetValue("Berechnungsrelevant", out var relevant);
				LogicalLayers.Instance.RegisteredLayers.Add(new LogicalLayer
				{
					CadLayerID = layer.Name,
					TalrovelID = talrovelId ?? layer.Name,
					GewerkId = (GewerkId)Enum.Parse(typeof(GewerkId), layer.Attributes["Gewerk"], true),
					IsPipeLayer = rohr == "true",
					Berechnungsrelevant = relevant != "false",
				});
			}
		}

		public CadDocument CadDocument { get; }

		protected override void WriteFile()
		{
			CadDocument.Drawing.Save(FileName);
			Archive.Save();
			((CadDocument)CadDocument).OnDrawingSaved(FileName);
		}

		public override void Close()
		{
			((CadDocument)CadDocument).OnDrawingClosed();
			base.Close();
		}
	}

	/// <summary>Gives the bounding box of the entities that are active (registered per document).</summary>
	public partial interface IActiveEntitiesBoundingBoxProvider
	{
		BoundingBox GetBoundingBox();
	}
}

namespace Talrovel.Studio.CadApi.Commands
{
	using Talrovel.Studio.CadApi.DocumentHandling;
	using Talrovel.Studio.Engine.CommandModel;

	/// <summary>A command that works on the active drawing's CAD document.</summary>
	public abstract partial class CadApiCommand : StudioCommand
	{
		public ICadDocument CadDocument { get => _cadDocument ?? (Document as IDwgDocument)?.CadDocument; set => _cadDocument = value; }

		private ICadDocument _cadDocument;
	}
}

namespace Talrovel.Studio.CadApi.TalrovelCad.Views
{
	/// <summary>The view that shows a drawing (no window here).</summary>
	public partial class TalrovelCadView
	{
		public bool ReadOnly { get; set; }
	}
}

namespace Talrovel.Studio.CadApi.VectorDrawProvider.ExtensionMethods
{
	/// <summary>Extensions on the VectorDraw document (none called here).</summary>
	public static partial class VectorDrawExtensions
	{
	}
}

namespace Talrovel.Studio.CadApi.DwgDocumentProvider
{
	/// <summary>Opens drawing documents (the project services do it here).</summary>
	public static partial class DwgDocumentProviderNamespace
	{
	}
}
