// Stand-in for the NinjaTrader 8 host: the MIN and MAX indicators.
using System;

namespace NinjaTrader.NinjaScript.Indicators
{
	// An indicator that folds the input's last Period values into one.
	public abstract class Indicator
	{
		readonly ISeries<double> input;
		readonly int period;
		readonly Func<double, double, double> fold;

		internal Indicator(ISeries<double> input, int period, Func<double, double, double> fold)
		{
			this.input = input;
			this.period = period;
			this.fold = fold;
		}

		public double this[int barsAgo]
		{
			get
			{
				double value = input[barsAgo];
				for (int i = barsAgo + 1; i < barsAgo + period && i < input.Count; i++)
					value = fold(value, input[i]);
				return value;
			}
		}
	}

	// The lowest of the input's last Period values.
	public class MIN : Indicator
	{
		internal MIN(ISeries<double> input, int period) : base(input, period, Math.Min)
		{
		}
	}

	// The highest of the input's last Period values.
	public class MAX : Indicator
	{
		internal MAX(ISeries<double> input, int period) : base(input, period, Math.Max)
		{
		}
	}
}
