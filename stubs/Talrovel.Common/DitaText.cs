// Stand-in for the maker's Talrovel.Common (outside code): DitaText, a user message given by its text
// key and arguments; the message resources are not here, so a text is its key followed by its arguments.
using System.Linq;

namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public DitaText(string key, params object[] args)
		{
			Key = key;
			Args = args ?? new object[0];
		}

		public string Key { get; }

		public object[] Args { get; }

		public override string ToString() => Args.Length == 0 ? Key : Key + ": " + string.Join(", ", Args.Select(a => a?.ToString()));

		public static DitaText Create_Deprecated(string text, string key) => new DitaText(text);
	}

	public partial class TalrovelException : System.Exception
	{
		public TalrovelException(DitaText ditaText) : this(ditaText, null) { }

		public TalrovelException(DitaText ditaText, System.Exception innerException) : base(ditaText?.ToString(), innerException)
		{
			DitaText = ditaText;
		}

		public DitaText DitaText { get; }
	}
}
