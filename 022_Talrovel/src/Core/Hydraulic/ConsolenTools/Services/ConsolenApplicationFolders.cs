/*
 * Supplies the folder paths for the console host. The application directory comes from where the
 * executing assembly lies. ProgramData is found by searching upward from there, so
 * ApplicationDirectory must be set before FoundProgramData runs. ConfigDirectory is empty,
 * ProjectDirectory is settable, and the other folder properties return null.
 */
using System.IO;
using System.Reflection;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Core.Hydraulic.ConsolenTools.Services

{
  class ConsolenApplicationFolders : IApplicationFolders
  {
    public ConsolenApplicationFolders()
    {
      // GetDirectoryName strips the assembly file name, leaving the folder that FoundProgramData
      // starts from.
      ApplicationDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      ProgramData = FoundProgramData();
      ConfigDirectory = string.Empty;
    }

    /// <summary>
    /// Walks up from the application directory until a "ProgramData" folder exists there; past the
    /// root it throws DirectoryNotFoundException.
    /// </summary>
    private string FoundProgramData()
    {
      var toFind = "ProgramData";
      var currentPath = ApplicationDirectory;
      while (!Directory.Exists(Path.Combine(currentPath, toFind)))
      {
        // For example, starting in C:\a\bin, the loop checks C:\a\bin\ProgramData, then
        // C:\a\ProgramData, then C:\ProgramData. At the root, GetDirectoryName yields null and the
        // throw fires.
        currentPath = Path.GetDirectoryName(currentPath) ?? throw new DirectoryNotFoundException(toFind);
      }

      // GetFullPath returns the found folder as a normalized absolute path.
      return Path.GetFullPath(Path.Combine(currentPath, toFind));
    }

    public string ApplicationDirectory { get; }
    public string ConfigDirectory { get; }
    public string DemoProjectDirectory { get { return null; } }
    public string PublicDocuments { get { return null; } }
    public string PrivateDocuments { get { return null; } }
    public string HelpFileDirectory { get { return null; } }
    public string ProgramData { get; }
    public string ProjectConfigDirectory { get { return null; } }
    /// <summary>
    /// The only settable folder property; the constructor leaves it null.
    /// </summary>
    public string ProjectDirectory { get; set; }
    public string TempDirectory { get { return null; } }
    public string UserConfigDirectory { get { return null; } }
    public string GlobalDirectory { get { return null; } }
  }
}
