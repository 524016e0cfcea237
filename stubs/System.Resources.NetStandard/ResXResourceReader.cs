// Stand-in for System.Resources.NetStandard.ResXResourceReader (the .resx reader package): hands on to the
// framework's own System.Resources.ResXResourceReader.
using System.Collections;
using System.Resources;

namespace System.Resources.NetStandard
{
	public partial class ResXResourceReader : IResourceReader
	{
		private readonly System.Resources.ResXResourceReader _reader;

		public ResXResourceReader(string fileName)
		{
			_reader = new System.Resources.ResXResourceReader(fileName);
		}

		public IDictionaryEnumerator GetEnumerator() => _reader.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		public void Close() => _reader.Close();

		public void Dispose() => ((IDisposable)_reader).Dispose();
	}
}
