// The resources of frmDimStyle and frmTextStyle hold their image lists, so the build writes them for the reader of
// System.Resources.Extensions, Version=4.0.0.0; the copy built beside this library is a later version, and only
// vdFormsRes.dll.config redirects to it, which a program that loads this library never reads. The library binds
// the name to that copy itself when it is loaded.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace vdFormsRes
{
	internal static class ResourceReaderBinding
	{
		[ModuleInitializer]
		internal static void Bind()
		{
			AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
			{
				if (new AssemblyName(e.Name).Name != "System.Resources.Extensions")
					return null;
				string folder = Path.GetDirectoryName(typeof(ResourceReaderBinding).Assembly.Location);
				return Assembly.LoadFrom(Path.Combine(folder, "System.Resources.Extensions.dll"));
			};
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>The compiler's marker for a module initializer, which net48's reference assemblies lack.</summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
