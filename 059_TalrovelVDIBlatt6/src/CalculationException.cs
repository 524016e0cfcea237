/*
 * Thrown by HzkMath when a temperature calculation yields NaN or infinity.
 */
using System;

namespace Talrovel.VDI_Blatt6
{
	public class CalculationException : ApplicationException
	{
		public CalculationException()
		{
		}
	}
}
