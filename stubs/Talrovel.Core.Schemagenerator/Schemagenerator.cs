// Stand-in for the maker's Talrovel.Core.Schemagenerator (outside code): the schema generator, its pipe data and the
// converter that draws it. Plain: the generator makes no objects, the converter draws the objects it is given.
using System.Collections.Generic;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.Schemagenerator.UniversalPipework.PipeWork;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Core.Schemagenerator
{
	public static partial class SchemageneratorManager
	{
		/// <summary>Generates the riser diagram of the trade from the component library; the stand-in generates nothing.</summary>
		public static GraphicObject[] Execute(int gewerkId, string manufacturer, string bauteilLibraryFolder) => new GraphicObject[0];
	}

	public partial class DpniPipeData
	{
		public DpniPipeData(string gewerk, IEnumerable<GraphicObject> data)
		{
			Gewerk = gewerk;
			Data = data;
		}

		public string Gewerk { get; }

		public IEnumerable<GraphicObject> Data { get; }
	}

	public partial class EntityDataToPipeDataConverter
	{
		private readonly ICadDocument _cadDocument;
		private readonly DpniPipeData _pipeData;

		public EntityDataToPipeDataConverter(ICadDocument cadDocument, DrawingType drawingType, GewerkId gewerkId, DpniPipeData pipeData)
		{
			_cadDocument = cadDocument;
			_pipeData = pipeData;
		}

		/// <summary>Draws the generated objects (the stand-in's objects carry no geometry: nothing is drawn).</summary>
		public void ConvertPipeDataToDrawing()
		{
		}
	}
}

namespace Talrovel.Core.Schemagenerator.UniversalPipework.PipeWork
{
	/// <summary>A generated object: its program layer and class (ROHR, TEXT, ...).</summary>
	public partial class GraphicObject
	{
		public string LayerID { get; set; }

		public string Class { get; set; }
	}
}
