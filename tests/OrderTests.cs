using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

// LetsRun16c's entries and exits, with trading resumed by its Resume button. On a market flat at
// 100 that then rises half a point a bar, the close first stands more than the default 32 ticks
// over the long low on bar 41, at 108.5; the entry fills at the next bar's open, 108.5.
public class OrderTests
{
	static StrategyHost Resumed(out LetsRun16c strategy, List<Tick> ticks, params string[] settings)
	{
		StrategyHost host = Market.LetsRun(out strategy, ticks, settings);
		host.Click("Resume", Market.Start);
		return host;
	}

	static string Executions(StrategyHost host)
	{
		return string.Join("; ", host.Executions.Select(execution => execution.Name + " " + execution.OrderAction + " " + execution.Price.ToString(CultureInfo.InvariantCulture) + " at " + execution.Time.ToString("HH:mm")));
	}

	[Fact]
	public void NothingIsEnteredWhileTradingIsSuspended()
	{
		StrategyHost host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(Market.Rise(40)));

		Assert.True(host.Run());
		Assert.Empty(host.Orders);
		Assert.Equal("Trading Suspended 2 Start", Market.Text(strategy, "infobox"));
	}

	[Fact]
	public void ALongEntryLeavesAtItsTargetAndTheNextWaitsMinBarsSinceExitExecution()
	{
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(Market.Rise(40)));

		Assert.True(host.Run());
		// Target 16 ticks over the fill; the exit on bar 50 holds the next entry off until bar 56.
		Assert.Equal("Long1 Buy 108.5 at 09:43; Profit target Sell 112.5 at 09:51; Long1 Buy 116 at 09:58", Executions(host));
		Assert.Equal(new[] { 16.0 }, host.TradeTicks);
		Assert.Equal((MarketPosition.Long, 1, 116.0), (strategy.Position.MarketPosition, strategy.Position.Quantity, strategy.Position.AveragePrice));
	}

	[Fact]
	public void AShortEntryInADowntrend()
	{
		IEnumerable<double> fall = Enumerable.Repeat(100.0, 25).Concat(Market.Steps(99.5, -0.5, 20));
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(fall), "InThreeBarUptrendToStart=false");

		Assert.True(host.Run());
		Assert.Equal("Short1 Sell 91.5 at 09:43", Executions(host));
		Assert.Equal(MarketPosition.Short, strategy.Position.MarketPosition);
	}

	[Fact]
	public void TradingOppositeSellsAtTheAskWhereALongWouldGo()
	{
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(Market.Rise(20)), "TradeOPPOSITEOfWhatsPrescribed=true");

		Assert.True(host.Run());
		Order order = host.Orders[0];
		Assert.Equal(("Short1", OrderAction.Sell, OrderType.Limit, 108.5, OrderState.Filled), (order.Name, order.OrderAction, order.OrderType, order.Price, order.OrderState));
		Assert.Equal("Short1 Sell 108.5 at 09:43", Executions(host));
	}

	// Trading opposite, the break-even measures from the entry that went in: the short sold
	// where a long would go, and the long bought where a short would go.
	[Theory]
	[InlineData(1, "Short1 Sell 108.5 at 09:43; Buy to cover Buy 108.5 at 10:07")]
	[InlineData(-1, "Long1 Buy 91.5 at 09:43; Sell Sell 91.5 at 10:07")]
	public void TradingOppositeBreaksEvenAtItsOwnEntry(int direction, string executions)
	{
		IEnumerable<double> closes = Market.Rise(20).Concat(Market.Steps(108, -0.5, 10)).Concat(Market.Steps(103.5, 0.5, 12)).Select(close => 100 + direction * (close - 100));
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "TradeOPPOSITEOfWhatsPrescribed=true", "InThreeBarUptrendToStart=" + (direction > 0), "Trade1Target=40", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal(executions, Executions(host));
	}

	// Within one bar that reaches both, the stop is taken before the target.
	[Fact]
	public void AStopLossAndATargetOnOneBar()
	{
		List<Tick> ticks = Market.Closes(Market.Rise(18)).Concat(Market.Bars(new[] { (109.0, 111.0, 106.0, 109.0) }, 43)).ToList();
		StrategyHost host = Resumed(out LetsRun16c strategy, ticks, "Trade1Stop=8", "Trade1Target=8");

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Stop loss Sell 106.5 at 09:44", Executions(host));
		Assert.Equal(OrderState.Cancelled, host.Orders.Single(order => order.Name == "Profit target").OrderState);
	}

	[Fact]
	public void TheBreakEvenExitAfterTheCloseComesBackToTheEntry()
	{
		IEnumerable<double> closes = Market.Rise(24).Concat(Market.Steps(111.5, -0.5, 8));
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "Trade1Target=40", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Sell Sell 108.5 at 09:57", Executions(host));
		Assert.Equal("Break Even Stop TRIGGERED!", Market.Text(strategy, "55breake trigger"));
	}

	// With no wait after an exit, the next long goes in on the bar of the target, and its
	// break-even measures from that entry.
	[Fact]
	public void AnEntryOnTheBarOfAnExitKeepsItsBreakEven()
	{
		IEnumerable<double> closes = Market.Rise(26).Concat(new[] { 114, 115, 116.5, 115, 114, 113, 113 });
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "MinBarsSinceExitExecution=0", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Profit target Sell 112.5 at 09:51; Long1 Buy 113 at 09:52; Sell Sell 113 at 09:58", Executions(host));
	}

	[Fact]
	public void TheAdvancedBarStopUnderABullishBarAboveTheEntry()
	{
		IEnumerable<double> closes = Market.Rise(20).Concat(new[] { 108.5, 108.5 });
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes));

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Sell Sell 108.5 at 09:47", Executions(host));
	}

	[Theory]
	[InlineData(true, "Long1 Buy 108.5 at 09:43; Sell Sell 107 at 09:52")]
	[InlineData(false, "Long1 Buy 108.5 at 09:43")]
	public void StopOnThreeBarTrendChangesClosesALongWhenTheTrendTurnsDown(bool stop, string executions)
	{
		IEnumerable<double> closes = Market.Rise(20).Concat(Market.Steps(109.5, -0.5, 8));
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "StopOnThreeBarTrendChanges=" + stop, "Trade1BREAKEVEN=0", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal(executions, Executions(host));
	}

	[Fact]
	public void StopOnInvalidationClosesALongWhenItsSwingCollapses()
	{
		IEnumerable<double> closes = Market.Rise(20).Concat(new[] { 105.5, 105.5 });
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "StopOnInvalidation=true", "Trade1BREAKEVEN=0", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Sell Sell 105.5 at 09:47", Executions(host));
	}

	// One day is 276 primary bars after the entry's fill on bar 42.
	[Fact]
	public void StopAfterNumberOfDaysClosesALongAfterThatManyDaysOfBars()
	{
		IEnumerable<double> closes = Market.Rise(17).Concat(Enumerable.Repeat(109.0, 280));
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(closes), "StopAfterNumberOfDays=1", "Trade1BREAKEVEN=0", "ADDAdvancedBarStop=false");

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43; Sell Sell 109 at " + Market.Bar(42 + 276 + 1).ToString("HH:mm"), Executions(host));
	}

	// The daily filters wait for the daily bars that they read, so on the first day a long
	// goes in as it would without them.
	[Theory]
	[InlineData("NoLongUnlessAboveNumberOverCurrDayLow=4")]
	[InlineData("NoLongUnlessBelowNumberUnderPrevDayHigh=true")]
	public void TheDailyFiltersWaitForTheDailySeries(string setting)
	{
		StrategyHost host = Resumed(out LetsRun16c strategy, Market.Closes(Market.Rise(20)), setting);

		Assert.True(host.Run());
		Assert.Equal("Long1 Buy 108.5 at 09:43", Executions(host));
	}
}
