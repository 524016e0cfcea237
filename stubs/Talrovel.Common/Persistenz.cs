// Stand-in for the maker's Talrovel.Common: what the persistence part (037) names in its persistence maps: a
// counter of created objects, further exceptions, the serializable links of messages to objects, the logging
// block and id of a message, and the message and its text stored with a result (without the error it was made of).
using System;

namespace Talrovel.Common
{
	[Serializable] public partial class ObjectCreationCounter<T> { }
}

namespace Talrovel.Common.Exceptions
{
	[Serializable] public partial class FeatureNotAvailableException : TalrovelException { public FeatureNotAvailableException(DitaText ditaText) : base(ditaText) { } }
	[Serializable] public partial class InvalidConfigurationException : TalrovelException { public InvalidConfigurationException(DitaText ditaText) : base(ditaText) { } }
	[Serializable] public partial class InvalidFileOperationException : TalrovelException { public InvalidFileOperationException(DitaText ditaText) : base(ditaText) { } }
	[Serializable] public partial class DitaText { }
}

namespace Talrovel.Common.UiServices.Messages
{
	[Serializable] public partial class SerializableObjectLink { }
	[Serializable] public partial class SerializableTalrovelSelectedObject { }
}

namespace Talrovel.Common.UiServices.Messages
{
	[Serializable]
	public partial class Message
	{
		/// <summary>Id of the logging block the message was added in.</summary>
		public string MessageBlockId { get; set; }
	}

	public static partial class MessageExtensions
	{
		/// <summary>The id of the message (its text key).</summary>
		public static string GetMessageId(this IMessage message) => message.Id;
	}
}
