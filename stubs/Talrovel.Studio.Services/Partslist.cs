// Stand-in for the application services Talrovel.Studio.Services (outside code): the configuration commands the
// print preview offers (edit the project's cover sheet, edit application settings) and the project's cover sheet.
using Talrovel.Common.Printing.Contracts;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Studio.Services
{
	public partial class StudioConfigurationCommandsProvider
	{
		public EditProjectDataHandler EditProjektDeckblattOhnePostleitzahl { get; set; }

		public EditApplicationDataHandler EditApplicationDataHandler { get; set; }
	}

	public static partial class ProjectDeckblattExtensions
	{
		public static ProjektDeckblatt LadeProjektDeckblatt(this IProject project) => new ProjektDeckblatt();
	}
}
