using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies;

// Made-up markets for the strategies: one-minute bars from Start, each of four ticks.
static class Market
{
	public static readonly DateTime Start = new DateTime(2026, 1, 5, 9, 0, 0);

	// The end of bar number n, which is its time.
	public static DateTime Bar(int n)
	{
		return Start.AddMinutes(n + 1);
	}

	// A bar per (open, high, low, close) from bar number `from` on: ticks at its open, high,
	// low and close.
	public static List<Tick> Bars(IEnumerable<(double Open, double High, double Low, double Close)> bars, int from = 0)
	{
		List<Tick> ticks = new List<Tick>();
		int n = from;
		foreach (var bar in bars)
		{
			DateTime start = Start.AddMinutes(n++);
			ticks.Add(new Tick(start.AddSeconds(15), bar.Open, 1));
			ticks.Add(new Tick(start.AddSeconds(30), bar.High, 1));
			ticks.Add(new Tick(start.AddSeconds(45), bar.Low, 1));
			ticks.Add(new Tick(start.AddSeconds(60), bar.Close, 1));
		}
		return ticks;
	}

	// A bar per close, each opening at the close before it.
	public static List<Tick> Closes(IEnumerable<double> closes)
	{
		double open = closes.First();
		return Bars(closes.Select(close =>
		{
			var bar = (open, Math.Max(open, close), Math.Min(open, close), close);
			open = close;
			return bar;
		}));
	}

	// Closes that step by `step` from `from`, `count` of them.
	public static IEnumerable<double> Steps(double from, double step, int count)
	{
		return Enumerable.Range(0, count).Select(i => from + i * step);
	}

	// Flat at 100 for the 25 warm-up bars, then rising half a point a bar for `bars` bars.
	public static IEnumerable<double> Rise(int bars)
	{
		return Enumerable.Repeat(100.0, 25).Concat(Steps(100.5, 0.5, bars));
	}

	// The strategy on one-minute bars of the ticks, on a forex pair unless said otherwise.
	public static StrategyHost Host(Strategy strategy, List<Tick> ticks, bool onChart = true, InstrumentType instrumentType = InstrumentType.Forex, double tickSize = 0.0001)
	{
		return new StrategyHost(strategy, new Instrument(instrumentType, tickSize), new BarsPeriod(BarsPeriodType.Minute, 1), ticks, onChart);
	}

	// A few bars of a forex pair.
	public static List<Tick> Forex()
	{
		return Closes(Steps(1.1, 0.0001, 5));
	}

	// LetsRun16c on a chart, on a future with a 0.25 tick, its trend series cut to one minute
	// so that 25 bars warm it up, with further settings as Name=Value.
	public static StrategyHost LetsRun(out LetsRun16c strategy, List<Tick> ticks, params string[] settings)
	{
		strategy = new LetsRun16c();
		StrategyHost host = Host(strategy, ticks, true, InstrumentType.Future, 0.25);
		foreach (string setting in new[] { "ThreeBarIndicatorBarSizeMinutes=1", "SecondThreeBarIndicatorBarSizeMinutes=1" }.Concat(settings))
			host.Set(setting.Split('=')[0], setting.Split('=')[1]);
		return host;
	}

	public static string Text(Strategy strategy, string tag)
	{
		return strategy.DrawObjects.TryGetValue(tag, out var drawing) ? drawing.Text : null;
	}

	public static string Price(double price)
	{
		return price.ToString(CultureInfo.CurrentCulture);
	}
}
