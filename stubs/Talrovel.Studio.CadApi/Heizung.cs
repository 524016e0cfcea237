// Stand-in for the CAD part Talrovel.Studio.CadApi: what the heating library (028) asks the user in the drawing
// (a multiple selection of objects; none in the console host: the pick is cancelled).
using Talrovel.Core.CadApi.GraphicPrimitives;

namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface IUserActions
	{
		CadHandleCollection StartMultipleSelection(string prompt);
	}

	public partial class NoUserActions
	{
		public virtual CadHandleCollection StartMultipleSelection(string prompt) => null;
	}
}
