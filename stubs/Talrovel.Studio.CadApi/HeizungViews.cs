// Stand-in for the CAD part Talrovel.Studio.CadApi: the drawing's own id as the heating views (031) read it from a
// document's object repository.
using System;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial class CadDocumentGuid
	{
		public Guid Guid { get; set; }
	}
}

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	using Talrovel.Studio.Engine.DocumentModel;

	public static partial class DocumentObjectRepositoryExtensions
	{
		extension(IDocument document)
		{
			/// <summary>The objects stored with a drawing document (null for other documents).</summary>
			public ObjectRepository ObjectRepository => ((document as IDwgDocument)?.CadDocument as CadDocument)?.ObjectRepository;
		}
	}
}
