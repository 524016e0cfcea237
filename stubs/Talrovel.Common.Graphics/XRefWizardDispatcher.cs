// Stand-in for the maker's Talrovel.Common.VDraw (outside code): running an action on the UI thread (XRef wizard 053).
using System;
using System.Windows.Threading;

namespace Talrovel.Common.VDraw
{
	internal static class NamespaceAnchor
	{
	}
}

// Imported from Talrovel.Common as well (simulation 039, labelling UI 009).
namespace Talrovel.Common
{
	public static partial class DispatcherExtensions
	{
		/// <summary>Runs the action on the dispatcher's thread (at once when called there).</summary>
		public static void ExecuteInUiThread(this Dispatcher dispatcher, Action action)
		{
			if (dispatcher.CheckAccess()) action();
			// The overload Mono's WindowsBase has too (Invoke(Action) is missing there).
			else dispatcher.Invoke((Delegate)action, new object[0]);
		}
	}
}
