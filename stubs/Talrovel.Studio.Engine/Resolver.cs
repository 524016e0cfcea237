// Stand-in for the application engine Talrovel.Studio.Engine (resolver): the service locator (global container and
// the container of the active document), the command resolver's child-container hook and the container
// extensions the plug-ins call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Engine.Resolver
{
	public static partial class ServiceLocator
	{
		/// <summary>The application's container.</summary>
		public static IUnityContainer GlobalUnityContainer { get; set; }

		/// <summary>The container in use: the active document's, else the global one.</summary>
		public static IUnityContainer UnityContainer => _unityContainer ?? GlobalUnityContainer;

		private static IUnityContainer _unityContainer;

		public static void SetUnityContainer(IUnityContainer unityContainer)
		{
			_unityContainer = unityContainer;
		}

		public static T Resolve<T>() => UnityContainer.Resolve<T>();

		public static T Resolve<T>(string name) => UnityContainer.Resolve<T>(name);

		public static object Resolve(Type type) => UnityContainer.Resolve(type);
	}

	public static partial class CommandResolver
	{
		/// <summary>Set by a plug-in: gives the container to resolve commands from for a document container (null: the document's).</summary>
		public static Func<IUnityContainer, IUnityContainer> TryGetChildContainer { get; set; }
	}

	public static partial class UnityResolverExtensions
	{
		/// <summary>Resolves T when it is registered (or a concrete class), else null.</summary>
		public static T TryResolveHack<T>(this IUnityContainer container, string name = null)
		{
			if (typeof(T).IsInterface || typeof(T).IsAbstract)
			{
				if (!container.IsRegistered(typeof(T), name)) return default(T);
			}
			try
			{
				return container.Resolve<T>(name);
			}
			catch (Exception e) when (e is ResolutionFailedException || e is InvalidOperationException)
			{
				// Unity counts a named IUnityContainer as registered and fails building one with InvalidOperationException.
				return default(T);
			}
		}

		public static T TryResolve<T>(this IUnityContainer container, string name = null) => TryResolveHack<T>(container, name);

		/// <summary>Registers every concrete class of the assemblies (default: T's assembly and the caller's) that is assignable to T, by its full name.</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IUnityContainer RegisterTypesAssignableFrom<T>(this IUnityContainer container, IEnumerable<Assembly> assemblies = null)
		{
			foreach (var assembly in assemblies ?? new[] { typeof(T).Assembly, Assembly.GetCallingAssembly() }.Distinct())
			{
				foreach (var type in LoadableTypes(assembly).Where(t => IsConcreteAssignable(typeof(T), t)))
				{
					container.RegisterType(typeof(T), type, type.FullName);
				}
			}
			return container;
		}

		public static IUnityContainer RegisterTypesAssignableFrom<T>(this IUnityContainer container, Assembly assembly)
			=> RegisterTypesAssignableFrom<T>(container, new[] { assembly });

		/// <summary>Whether t is a concrete class assignable to target; false for a type that cannot load here (e.g. one naming WPF types under Mono).</summary>
		internal static bool IsConcreteAssignable(Type target, Type t)
		{
			try
			{
				return t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && target.IsAssignableFrom(t);
			}
			catch (Exception e) when (e is TypeLoadException || e is System.IO.FileNotFoundException || e is System.IO.FileLoadException)
			{
				return false;
			}
		}

		internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null);
			}
		}
	}
}

namespace Talrovel.Studio.Engine.Resolver
{
	/// <summary>Makes a new T each time (through the container in use).</summary>
	public partial interface IFactory<out T>
	{
		T Create();
	}

	public partial class Factory<T> : IFactory<T>
	{
		private readonly IUnityContainer _unityContainer;

		public Factory(IUnityContainer unityContainer)
		{
			_unityContainer = unityContainer;
		}

		public T Create() => _unityContainer.Resolve<T>();
	}
}
