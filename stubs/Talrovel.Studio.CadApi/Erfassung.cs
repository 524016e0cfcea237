// Stand-in for the CAD part Talrovel.Studio.CadApi: what the capture part (036) calls on a CAD document.
using Talrovel.Core.CadApi;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface ICadDocument
	{
		/// <summary>The drawing (entities and layers) of the document.</summary>
		CadDrawing Drawing { get; }
	}
}

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Core.CadApi.GraphicPrimitives;
	using Talrovel.Core.EntityModel;

	public partial interface ICadDocument
	{
		/// <summary>The entity repository of the document's drawing.</summary>
		EntityRepository GetEntityRepository();

		/// <summary>A collection of the objects with the given handles.</summary>
		CadHandleCollection CreateHandleCollection(IEnumerable<string> handles);
	}

	public partial class CadDocument
	{
		public EntityRepository GetEntityRepository() => EntityRepositoryExtensions.GetEntityRepository(this);

		public CadHandleCollection CreateHandleCollection(IEnumerable<string> handles) => new CadHandleCollection(this, handles);
	}

}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Studio.CadApi.DocumentHandling;

	public partial class CadHandleCollection
	{
		private readonly ICadDocument _document;
		private readonly string[] _handles;

		public CadHandleCollection(ICadDocument document, IEnumerable<string> handles)
		{
			_document = document;
			_handles = handles.ToArray();
		}

		public IEnumerable<CadGraphicObject> GetGraphicObjects()
			=> _handles.Select(h => _document.Drawing.CadObjects.TryGetCadObject(new Talrovel.Core.CadApi.CadHandle(h))).Where(o => o != null);
	}
}
