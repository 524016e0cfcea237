// Stand-in for Rhino.Mocks (not served; working replacement over Castle.Core's dynamic proxy): stubs made by
// MockRepository.GenerateStub<T>(), whose properties keep the values set on them and whose members answer what
// .Stub(...).Return(...) told them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Castle.DynamicProxy;

namespace Rhino.Mocks
{
	public partial class MockRepository
	{
		private static readonly ProxyGenerator Generator = new ProxyGenerator();

		public static T GenerateStub<T>(params object[] argumentsForConstructor) where T : class
		{
			var interceptor = new StubInterceptor();
			return typeof(T).IsInterface
				? (T)Generator.CreateInterfaceProxyWithoutTarget(typeof(T), new Type[0], interceptor)
				: (T)Generator.CreateClassProxy(typeof(T), argumentsForConstructor, interceptor);
		}

		internal static StubInterceptor InterceptorOf(object stub)
			=> (stub as IProxyTargetAccessor)?.GetInterceptors().OfType<StubInterceptor>().FirstOrDefault()
			   ?? throw new InvalidOperationException("The object is not a stub made by MockRepository.");
	}

	/// <summary>Answers the calls of one stub: stubbed answers first, then the values set on its properties.</summary>
	internal class StubInterceptor : IInterceptor
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
		private readonly List<Tuple<MethodInfo, object[], object>> _answers = new List<Tuple<MethodInfo, object[], object>>();

		/// <summary>While set, calls are recorded here instead of answered.</summary>
		internal IInvocation Recorded { get; private set; }

		internal bool Recording { get; set; }

		internal void AddAnswer(IInvocation invocation, object value)
			=> _answers.Insert(0, Tuple.Create(invocation.Method, invocation.Arguments, value));

		public void Intercept(IInvocation invocation)
		{
			if (Recording)
			{
				Recorded = invocation;
				invocation.ReturnValue = DefaultOf(invocation.Method.ReturnType);
				return;
			}
			var answer = _answers.FirstOrDefault(a => a.Item1 == invocation.Method && a.Item2.SequenceEqual(invocation.Arguments));
			if (answer != null)
			{
				invocation.ReturnValue = answer.Item3;
				return;
			}
			var name = invocation.Method.Name;
			if (invocation.Method.IsSpecialName && name.StartsWith("set_"))
			{
				_properties[name.Substring(4)] = invocation.Arguments.Last();
				return;
			}
			if (invocation.Method.IsSpecialName && name.StartsWith("get_") && _properties.TryGetValue(name.Substring(4), out var value))
			{
				invocation.ReturnValue = value;
				return;
			}
			if (invocation.InvocationTarget != null && !invocation.Method.IsAbstract)
			{
				invocation.Proceed();
				return;
			}
			invocation.ReturnValue = DefaultOf(invocation.Method.ReturnType);
		}

		private static object DefaultOf(Type type) => type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
	}
}
