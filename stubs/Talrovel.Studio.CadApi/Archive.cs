// Stand-in for the CAD part Talrovel.Studio.CadApi: the project archive of a drawing document (the zip-based
// archive of the PinkPersistence stand-in, in a file beside the drawing with the extension .dpa) and its autosave
// archive (<drawing>.autosave.dpa), each opened when first asked for, and whether opening data of an older version
// still needs the user's confirmation (asked once per document).
using System.IO;
using Talrovel.Core.PinkPersistence.Archiv;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IDwgDocument
	{
		PinkArchiv Archive { get; }

		PinkArchiv AutoSaveArchive { get; }

		bool MustConfirmMigrationOfOldVersion { get; set; }
	}

	public partial class DwgDocument
	{
		private PinkArchiv _archive;

		public PinkArchiv Archive => _archive ??= PinkArchiv.Open(Path.ChangeExtension(FileName, ".dpa"));

		private PinkArchiv _autoSaveArchive;

		public PinkArchiv AutoSaveArchive => _autoSaveArchive ??= PinkArchiv.Open(Path.ChangeExtension(FileName, ".autosave.dpa"));

		public bool MustConfirmMigrationOfOldVersion { get; set; } = true;
	}
}
