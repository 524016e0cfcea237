// Stand-in for the maker's application engine (Talrovel.Studio): the message box the labelling parts (001, 009) show
// through StudioDialogs (the console host writes the message and answers with the default result).
using Talrovel.Common.UiServices.MessageBox;

namespace Talrovel.Studio
{
	public static partial class StudioDialogs
	{
		public static IMessageBox MessageBox { get; set; } = new ConsoleMessageBox();

		public static StudioMessageBoxResult ShowMessageBox(string text, string caption, StudioMessageBoxButton button, StudioMessageBoxImage image, StudioMessageBoxResult defaultResult)
			=> MessageBox.Show(text, caption, button, image, defaultResult);
	}
}
