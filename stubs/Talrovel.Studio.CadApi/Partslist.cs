// Stand-in for the CAD application interface Talrovel.Studio.CadApi (outside code): a drawing's file name
// relative to the project folder, which the parts-list commands (042) match parts-list files against.
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IDwgDocument
	{
		string FileNameRelativeToProject { get; }
	}

	public partial class DwgDocument
	{
		public string FileNameRelativeToProject
		{
			get
			{
				var projectDirectory = UnityContainer.IsRegistered<IApplicationFolders>() ? UnityContainer.Resolve<IApplicationFolders>().ProjectDirectory : null;
				return !string.IsNullOrEmpty(projectDirectory) && FileName.StartsWith(projectDirectory) ? FileName.Substring(projectDirectory.Length) : Path.GetFileName(FileName);
			}
		}
	}
}
