// Stand-in for the application engine Talrovel.Studio.Engine (document model): a document owns a child container
// of the global one (with its own event aggregator), a file name and a modified flag; Save raises Saving.
using System;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Studio.Engine.Events.Document;

namespace Talrovel.Studio.Engine.DocumentModel
{
	public partial interface IDocument
	{
		IUnityContainer UnityContainer { get; }
		string FileName { get; }
		string FileNameWithoutPath { get; }
		bool Modified { get; set; }
		event EventHandler<DocumentEventArgs> Saving;
		event EventHandler<DocumentEventArgs> Saved;
		event EventHandler<DocumentEventArgs> Closed;
		void Save();
	}

	public partial class DocumentEventArgs : EventArgs
	{
		public DocumentEventArgs(IDocument document)
		{
			Document = document;
		}

		public IDocument Document { get; }
	}

	public abstract partial class Document : IDocument
	{
		protected Document(string fileName, IUnityContainer parentContainer)
		{
			FileName = fileName;
			UnityContainer = parentContainer.CreateChildContainer();
			UnityContainer.RegisterInstance<IDocument>(this);
			UnityContainer.RegisterInstance<IDocumentEventAggregator>(new DocumentEventAggregator());
		}

		public IUnityContainer UnityContainer { get; }

		public string FileName { get; protected set; }

		public string FileNameWithoutPath => Path.GetFileName(FileName);

		public string Extension => Path.GetExtension(FileName)?.ToLowerInvariant();

		public bool Modified { get; set; }

		public event EventHandler<DocumentEventArgs> Saving;
		public event EventHandler<DocumentEventArgs> Saved;
		public event EventHandler<DocumentEventArgs> Closed;

		/// <summary>Raises Saving (the plug-ins write their data), writes the document and raises Saved.</summary>
		public virtual void Save()
		{
			Saving?.Invoke(this, new DocumentEventArgs(this));
			WriteFile();
			Modified = false;
			Saved?.Invoke(this, new DocumentEventArgs(this));
		}

		protected abstract void WriteFile();

		public virtual void Close()
		{
			Closed?.Invoke(this, new DocumentEventArgs(this));
		}

		public override string ToString() => FileNameWithoutPath;
	}
}

namespace Talrovel.Studio.Engine.DocumentModel.Exceptions
{
	/// <summary>Thrown by a plug-in to stop a document from opening.</summary>
	public partial class AbortDocumentOpenException : Exception
	{
		public AbortDocumentOpenException()
		{
		}

		public AbortDocumentOpenException(string message) : base(message)
		{
		}
	}
}
