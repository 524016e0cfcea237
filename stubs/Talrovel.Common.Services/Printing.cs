// Stand-in for the maker's Talrovel.Common.Services (outside code): the user-data store and the repository of
// report option presets that the printing parts (011, 016) are handed.
namespace Talrovel.Common.Services
{
	internal static class PrintingNamespaceAnchor
	{
	}
}

namespace Talrovel.Common.Services.Contracts.Persistence
{
	public partial interface IUserDataRepository
	{
	}

	public partial interface IPresetsRepository<T>
	{
		T CreateDefault();
	}
}

namespace Talrovel.Common.Services.Persistence
{
	using System;
	using Talrovel.Common.Services.Contracts.Persistence;

	public partial class PresetsRepository<T> : IPresetsRepository<T>
	{
		private readonly Func<T> _createDefault;

		public PresetsRepository(string applicationConfigDirectory, string userConfigDirectory, string extension, string defaultPresetName, Func<T> createDefault)
		{
			_createDefault = createDefault;
		}

		public T CreateDefault() => _createDefault();
	}
}

namespace Talrovel.Common.Services.Reporting
{
	internal static class PartslistNamespaceAnchor
	{
	}
}
