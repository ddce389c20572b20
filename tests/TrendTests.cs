using System.Linq;
using NinjaTrader.NinjaScript.Strategies;
using Xunit;

// LetsRun16c's swing low/high tracking and its three-bar trend machine, on a market that rises
// from 100 to 105 after the warm-up and then falls back.
public class TrendTests
{
	static readonly double[] RiseThenFall = Market.Rise(10).Concat(Market.Steps(104.5, -0.5, 9)).ToArray();

	[Fact]
	public void SwingPointsFollowTheClosesAndResetOnInvalidation()
	{
		var host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(RiseThenFall));
		string longAtTop = null, shortAtTop = null;
		host.At(Market.Bar(35), () =>
		{
			longAtTop = Market.Text(strategy, "LetsRun Fixed text_long");
			shortAtTop = Market.Text(strategy, "LetsRun Fixed text_short");
		});

		Assert.True(host.Run());
		// The long swing spans from the seeded 10-bar low up to the highest close.
		Assert.Equal("LowPointLong is 100.  HighPointLong is 105= 20.  ", longAtTop);
		// The short swing was invalidated at 104.5, 16 ticks over its low, and rose from there.
		Assert.Equal("HighPointShort is 105.  LowPointShort is " + Market.Price(104.5) + "= 2.  ", shortAtTop);
		Assert.Equal("HighPointShort is 105.  LowPointShort is " + Market.Price(100.5) + "= 18.  ", Market.Text(strategy, "LetsRun Fixed text_short"));
		// A close more than 16 ticks under the long high collapses the long swing to it.
		Assert.Equal("LowPointLong is " + Market.Price(100.5) + ".  HighPointLong is " + Market.Price(100.5) + "= 0.  ", Market.Text(strategy, "LetsRun Fixed text_long"));
		Assert.Equal("0", Market.Text(strategy, "LiveLongCount"));
	}

	[Fact]
	public void TheTrendTurnsDownOnACloseBelowTheUpRange()
	{
		var host = Market.LetsRun(out LetsRun16c strategy, Market.Closes(RiseThenFall));
		bool rangeDrawnInTheRise = false;
		string statusInTheRise = "";
		host.At(Market.Bar(35), () =>
		{
			rangeDrawnInTheRise = strategy.DrawObjects.ContainsKey("UpRangePaint");
			statusInTheRise = Market.Text(strategy, "statustopright");
		});

		Assert.True(host.Run());
		Assert.True(rangeDrawnInTheRise);
		Assert.Null(statusInTheRise);
		Assert.Equal("Set14.0: Bar Closed Below ThreeUpBarLow and Trend is Now DOWN ", Market.Text(strategy, "statustopright"));
		Assert.False(strategy.DrawObjects.ContainsKey("UpRangePaint"));
	}
}
