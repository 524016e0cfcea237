// Stand-in for the old Microsoft.Practices.Unity (Unity 2/3) namespaces: hand-on to the served Unity 5.11.10
// package. The types (IUnityContainer, InjectionFactory, DependencyOverride...) come from the package's namespaces
// Unity, Unity.Injection and Unity.Resolution, which Unity.props imports globally; these anchors only keep the old
// "using" lines valid. The lifetime managers the code names are the package's, under their old namespace; the
// container-controlled one keeps the old behaviour when a singleton is resolved again while it is being built (the
// old Unity built it a second time and kept the last one; Unity 5 throws).
using Unity.Lifetime;

namespace Microsoft.Practices.Unity
{
	/// <summary>Keeps the namespace Microsoft.Practices.Unity in existence.</summary>
	public static class UnityNamespaceAnchor
	{
	}

	public class ContainerControlledLifetimeManager : global::Unity.Lifetime.ContainerControlledLifetimeManager
	{
		public override void SetValue(object newValue, ILifetimeContainer container = null)
		{
			try
			{
				base.SetValue(newValue, container);
			}
			catch (System.InvalidOperationException)
			{
				// Set already by a resolve made while this one was building: the last one built is kept.
				Value = newValue;
				TryExit();
			}
		}

		protected override LifetimeManager OnCreateLifetimeManager() => new ContainerControlledLifetimeManager { Scope = Scope };
	}

	public class TransientLifetimeManager : global::Unity.Lifetime.TransientLifetimeManager
	{
	}

	public class HierarchicalLifetimeManager : global::Unity.Lifetime.HierarchicalLifetimeManager
	{
	}
}

namespace Microsoft.Practices.ObjectBuilder2
{
	/// <summary>Keeps the namespace Microsoft.Practices.ObjectBuilder2 in existence.</summary>
	public static class ObjectBuilderNamespaceAnchor
	{
	}
}
