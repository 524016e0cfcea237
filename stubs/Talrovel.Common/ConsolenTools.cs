// Stand-in for the maker's UI services Talrovel.Common.UiServices as the console calculation tools (022) use them:
// the fakes of a program without a window (a progress indicator and a message list that only collect or print) and
// the factory of success messages.
using System.Collections.Generic;
using Talrovel.Common.Exceptions;

namespace Talrovel.Common.UiServices.Fakes
{
	/// <summary>Progress indicator of a program without a window: prints what it is told.</summary>
	public partial class FakeProgressIndicator : Progress.ConsoleProgressIndicator
	{
	}

	/// <summary>Message list of a program without a window: keeps the messages.</summary>
	public partial class FakeMessageCollection : Messages.DocumentMessageCollection
	{
	}
}

namespace Talrovel.Common.UiServices.Messages
{
	/// <summary>Adds a success message to a list that holds no message of the negative kind.</summary>
	public partial interface ISuccessMessageFactory
	{
		void TryAddSuccessMessage(List<IMessage> messages, string negativeMessageId);

		void TryAddSuccessMessage(List<IMessage> messagesList, DitaText ditaText, string negativeMessageId);
	}
}
