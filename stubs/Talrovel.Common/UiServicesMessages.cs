// Stand-in for the maker's Talrovel.Common.UiServices (message list): messages with an id (the DitaText key), a text
// and a level; a document's message collection keeps them (working replacement: a list).
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;

namespace Talrovel.Common.UiServices.Messages
{
	public partial interface IMessage
	{
		string Id { get; }
		string Text { get; }
		MessageLevel Level { get; }
	}

	public partial class Message : IMessage
	{
		public Message(DitaText ditaText, MessageLevel level) : this(ditaText?.ToString(), ditaText?.Key, level)
		{
			DitaText = ditaText;
		}

		public DitaText DitaText { get; }

		/// <summary>The error the message was made of, if any (not stored with a result).</summary>
		[field: NonSerialized]
		public Exception Exception { get; set; }

		public string Id => Key;

		public override string ToString() => $"{Level}: {Text}";
	}

	public partial interface IMessageCollection
	{
		IEnumerable<IMessage> Messages { get; }
		void Add(IMessage message);
		void Add(DitaText ditaText, MessageLevel level);
		void Add(Exception exception, MessageLevel level = MessageLevel.Error);
		void Add(IEnumerable<IMessage> messages, MessageLevel level);
		void Clear();

		/// <summary>Messages added until the block is disposed belong to the named block.</summary>
		IDisposable CreateLoggingBlock(string name, bool clearMessages = false);
	}

	/// <summary>The messages of one document.</summary>
	public partial class DocumentMessageCollection : IMessageCollection
	{
		private readonly List<IMessage> _messages = new List<IMessage>();

		public IEnumerable<IMessage> Messages => _messages.ToArray();

		public void Add(Message message) => InternalAdd(message);

		public void Add(IMessage message) => InternalAdd(message);

		public void Add(DitaText ditaText, MessageLevel level) => InternalAdd(new Message(ditaText, level));

		public void Add(Exception exception, MessageLevel level = MessageLevel.Error)
		{
			var message = exception is TalrovelException talrovelException
				? new Message(talrovelException.DitaText, level)
				: new Message(exception.Message, exception.GetType().Name, level);
			message.Exception = exception;
			InternalAdd(message);
		}

		public void Add(IEnumerable<IMessage> messages, MessageLevel level)
		{
			foreach (var message in messages) InternalAdd(message);
		}

		public void Clear() => _messages.Clear();

		public IDisposable CreateLoggingBlock(string name, bool clearMessages)
		{
			if (clearMessages) Clear();
			return new Block();
		}

		protected virtual void InternalAdd(IMessage message) => _messages.Add(message);

		public override string ToString() => $"{_messages.Count} Meldungen";

		private sealed class Block : IDisposable
		{
			public void Dispose()
			{
			}
		}
	}
}
