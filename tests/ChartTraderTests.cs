/*
 * Runs LetsRun16c and EbbnFlow37cVWAPFix through StrategyHost on a chart and checks the Chart
 * Trader panel each one builds: where its buttons sit, what a scheduled click does to the
 * strategy's flags and drawn text, and that the panel follows tab selection and is gone once the
 * run ends. Clicks and readings are queued with Click and At before Run. The host runs each one
 * before the update of the first bar at or after its time, and runs tied times in the order they
 * were queued. A reading at bar n therefore sees bar n−1's update plus any clicks queued ahead of
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

// The strategies' buttons in Chart Trader, on the host's chart window.
public class ChartTraderTests
{
	/// <summary>
	/// Needs a host started on a chart. Without one, Chart is null and this throws.
	/// </summary>
	static ChartTrader ChartTraderOf(StrategyHost host)
	{
		return (ChartTrader) host.Chart.FindFirst("ChartWindowChartTraderControl");
	}

	/// <summary>
	/// Forex gives five one-minute bars, 0 to 4, so clicks at bars 1 and 2 fall inside the run. A
	/// click timed after the last bar would never be performed, because scheduled actions run only
	/// inside the bar loop.
	/// </summary>
	static StrategyHost EbbnFlow(out EbbnFlow37cVWAPFix strategy)
	{
		strategy = new EbbnFlow37cVWAPFix();
		return Market.Host(strategy, Market.Forex());
	}

	[Fact]
	public void LetsRunPutsSuspendAndResumeAboveAndTheResetsBelow()
	{
		// Start alone reaches Historical and builds the chart, so the panel is inspected before
		// any bar is fed.
		StrategyHost host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(Market.Rise(20)));
		Assert.True(host.Start());

		Grid chartTraderGrid = (Grid) ChartTraderOf(host).Content;
		Grid buttonsGrid = (Grid) chartTraderGrid.Children[0];
		Grid upper = (Grid) buttonsGrid.Children.Last(), lower = (Grid) chartTraderGrid.Children.Last();
		Assert.Equal(new object[] { "Suspend", "Resume" }, upper.Children.Select(button => ((Button) button).Content));
		Assert.Equal(new object[] { "Reset Low High", "Reset To Zero" }, lower.Children.Select(button => ((Button) button).Content));
		// Each button grid sits in the last row of the grid that holds it.
		Assert.Equal((buttonsGrid.RowDefinitions.Count - 1, chartTraderGrid.RowDefinitions.Count - 1), (Grid.GetRow(upper), Grid.GetRow(lower)));
		Assert.Equal(new[] { 0, 2 }, upper.Children.Select(Grid.GetColumn));
	}

	[Fact]
	public void ResumeAndSuspendSwitchTradingAndSaySo()
	{
		StrategyHost host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(Market.Rise(20)));
		string afterResume = null;
		// Rise(20) gives bars 0 to 44. The reading at bar 31 comes before bar 31's update, so it
		// sees the Resume click and bar 30's update.
		host.Click("Resume", Market.Bar(30));
		host.At(Market.Bar(31), () => afterResume = Market.Text(strategy, "infobox"));
		host.Click("Suspend", Market.Bar(35));

		Assert.True(host.Run());
		Assert.Equal("Trading Resumed", afterResume);
		Assert.Equal("Trading Suspended", Market.Text(strategy, "infobox"));
		// Without Suspend the long would have gone in on bar 41.
		Assert.Empty(host.Orders);
	}

	// Reset Low High takes its levels on the next bar: its close, and the 10-bar low and high.
	// Reset To Zero then sets both long points to that close and both short points likewise.
	[Fact]
	public void TheResetButtonsSetTheSwingPoints()
	{
		StrategyHost host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(Market.Rise(20)));
		string[] afterReset = null, afterZero = null;
		string[] texts() => new[] { "infobox2", "LetsRun Fixed text_long", "LetsRun Fixed text_short" }.Select(tag => Market.Text(strategy, tag)).ToArray();
		host.Click("Reset Low High", Market.Bar(35));
		// All three entries at bar 36 run in this order before bar 36's update: the reading after
		// Reset Low High, the Reset To Zero click, then its reading.
		host.At(Market.Bar(36), () => afterReset = texts());
		host.Click("Reset To Zero", Market.Bar(36));
		host.At(Market.Bar(36), () => afterZero = texts());

		Assert.True(host.Run());
		// Bar n of the rise closes at 100 + 0.5·(n − 24), so bar 35 closes at 105.5. The value
		// 100.5 is the low of bar 26, the oldest of bars 26 to 35, which opens at bar 25's close
		// of 100.5. Price formats in the current culture, so these strings follow the machine's
		// decimal separator.
		string close = Market.Price(105.5), low = Market.Price(100.5);
		Assert.Equal(new[] { "                                    Reset Low High",
			"OnResetLowHigh LowPointLong is " + low + ".  HighPointLong is " + close + "= 20.  ",
			"OnResetLowHigh HighPointShort is " + close + ".  LowPointShort is " + close + "= 0.  " }, afterReset);
		Assert.Equal(new[] { "                                    Reset To Zero",
			"OnReset2Zero LowPointLong is " + close + ".  HighPointLong is " + close + "= 0.  ",
			"OnReset2Zero HighPointShort is " + close + ".  LowPointShort is " + close + "= 0.  " }, afterZero);
	}

	// Each divert button sets its own flag and clears the other two, whatever was set before.
	[Theory]
	[InlineData("ForceDivertOn", "Forced Divert On", true, false, false)]
	[InlineData("ForceDivertOff", "Forced Divert Off", false, true, false)]
	[InlineData("ResetDivert", "Reset Forced Divert", false, false, true)]
	public void EbbnFlowDivertButtonsSetOneFlagAndSaySo(string label, string text, bool on, bool off, bool reset)
	{
		StrategyHost host = EbbnFlow(out EbbnFlow37cVWAPFix strategy);
		foreach (string other in new[] { "ForceDivertOn", "ForceDivertOff", "ResetDivert" }.Where(other => other != label))
			host.Click(other, Market.Bar(1));
		host.Click(label, Market.Bar(2));

		Assert.True(host.Run());
		Assert.Equal((on, off, reset), (strategy.ForcedDivertOn, strategy.ForcedDivertOff, strategy.ForcedDivertReset));
		Assert.Equal(text, Market.Text(strategy, "infobox"));
		// The divert buttons leave false the flag that ForceDivertedStop sets.
		Assert.False(strategy.Button4FlattenDivertedTrade);
	}

	[Fact]
	public void EbbnFlowForceDivertedStopOnlySetsItsFlag()
	{
		StrategyHost host = EbbnFlow(out EbbnFlow37cVWAPFix strategy);
		host.Click("ForceDivertedStop", Market.Bar(1));

		Assert.True(host.Run());
		Assert.True(strategy.Button4FlattenDivertedTrade);
		Assert.Empty(strategy.DrawObjects);
		Assert.False(strategy.ForcedDivertOn || strategy.ForcedDivertOff || strategy.ForcedDivertReset);
	}

	[Theory]
	[InlineData(typeof(LetsRun16c))]
	[InlineData(typeof(EbbnFlow37cVWAPFix))]
	public void ThePanelFollowsTheStrategysTabAndLeavesAtTheEnd(Type type)
	{
		Strategy strategy = (Strategy) Activator.CreateInstance(type);
		StrategyHost host = Market.Host(strategy, Market.Forex());
		Assert.True(host.Start());
		TabControl tabs = host.Chart.MainTabControl;
		ChartTrader chartTrader = ChartTraderOf(host);
		Grid chartTraderGrid = (Grid) chartTrader.Content, buttonsGrid = (Grid) chartTraderGrid.Children[0];
		// The summary lists the rows and children of the buttons grid, then of the Chart Trader
		// grid, then the strategy's button count. For both strategies the panel adds one row and
		// one grid to each grid, and four buttons.
		string panel() => string.Join(" ", buttonsGrid.RowDefinitions.Count, buttonsGrid.Children.Count, chartTraderGrid.RowDefinitions.Count, chartTraderGrid.Children.Count, chartTrader.Buttons.Count());
		Button first = chartTrader.Buttons.First();

		Assert.Equal("1 1 2 2 4", panel());
		// Choosing Items[1] takes the panel out, and choosing Items[0] puts it back, so the
		// strategy's panel belongs to the first tab.
		tabs.SelectedItem = tabs.Items[1];
		Assert.Equal("0 0 1 1 0", panel());
		tabs.SelectedItem = tabs.Items[0];
		Assert.Equal("1 1 2 2 4", panel());

		// Run ends in Terminated, which removes the panel.
		Assert.True(host.Run());
		Assert.Equal("0 0 1 1 0", panel());
		// The tab and click handlers are gone with the panel.
		tabs.SelectedItem = tabs.Items[1];
		tabs.SelectedItem = tabs.Items[0];
		// first was taken while the panel was up, so raising its Click now tests a handler that
		// should already be detached.
		first.RaiseClick();
		Assert.Equal("0 0 1 1 0", panel());
		Assert.Empty(strategy.DrawObjects);
	}
}
