// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): sums of pressure losses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public static partial class DruckVerlustExtensions
	{
		public static DruckVerlust Sum(this IEnumerable<DruckVerlust> werte) => werte.Aggregate(DruckVerlust.Zero, (a, b) => a + b);

		public static DruckVerlust Sum<T>(this IEnumerable<T> quellen, Func<T, DruckVerlust> selector) => quellen.Select(selector).Sum();
	}
}
