// Stand-in for the maker's quantity value types Talrovel.Common.Domaintypes: the display formats of the value types
// the labelling (006) offers as label variables (the repository knows none here).
namespace Talrovel.Common.Domaintypes.Contracts
{
	/// <summary>Format strings of a value without and with its unit.</summary>
	public partial interface IFormatStringSelector
	{
		string FormatStringOhneEinheit { get; }
		string FormatStringMitEinheit { get; }
	}

	public partial interface IFormatableTypesRepository
	{
		FormatAngaben TryGetDefaultFormat(System.Type type);
	}

	/// <summary>The display format of a value type.</summary>
	public partial class FormatAngaben : IFormatStringSelector
	{
		public string FormatStringOhneEinheit { get; set; }
		public string FormatStringMitEinheit { get; set; }

		public IFormatStringSelector CreateFormatStringSelector() => this;
	}
}

namespace Talrovel.Common.Domaintypes
{
	public partial class FormatableTypesRepository
	{
		private readonly System.Collections.Generic.Dictionary<System.Type, Contracts.FormatAngaben> _formate = new System.Collections.Generic.Dictionary<System.Type, Contracts.FormatAngaben>();

		public void Register(System.Type type, Contracts.FormatAngaben formatAngaben) => _formate[type] = formatAngaben;

		public Contracts.FormatAngaben TryGetDefaultFormat(System.Type type) => _formate.TryGetValue(type, out var format) ? format : null;
	}
}
