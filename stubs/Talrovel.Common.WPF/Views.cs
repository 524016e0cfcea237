// Stand-in for the application's WPF library Talrovel.Common.WPF (outside code): the UI services of the host, which the
// section selection (040) takes for its wait cursor (plain: the console has no cursor).
using System;

namespace Talrovel.Common.WPF.Services
{
	public partial class UiServices : IUiServices
	{
		public IDisposable CreateWaitCursor() => new WaitCursor();

		private class WaitCursor : IDisposable
		{
			public void Dispose()
			{
			}
		}
	}
}
