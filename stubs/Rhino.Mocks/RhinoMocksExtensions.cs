// Stand-in for Rhino.Mocks (not served; working replacement over Castle.Core's dynamic proxy): the fluent
// Stub(...).Return(...) of a stub's member.
using System;

namespace Rhino.Mocks
{
	public static partial class RhinoMocksExtensions
	{
		/// <summary>Names the member of the stub whose answer the following Return sets.</summary>
		public static Interfaces.IMethodOptions<R> Stub<T, R>(this T mock, Func<T, R> action) where T : class
		{
			var interceptor = MockRepository.InterceptorOf(mock);
			interceptor.Recording = true;
			try
			{
				action(mock);
			}
			finally
			{
				interceptor.Recording = false;
			}
			return new Interfaces.MethodOptions<R>(interceptor, interceptor.Recorded);
		}
	}
}

namespace Rhino.Mocks.Interfaces
{
	public partial interface IMethodOptions<T>
	{
		IMethodOptions<T> Return(T objToReturn);
	}

	internal class MethodOptions<T> : IMethodOptions<T>
	{
		private readonly StubInterceptor _interceptor;
		private readonly Castle.DynamicProxy.IInvocation _invocation;

		public MethodOptions(StubInterceptor interceptor, Castle.DynamicProxy.IInvocation invocation)
		{
			_interceptor = interceptor;
			_invocation = invocation ?? throw new InvalidOperationException("The stubbed member was not called on the stub.");
		}

		public IMethodOptions<T> Return(T objToReturn)
		{
			_interceptor.AddAnswer(_invocation, objToReturn);
			return this;
		}
	}
}
