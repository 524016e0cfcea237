using System.Collections.Generic;
using Talrovel.Common.Partslist.Model;


namespace Talrovel.Core.Partslist.Services
{
	/// <summary>
	/// Delegate that gets all document stueckliste files for a given project directory 
	/// </summary>
	/// <param name="projectDirectory">The project directory to search for</param>
	/// <returns>an enumerable of all found stuecklisten file paths</returns>
	public delegate IEnumerable<string> GetStücklistenSourceDocuments(string projectDirectory);

	/// <summary>
	/// Builds one project parts list from the parts lists of its documents.
	/// </summary>
	public interface IProjektStücklistenGenerator
	{
		/// <summary>
		/// This overload also takes the file name of the project parts list.
		/// </summary>
		Stückliste CreateStückliste(IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames, string projectPath, string herstellerPath, string projectStücklisteFilename);
		Stückliste CreateStückliste(IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames, string projectPath, string herstellerPath);
	}
}
