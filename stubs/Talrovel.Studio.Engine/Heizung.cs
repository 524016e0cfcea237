// Stand-in for the maker's application engine Talrovel.Studio.Engine: what the heating views (031) read from it: a
// property of the active project (the heating-surface document), the engine's projects and the user settings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Studio.Engine.Properties
{
	/// <summary>A value stored with the active project.</summary>
	public partial interface IProjectProperty<T>
	{
		T Value { get; set; }
	}
}

namespace Talrovel.Studio
{
	// The running engine (StudioEngine) and its projects are in the Talrovel.Studio.Services stand-in, beside the project.

	public partial class StudioEngineSettings
	{
		/// <summary>The application's settings (none loaded here).</summary>
		public ApplicationSettings ApplicationSettings { get; set; }
	}

	public partial class ApplicationSettings
	{
		public Preferences Preferences { get; } = new Preferences();
	}

	public partial class Preferences
	{
		public ApplicationPreferences Application { get; } = new ApplicationPreferences();
	}

	public partial class ApplicationPreferences
	{
		public UserSettings UserSettings { get; } = new UserSettings();
	}

	/// <summary>Objects the user keeps between sessions, by type.</summary>
	public partial class UserSettings
	{
		private readonly Dictionary<Type, object> _objects = new Dictionary<Type, object>();

		public T Get<T>() => _objects.TryGetValue(typeof(T), out var value) ? (T)value : default(T);
	}
}

namespace Talrovel.Studio.Engine.Properties
{
	/// <summary>A value kept with the project (the start has one project: the value is kept as long as the host runs).</summary>
	public partial class ProjectProperty<T> : IProjectProperty<T>
	{
		public T Value { get; set; }
	}
}
