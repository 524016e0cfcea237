/*
 * Creates objects for interfaces through a Castle DynamicProxy interceptor. Methods and property
 * accessors named in Of run their bodies with the call's arguments. Property sets without a body
 * are stored and returned by the matching get. Any other call returns null, or the default of a
 * value type.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;

/// <summary>
/// A stand-in object for an interface: properties keep what is set, the named methods run the given bodies, all
/// other members return their type's default.
/// </summary>
internal static class Fake
{
	private static readonly ProxyGenerator Generator = new ProxyGenerator();

	internal static T Of<T>(params (string Name, Func<object[], object> Body)[] methods) where T : class =>
		Generator.CreateInterfaceProxyWithoutTarget<T>(new Interceptor(methods));

	private class Interceptor : IInterceptor
	{
		private readonly Dictionary<string, Func<object[], object>> _methods = new Dictionary<string, Func<object[], object>>();
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

		public Interceptor((string Name, Func<object[], object> Body)[] methods)
		{
			foreach (var method in methods)
			{
				_methods[method.Name] = method.Body;
			}
		}

		public void Intercept(IInvocation invocation)
		{
			var name = invocation.Method.Name;
			var returnType = invocation.Method.ReturnType;
			// A body takes precedence over stored values, so a getter with a body ignores what was
			// set.
			if (_methods.TryGetValue(name, out var body))
			{
				invocation.ReturnValue = body(invocation.Arguments);
			}
			else if (name.StartsWith("set_"))
			{
				// Stores the value under the property name without the "set_" prefix, where the
				// matching get looks it up.
				_properties[name.Substring(4)] = invocation.Arguments[0];
			}
			else if (name.StartsWith("get_") && _properties.TryGetValue(name.Substring(4), out var value))
			{
				invocation.ReturnValue = value;
			}
			else if (returnType.IsValueType && returnType != typeof(void))
			{
				// Value types get a default instance, because a missing return value could not be
				// converted to them. Reference types are left null.
				invocation.ReturnValue = Activator.CreateInstance(returnType);
			}
		}
	}
}
