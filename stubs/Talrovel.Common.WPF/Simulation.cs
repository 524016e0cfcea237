// Stand-in for the maker's Talrovel.Common UI services (as the simulation plug-in (039) calls them): the log box the
// simulation writes its log to.
using System.Windows.Media;

namespace Talrovel.Common.UiServices.LogBox
{
	public partial interface ILogBox
	{
		void Clear();
		void WriteLine(string text, Color color);
	}
}

