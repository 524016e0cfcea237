// Stand-in for the application services Talrovel.Studio.Services (outside code): the configuration commands the
// print preview offers (edit the project's cover sheet, edit application settings), the project's cover sheet, and
// the variables report headers and footers may name (the process environment).
using Talrovel.Common.Printing.Contracts;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;

namespace Talrovel.Studio.Services
{
	public partial class StudioConfigurationCommandsProvider
	{
		/// <summary>Edits the project's cover sheet without its postcode; no dialog here: nothing is edited.</summary>
		public bool EditProjektDeckblattOhnePostleitzahl() => false;

		public EditApplicationDataHandler EditApplicationDataHandler { get; set; }
	}

	public static partial class ProjectDeckblattExtensions
	{
		public static ProjektDeckblatt LadeProjektDeckblatt(this IProject project) => new ProjektDeckblatt();
	}
}

namespace Talrovel.Studio.Services
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Common.Printing.Contracts.Variables;

	public partial class VariableEnvironmentProvider : IVariableEnvironmentProvider
	{
		public IReadOnlyDictionary<string, string> CurrentEnvironment =>
			System.Environment.GetEnvironmentVariables().Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value);
	}
}
