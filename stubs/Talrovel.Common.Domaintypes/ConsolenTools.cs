// Stand-in for the maker's quantity value types Talrovel.Common.Domaintypes as the console calculation tools (022)
// register them: the repository of the value types that can be formatted for display (it knows none here); a length
// is serializable, as the section attributes of a network file hold lengths.
namespace Talrovel.Common.Domaintypes.Contracts
{
	public partial interface IFormatableTypesRepository
	{
	}
}

namespace Talrovel.Common.Domaintypes
{
	public partial class FormatableTypesRepository : Contracts.IFormatableTypesRepository
	{
		public static FormatableTypesRepository Instance { get; } = new FormatableTypesRepository();
	}
}

namespace Talrovel.Common.Domaintypes.Geometrie
{
	/// <summary>Lengths are stored with the section attributes of a network file.</summary>
	[System.Serializable]
	public partial struct Länge
	{
	}
}
