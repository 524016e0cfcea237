// Stand-in for the old Microsoft.Practices.Unity (Unity 2/3) namespaces: hand-on to the served Unity 5.11.10
// package. The types (IUnityContainer, InjectionFactory, DependencyOverride...) come from the package's namespaces
// Unity, Unity.Injection and Unity.Resolution, which Unity.props imports globally; these anchors only keep the old
// "using" lines valid. The lifetime managers the code names are the package's, under their old namespace; the
// container-controlled one keeps the old behaviour: a singleton registered in a parent container is built with the
// dependencies of the child it is resolved from, and one resolved again while it is being built is built a second
// time, the last one kept (Unity 5 builds in the registering container and throws on the second one).
using Unity.Lifetime;

namespace Microsoft.Practices.Unity
{
	/// <summary>Keeps the namespace Microsoft.Practices.Unity in existence.</summary>
	public static class UnityNamespaceAnchor
	{
	}

	/// <summary>
	/// One instance per registration, built in the container it is resolved from (the old Unity resolved the
	/// dependencies of a singleton registered in a parent container from the child that asked for it; Unity 5's own
	/// container-controlled manager builds in the registering container). A second instance set by a resolve made while
	/// the first was building replaces it (the last one built is kept).
	/// </summary>
	public class ContainerControlledLifetimeManager : SynchronizedLifetimeManager, IInstanceLifetimeManager, IFactoryLifetimeManager, ITypeLifetimeManager
	{
		private object _value = NoValue;

		protected override object SynchronizedGetValue(ILifetimeContainer container = null) => _value;

		protected override void SynchronizedSetValue(object newValue, ILifetimeContainer container = null) => _value = newValue;

		public override void RemoveValue(ILifetimeContainer container = null) => _value = NoValue;

		protected override LifetimeManager OnCreateLifetimeManager() => new ContainerControlledLifetimeManager();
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
