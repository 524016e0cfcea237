// Stand-in for the CAD part Talrovel.Studio.CadApi: what the heating library (028) asks the user in the drawing
// (a multiple selection of objects: on the console, their handles on one line, separated by spaces).
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IUserActions
	{
		CadHandleCollection StartMultipleSelection(string prompt);
	}

	public partial class ConsoleUserActions
	{
		public CadHandleCollection StartMultipleSelection(string prompt)
		{
			var handles = ReadLine(prompt, "Handles");
			return string.IsNullOrEmpty(handles) ? null : _document.CreateHandleCollection(handles.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
