/*
 * Checks what each strategy registers with the host when it starts: its added series, its stop
 * losses and profit targets per signal, its plots and its defaults. It also checks that host.Set
 * refuses values outside a setting's range and names it cannot reach. Finally it checks the
 * licence gate that Run passes through. All but the gate tests build the host over an empty tick
 * list, so they read only what start-up sets and never depend on bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

// What each strategy sets up when the host starts it, and the licence gate in front of that.
public class StartTests
{
	/// <summary>
	/// Fails the test at once if Start returns false, so the facts below always read a host that
	/// finished its start-up.
	/// </summary>
	static StrategyHost Started(Strategy strategy)
	{
		StrategyHost host = Market.Host(strategy, new List<Tick>(), false);
		Assert.True(host.Start());
		return host;
	}

	[Fact]
	public void LetsRunDefaultsAndWhatConfigureRegisters()
	{
		LetsRun16c strategy = new LetsRun16c();
		StrategyHost host = Started(strategy);

		// The order is checked as well as the content, so registering the same series in a
		// different order fails this test.
		Assert.Equal(new[] { "Minute 60", "Minute 5", "Second 10", "Minute 1440" }, host.AddedSeries.Select(series => series.ToString()));
		Assert.Equal(new Dictionary<string, double> { ["Long1"] = 134, ["Short1"] = 134 }, host.StopLosses);
		Assert.Equal(new Dictionary<string, double> { ["Long1"] = 16, ["Short1"] = 16 }, host.ProfitTargets);
		// Comparing tuples checks all four values in one assertion, and the failure message shows
		// the whole tuple.
		Assert.Equal((-32, 16, 6, 14), (strategy.LowHighTriggerDistance, strategy.InvalidateFromLowHighResetTicks, strategy.MinBarsSinceExitExecution, strategy.Trade1BREAKEVEN));
		Assert.True(strategy.InThreeBarUptrendToStart && strategy.ADDAdvancedBarStop && strategy.Button12SuspendTrading);
		Assert.False(strategy.SecondInThreeBarUptrendToStart || strategy.StopOnInvalidation || strategy.TradeOPPOSITEOfWhatsPrescribed);
		Assert.Equal((1, EntryHandling.AllEntries, "LetsRun Acc"), (strategy.EntriesPerDirection, strategy.EntryHandling, strategy.OutputID));
	}

	[Fact]
	public void EbbnFlowDefaultsAndWhatConfigureRegisters()
	{
		EbbnFlow37cVWAPFix strategy = new EbbnFlow37cVWAPFix();
		StrategyHost host = Started(strategy);

		Assert.Equal(new[] { "Minute 60", "Minute 240" }, host.AddedSeries.Select(series => series.ToString()));
		Assert.Equal(new Dictionary<string, double> { ["Long1"] = 100, ["Long2"] = 174, ["Short1"] = 100, ["Short2"] = 174 }, host.StopLosses);
		Assert.Equal(new Dictionary<string, double> { ["Long2"] = 171, ["Short2"] = 171 }, host.ProfitTargets);
		Assert.Equal(new[] { "PlotVWAPUpperLong ForestGreen", "PlotVWAPLowerLong ForestGreen", "PlotVWAPUpperShort Magenta", "PlotVWAPLowerShort Magenta", "PlotRetraceVWAPUpperLong Firebrick", "PlotRetraceVWAPLowerShort Firebrick" },
			strategy.Plots.Select(plot => plot.Name + " " + plot.Brush));
		Assert.Equal((16, 100, 14, 2, EntryHandling.UniqueEntries), (strategy.Trade1TARGET, strategy.Trade1STOP, strategy.Trade1BREAKEVEN, strategy.EntriesPerDirection, strategy.EntryHandling));
		Assert.True(strategy.StartInDivertedMode && strategy.Trade1ON && strategy.UseMITOrders);
	}

	// The settings grid keeps each setting within the [Range] that it carries, and cannot reach
	// a private one.
	[Theory]
	[InlineData("LetsRun16c", "Trade1Target", "0", "between 1 and")]
	[InlineData("LetsRun16c", "Trade1BREAKEVEN", "-1", "between 0 and")]
	[InlineData("LetsRun16c", "ThreeBarIndicatorBarSizeMinutes", "0", "between 1 and")]
	[InlineData("EbbnFlow37cVWAPFix", "Trade1STOP", "0", "between 1 and")]
	[InlineData("EbbnFlow37cVWAPFix", "Trade2ON", "true", "no setting")]
	public void SettingsOutsideTheGridAreRefused(string name, string setting, string value, string refusal)
	{
		// Looks the class up by name in the strategies' own assembly, so each data row picks its
		// strategy with a plain string.
		Strategy strategy = (Strategy) Activator.CreateInstance(typeof(LetsRun16c).Assembly.GetType("NinjaTrader.NinjaScript.Strategies." + name));
		StrategyHost host = Market.Host(strategy, new List<Tick>(), false);

		// The refusal text is matched only by a fragment. For example, Trade1Target set to 0 must
		// mention "between 1 and", and Trade2ON on EbbnFlow37cVWAPFix must report "no setting".
		Assert.Contains(refusal, Assert.Throws<ArgumentException>(() => host.Set(setting, value)).Message);
		// After a refused value the same host must still accept a valid one. A value of 0 sits on
		// the lower bound that the -1 row reports, so this call must not throw.
		host.Set("Trade1BREAKEVEN", "0");
	}

	[Theory]
	[InlineData(typeof(LetsRun16c), InstrumentType.Stock, false)]
	[InlineData(typeof(LetsRun16c), InstrumentType.Future, true)]
	[InlineData(typeof(LetsRun16c), InstrumentType.Forex, true)]
	[InlineData(typeof(EbbnFlow37cVWAPFix), InstrumentType.Future, false)]
	[InlineData(typeof(EbbnFlow37cVWAPFix), InstrumentType.Forex, true)]
	[InlineData(typeof(EbbnFlow37cVWAPFix), InstrumentType.Stock, true)]
	public void TheLicenceGateLetsThroughOnlyWhatTheCheckAllows(Type type, InstrumentType instrumentType, bool runs)
	{
		Strategy strategy = (Strategy) Activator.CreateInstance(type);
		// Thirty closes stepping up by 0.25 from 100, one tick of the 0.25 tick size passed to the
		// host below.
		List<Tick> ticks = Market.Closes(Market.Steps(100, 0.25, 30));
		StrategyHost host = Market.Host(strategy, ticks, true, instrumentType, 0.25);

		// Run returns whether the strategy was let through, and the strategy ends Terminated
		// either way. In these rows LetsRun16c is refused on stocks and EbbnFlow37cVWAPFix on
		// futures.
		Assert.Equal(runs, host.Run());
		Assert.Equal(State.Terminated, strategy.State);
		Assert.Equal(runs, host.Refusal == null);
		Assert.Equal(runs, host.Chart != null);
		// A refused strategy never gets a chart or bar counts, so the refusal comes before the
		// strategy starts on any data.
		Assert.Equal(runs, strategy.CurrentBars != null);
		if (!runs)
			Assert.Contains("licence server refused", host.Refusal);
	}
}
