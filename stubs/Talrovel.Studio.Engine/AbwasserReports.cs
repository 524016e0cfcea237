// Stand-in for the application engine Talrovel.Studio.Engine (outside code): the base of a repository of named option
// presets stored as files of one extension (the waste-water report options repository (025) derives from it).
using System;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Studio.Engine.Services.Persistence
{
	public partial class StudioPresetsRepository<T>
	{
		public StudioPresetsRepository(IApplicationFolders applicationFolders, string extension, string defaultPresetName, Func<T> defaultPresetFactory)
		{
		}
	}
}
