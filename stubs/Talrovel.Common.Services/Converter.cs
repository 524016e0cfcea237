// Stand-in for the maker's Talrovel.Common.Services: the exception handler contract the converter part (035) reports
// load errors to (the default handler writes the exception to the error output), and the contract of data kept with
// a document.
using System;

namespace Talrovel.Common.Services.Contracts
{
	public partial interface IExceptionHandler
	{
		void HandleException(Exception exception);
	}
}

namespace Talrovel.Common.Services
{
	public partial class DefaultExceptionHandler
	{
		public void HandleException(Exception exception) => Console.Error.WriteLine(exception.Message);
	}
}

namespace Talrovel.Common.Services.Contracts.Persistence
{
	/// <summary>Data kept with a document (a trade's options, persistence part 037).</summary>
	public partial interface IDocumentDataRepository
	{
	}
}
