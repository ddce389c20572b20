// Stand-in for the NinjaTrader 8 host: price comparison that allows for the rounding of prices
// held as doubles, as the host's order fills need.
using System;

namespace NinjaTrader.Core.FloatingPoint
{
	public static class Extensions
	{
		// -1, 0 or 1 as the value is below, at or above the other, to within a billionth.
		public static int ApproxCompare(this double value, double other)
		{
			return Math.Abs(value - other) < 1e-9 ? 0 : value < other ? -1 : 1;
		}
	}
}
