// Stand-in for the maker's common services Talrovel.Common.Services as the console calculation tools (022) register
// them: the default exception handler as that contract, and the picker data (the choice lists of the options) read from an XML file.
using System.Xml.Linq;

namespace Talrovel.Common.Services
{
	public partial class DefaultExceptionHandler : Contracts.IExceptionHandler
	{
	}
}

namespace Talrovel.Common.Services.Contracts.Persistence
{
	/// <summary>The choice lists of the options.</summary>
	public partial interface IPickerDataRepository
	{
	}
}

namespace Talrovel.Common.Services.Persistence
{
	/// <summary>The choice lists read from an XML file (a missing file throws).</summary>
	public partial class XmlPickerDataRepository : Contracts.Persistence.IPickerDataRepository
	{
		public XmlPickerDataRepository(string fileName)
		{
			Document = XDocument.Load(fileName);
		}

		public XDocument Document { get; }
	}
}
