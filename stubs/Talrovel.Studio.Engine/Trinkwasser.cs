// Stand-in for the maker's application engine Talrovel.Studio.Engine: the document events the trades' bootstrappers
// (034, 047) and ClearNetwork (041) publish and receive: an event of one document (Sender: the document) and the
// change of a document's manufacturer.
namespace Talrovel.Studio.Engine.Events.Document
{
	/// <summary>An event of one document.</summary>
	public partial class DocumentEvent : GlobalEvent
	{
	}

	/// <summary>The manufacturer of a document changed (Sender: the document).</summary>
	public partial class ManufacturerChangedEvent : DocumentEvent
	{
		public string FileName { get; set; }
	}
}

namespace Talrovel.Studio.Engine.Services.Application
{
	public partial interface IApplicationController
	{
		/// <summary>Makes sure the drawing templates of the application are in place (none are kept here).</summary>
		void AssertTemplates();
	}

	public partial class ApplicationController
	{
		public void AssertTemplates()
		{
		}
	}
}
