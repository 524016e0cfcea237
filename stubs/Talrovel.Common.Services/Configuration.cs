// Stand-in for the maker's framework Talrovel.Common.Services (configuration contracts): the application's folders.
namespace Talrovel.Common.Services.Contracts.Configuration
{
	public partial interface IApplicationFolders
	{
		string ApplicationDirectory { get; }
		string ConfigDirectory { get; }
		string DemoProjectDirectory { get; }
		string PublicDocuments { get; }
		string PrivateDocuments { get; }
		string HelpFileDirectory { get; }
		string ProgramData { get; }
		string ProjectConfigDirectory { get; }
		string ProjectDirectory { get; set; }
		string TempDirectory { get; }
		string UserConfigDirectory { get; }
		string GlobalDirectory { get; }
	}
}
