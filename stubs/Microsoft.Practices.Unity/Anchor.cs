// Stand-in for the old Microsoft.Practices.Unity (Unity 2/3) namespaces: hand-on to the served Unity 5.11.10
// package. The types (IUnityContainer, ContainerControlledLifetimeManager, InjectionFactory, DependencyOverride...)
// come from the package's namespaces Unity, Unity.Lifetime, Unity.Injection and Unity.Resolution, which Unity.props
// imports globally; these anchors only keep the old "using" lines valid.
namespace Microsoft.Practices.Unity
{
	/// <summary>Keeps the namespace Microsoft.Practices.Unity in existence.</summary>
	public static class UnityNamespaceAnchor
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
