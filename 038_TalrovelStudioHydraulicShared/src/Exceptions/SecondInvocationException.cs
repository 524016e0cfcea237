using System;

namespace Talrovel.Studio.Hydraulic.Shared.Exceptions
{
	/// <summary>
	/// Thrown when a running operation is started a second time; callers drop the second start.
	/// </summary>
	public class SecondInvocationException : Exception
	{
		public SecondInvocationException()
		{
		}

		public SecondInvocationException(string message) : base(message)
		{
		}
	}
}
