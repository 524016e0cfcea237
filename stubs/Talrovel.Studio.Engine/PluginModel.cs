// Stand-in for the application engine Talrovel.Studio.Engine (plug-in model): the plug-in base classes with their
// loading methods, and the plug-in service that finds the plug-ins in assemblies, builds each through the
// container, calls OnLoadingPlugin and RegisterGlobalServices, registers the assembly's commands, and calls
// RegisterDocumentServices for each document opened.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Engine.PluginModel
{
	public abstract partial class PluginBase
	{
		public virtual string Id => GetType().FullName;

		public virtual string Description => Id;

		/// <summary>Extensions of the documents the plug-in serves (null: all).</summary>
		public IEnumerable<string> SupportedFileExtensions { get; protected set; }

		public static readonly string[] DwgDocumentFileExtensions = { ".dwg", ".dxf", ".vdml", ".vdcl", ".xml" };

		public static readonly string[] KtsDocumentFileExtensions = { ".kts" };

		/// <summary>Called once the plug-in is built.</summary>
		public virtual void OnLoadingPlugin()
		{
		}

		/// <summary>Called once after loading, with the application's container.</summary>
		public virtual void RegisterGlobalServices(IUnityContainer unityContainer)
		{
		}

		/// <summary>Called for each opened document the plug-in serves, with the document's container.</summary>
		public virtual void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
		{
		}

		public bool Supports(string documentExtension)
		{
			return SupportedFileExtensions == null || SupportedFileExtensions.Contains(documentExtension, StringComparer.OrdinalIgnoreCase);
		}
	}

	public abstract partial class TalrovelPlugin : PluginBase
	{
		private readonly string _id;
		private readonly string _description;

		protected TalrovelPlugin(string id, string description, IEnumerable<string> supportedFileExtensions = null)
		{
			_id = id;
			_description = description;
			SupportedFileExtensions = supportedFileExtensions;
		}

		public override string Id => _id;

		public override string Description => _description;

		public string ImagePath { get; private set; }

		protected void SetImage(string imagePath)
		{
			ImagePath = imagePath;
		}
	}

	public partial class PluginLoadedEventArgs : EventArgs
	{
		public string AssemblyName { get; set; }
		public PluginBase Plugin { get; set; }
		public Exception Error { get; set; }
	}

	public partial interface IPluginService
	{
		IEnumerable<PluginBase> Plugins { get; }

		/// <summary>Loads the plug-ins of every assembly of the folder that holds one; returns them.</summary>
		IEnumerable<PluginBase> LoadPlugins(string directory);

		/// <summary>Loads the plug-ins of one assembly.</summary>
		IEnumerable<PluginBase> LoadPlugins(Assembly assembly);

		void RegisterDocumentServices(IDocument document, string documentExtension);

		/// <summary>Raised for each plug-in loaded and for each one that could not load (Error set).</summary>
		event EventHandler<PluginLoadedEventArgs> PluginLoaded;
	}

	public partial class PluginService : IPluginService
	{
		private readonly IUnityContainer _unityContainer;
		private readonly List<PluginBase> _plugins = new List<PluginBase>();

		public PluginService(IUnityContainer unityContainer)
		{
			_unityContainer = unityContainer;
		}

		public IEnumerable<PluginBase> Plugins => _plugins;

		public event EventHandler<PluginLoadedEventArgs> PluginLoaded;

		public IEnumerable<PluginBase> LoadPlugins(string directory)
		{
			var assemblies = new List<Assembly>();
			var libraries = new List<Assembly>();
			foreach (var file in Directory.GetFiles(directory, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
			{
				try
				{
					var assembly = Assembly.LoadFrom(file);
					if (UnityResolverExtensions.LoadableTypes(assembly).Any(IsPluginType))
					{
						assemblies.Add(assembly);
					}
					else
					{
						libraries.Add(assembly);
					}
				}
				catch (Exception e) when (e is BadImageFormatException || e is FileLoadException || e is FileNotFoundException)
				{
				}
			}
			// The commands of libraries beside the plug-ins (the heating library's hidden command) are found too.
			foreach (var library in libraries)
			{
				(_unityContainer.TryResolveHack<ICommandInterpreter>() as CommandInterpreter)?.RegisterCommands(library);
			}
			// A plug-in whose build needs a registration another plug-in makes later is tried again after the others.
			var failed = new List<(Assembly, Type)>();
			var loaded = new List<PluginBase>();
			foreach (var assembly in OrderByReferences(assemblies))
			{
				loaded.AddRange(LoadPlugins(assembly, failed));
			}
			foreach (var (assembly, type) in failed)
			{
				var plugin = TryLoad(assembly, type, out var error);
				if (plugin != null) loaded.Add(plugin);
				OnPluginLoaded(assembly, plugin, error);
			}
			return loaded;
		}

		public IEnumerable<PluginBase> LoadPlugins(Assembly assembly) => LoadPlugins(assembly, null);

		private IEnumerable<PluginBase> LoadPlugins(Assembly assembly, List<(Assembly, Type)> failed)
		{
			var loaded = new List<PluginBase>();
			Type[] types;
			try
			{
				types = UnityResolverExtensions.LoadableTypes(assembly).Where(IsPluginType).ToArray();
			}
			catch (Exception e)
			{
				OnPluginLoaded(assembly, null, e);
				return loaded;
			}
			foreach (var type in types)
			{
				var plugin = TryLoad(assembly, type, out var error);
				if (plugin == null && failed != null && error is ResolutionFailedException)
				{
					failed.Add((assembly, type));
					continue;
				}
				if (plugin != null) loaded.Add(plugin);
				OnPluginLoaded(assembly, plugin, error);
			}
			return loaded;
		}

		/// <summary>Builds the plug-in through the container, then runs its loading methods and registers its assembly's commands.</summary>
		private PluginBase TryLoad(Assembly assembly, Type type, out Exception error)
		{
			error = null;
			try
			{
				var plugin = (PluginBase)_unityContainer.Resolve(type);
				plugin.OnLoadingPlugin();
				plugin.RegisterGlobalServices(_unityContainer);
				(_unityContainer.TryResolveHack<ICommandInterpreter>() as CommandInterpreter)?.RegisterCommands(assembly);
				_plugins.Add(plugin);
				return plugin;
			}
			catch (Exception e)
			{
				error = e;
				return null;
			}
		}

		public void RegisterDocumentServices(IDocument document, string documentExtension)
		{
			foreach (var plugin in _plugins.Where(p => p.Supports(documentExtension)))
			{
				plugin.RegisterDocumentServices(document, document.UnityContainer, documentExtension);
			}
		}

		private void OnPluginLoaded(Assembly assembly, PluginBase plugin, Exception error)
		{
			PluginLoaded?.Invoke(this, new PluginLoadedEventArgs { AssemblyName = assembly.GetName().Name, Plugin = plugin, Error = error });
		}

		private static bool IsPluginType(Type type) => type.IsPublic && UnityResolverExtensions.IsConcreteAssignable(typeof(PluginBase), type);

		/// <summary>Puts each assembly after the plug-in assemblies it references, so their registrations come first.</summary>
		private static IEnumerable<Assembly> OrderByReferences(List<Assembly> assemblies)
		{
			var byName = assemblies.ToDictionary(a => a.GetName().Name);
			var done = new HashSet<string>();
			var ordered = new List<Assembly>();
			void Visit(Assembly assembly)
			{
				if (!done.Add(assembly.GetName().Name)) return;
				foreach (var reference in assembly.GetReferencedAssemblies())
				{
					if (byName.TryGetValue(reference.Name, out var referenced)) Visit(referenced);
				}
				ordered.Add(assembly);
			}
			foreach (var assembly in assemblies) Visit(assembly);
			return ordered;
		}
	}
}
