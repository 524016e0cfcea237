// Stand-in for the application engine Talrovel.Studio.Engine (application services): application controller
// blocks, application info, data-context provider, licence service (answering from the licence stand-in
// Talrovel.Licensing, which finds no licence) and the engine settings.
using System;
using System.Linq;
using Talrovel.Licensing;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Engine.Services.Application
{
	public partial interface IApplicationController
	{
		/// <summary>Background tasks stay off until the block is disposed.</summary>
		IDisposable CreateBackgroundTasksDisabledBlock();

		/// <summary>The application window stays disabled until the block is disposed.</summary>
		IDisposable CreateApplicationWindowDisabledBlock();
	}

	public partial class ApplicationController : IApplicationController
	{
		public int BackgroundTasksDisabled { get; private set; }

		public IDisposable CreateBackgroundTasksDisabledBlock()
		{
			BackgroundTasksDisabled++;
			return new Block(() => BackgroundTasksDisabled--);
		}

		public int ApplicationWindowDisabled { get; private set; }

		public IDisposable CreateApplicationWindowDisabledBlock()
		{
			ApplicationWindowDisabled++;
			return new Block(() => ApplicationWindowDisabled--);
		}

		private sealed class Block : IDisposable
		{
			private Action _end;

			public Block(Action end)
			{
				_end = end;
			}

			public void Dispose()
			{
				_end?.Invoke();
				_end = null;
			}
		}
	}
}

namespace Talrovel.Studio.Engine.Infos
{
	public partial interface IApplicationInfo
	{
		string ApplicationName { get; }
		Version Version { get; }
	}

	public partial class ApplicationInfo : IApplicationInfo
	{
		public string ApplicationName => "Talrovel Studio";

		public Version Version => typeof(ApplicationInfo).Assembly.GetName().Version;
	}
}

namespace Talrovel.Studio.Engine.Services.UserInterface
{
	/// <summary>Gives the object a view of a document binds to.</summary>
	public partial interface IDataContextProvider
	{
		object GetDataContext(IDocument document, Type type);
	}
}

namespace Talrovel.Studio.Engine.Services.Licensing
{
	public partial interface ILicenseService
	{
		License CurrentLicense { get; }
	}

	/// <summary>The current licence is the first valid one of the licence file; without one it is an empty licence (no modules).</summary>
	public partial class LicenseService : ILicenseService
	{
		public License CurrentLicense
		{
			get
			{
				LicenseFile.Instance.Load();
				return LicenseFile.Instance.FirstOrDefault(l => l.IsValid) ?? new License();
			}
		}
	}
}

namespace Talrovel.Studio.Engine.Settings
{
	/// <summary>Settings of the engine, stored through the configuration repository.</summary>
	public partial class EngineSettings
	{
	}
}
