// Stand-in for the maker's project archive Talrovel.Core.PinkPersistence (working replacement): a drawing's
// project archive is a zip file; while it is open its files lie in a working folder, where the parts read and
// write them by path (ProvidePath), and Save packs the folder into the zip again.
using System;
using System.IO;
using System.IO.Compression;

namespace Talrovel.Core.PinkPersistence.Archiv
{
	public partial class PinkArchiv : IDisposable
	{
		private PinkArchiv(string fileName)
		{
			FileName = fileName;
			WorkingFolder = Path.Combine(Path.GetTempPath(), "PinkArchiv", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(WorkingFolder);
			if (File.Exists(fileName))
			{
				ZipFile.ExtractToDirectory(fileName, WorkingFolder);
			}
			IsOpen = true;
		}

		/// <summary>The zip file of the archive.</summary>
		public string FileName { get; }

		/// <summary>The folder holding the archive's files while it is open.</summary>
		public string WorkingFolder { get; }

		public bool IsOpen { get; private set; }

		/// <summary>Opens the archive (an empty one when the file does not exist yet).</summary>
		public static PinkArchiv Open(string fileName) => new PinkArchiv(fileName);

		/// <summary>Path of a file of the archive (backslashes or slashes separate folders); its folder exists.</summary>
		public string ProvidePath(string relativePath)
		{
			var path = Path.Combine(WorkingFolder, relativePath.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			return path;
		}

		/// <summary>Writes the archive's files into its zip file.</summary>
		public void Save()
		{
			var directory = Path.GetDirectoryName(Path.GetFullPath(FileName));
			Directory.CreateDirectory(directory);
			var temp = FileName + ".tmp";
			if (File.Exists(temp)) File.Delete(temp);
			ZipFile.CreateFromDirectory(WorkingFolder, temp);
			if (File.Exists(FileName)) File.Delete(FileName);
			File.Move(temp, FileName);
		}

		/// <summary>Closes the archive without saving and removes its working folder.</summary>
		public void Close()
		{
			if (!IsOpen) return;
			IsOpen = false;
			try
			{
				Directory.Delete(WorkingFolder, true);
			}
			catch (IOException)
			{
			}
		}

		public void Dispose() => Close();

		public override string ToString() => FileName;
	}
}
