// Stand-in for the CAD part Talrovel.Studio.CadApi: the project archive of a drawing document (the zip-based
// archive of the PinkPersistence stand-in, in a file beside the drawing with the extension .dpa), opened when first
// asked for.
using System.IO;
using Talrovel.Core.PinkPersistence.Archiv;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IDwgDocument
	{
		PinkArchiv Archive { get; }
	}

	public partial class DwgDocument
	{
		private PinkArchiv _archive;

		public PinkArchiv Archive => _archive ??= PinkArchiv.Open(Path.ChangeExtension(FileName, ".dpa"));
	}
}
