// Stand-in for the NinjaTrader 8 host: the NinjaScript strategy base class with the members that
// the strategies call. StrategyHost drives it through its states and bars and does its orders.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, DataLoaded, Historical, Realtime, Terminated }

	public enum Calculate { OnEachTick, OnPriceChange }

	public enum EntryHandling { AllEntries, UniqueEntries }

	public enum MaximumBarsLookBack { TwoHundredFiftySix, Infinite }

	public enum OrderFillResolution { Standard, High }

	public enum StartBehavior { ImmediatelySubmitSynchronizeAccount, WaitUntilFlat }

	public enum RealtimeErrorHandling { IgnoreAllErrors, StopCancelClose }

	public enum StopTargetHandling { PerEntryExecution }

	public enum CalculationMode { Ticks }

	public enum Priority { High }

	// Marks a setting that is saved with the strategy.
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class NinjaScriptPropertyAttribute : Attribute
	{
	}

	public interface ISeries<T>
	{
		// The value barsAgo bars before the bar in progress.
		T this[int barsAgo] { get; }
		// How many bars there are up to the bar in progress.
		int Count { get; }
	}

	// A series of values kept alongside the bars. EbbnFlow37cVWAPFix declares plot series of
	// this type and creates none.
	public class Series<T>
	{
	}

	// One price of each bar of a series, read relative to that series' latest closed bar.
	internal class PriceSeries : ISeries<double>
	{
		readonly Strategy strategy;
		readonly int series;
		readonly List<Bar> bars;
		readonly Func<Bar, double> price;

		internal PriceSeries(Strategy strategy, int series, List<Bar> bars, Func<Bar, double> price)
		{
			this.strategy = strategy;
			this.series = series;
			this.bars = bars;
			this.price = price;
		}

		public double this[int barsAgo]
		{
			get
			{
				int current = strategy.CurrentBars[series];
				if (barsAgo < 0 || barsAgo > current)
					throw new ArgumentOutOfRangeException(nameof(barsAgo), "barsAgo " + barsAgo + " is past the first bar of series " + series + ", which is on bar " + current + ".");
				return price(bars[current - barsAgo]);
			}
		}

		public int Count
		{
			get { return strategy.CurrentBars[series] + 1; }
		}
	}

	public abstract class Strategy
	{
		internal StrategyHost Host;
		internal Func<bool> LicenseCheck;
		internal string[] License;
		internal readonly List<BarsPeriod> AddedSeries = new List<BarsPeriod>();
		internal readonly Dictionary<string, double> StopLossTicks = new Dictionary<string, double>();
		internal readonly Dictionary<string, double> ProfitTargetTicks = new Dictionary<string, double>();
		internal ISeries<double>[] Opens;
		readonly List<Plot> plots = new List<Plot>();
		readonly Dictionary<string, DrawingTool> drawObjects = new Dictionary<string, DrawingTool>();

		public string Description { get; set; }
		public string Name { get; set; }
		public Calculate Calculate { get; set; }
		public int EntriesPerDirection { get; set; } = 1;
		public EntryHandling EntryHandling { get; set; }
		public bool IsExitOnSessionCloseStrategy { get; set; }
		public int ExitOnSessionCloseSeconds { get; set; }
		public bool IsFillLimitOnTouch { get; set; }
		public MaximumBarsLookBack MaximumBarsLookBack { get; set; }
		public OrderFillResolution OrderFillResolution { get; set; }
		public int Slippage { get; set; }
		public StartBehavior StartBehavior { get; set; }
		public TimeInForce TimeInForce { get; set; }
		public bool TraceOrders { get; set; }
		public RealtimeErrorHandling RealtimeErrorHandling { get; set; }
		public StopTargetHandling StopTargetHandling { get; set; }
		public int BarsRequiredToTrade { get; set; }
		public bool IsInstantiatedOnEachOptimizationIteration { get; set; }
		public int DefaultQuantity { get; set; } = 1;

		public State State { get; internal set; }
		public Instrument Instrument { get; internal set; }
		public ChartControl ChartControl { get; internal set; }
		public Position Position { get; } = new Position();
		public IReadOnlyList<Plot> Plots
		{
			get { return plots; }
		}
		public IReadOnlyDictionary<string, DrawingTool> DrawObjects
		{
			get { return drawObjects; }
		}

		public int BarsInProgress { get; internal set; }
		public int[] CurrentBars { get; internal set; }
		public ISeries<double>[] Highs { get; internal set; }
		public ISeries<double>[] Lows { get; internal set; }
		public ISeries<double>[] Closes { get; internal set; }

		public int CurrentBar
		{
			get { return CurrentBars[BarsInProgress]; }
		}
		public ISeries<double> Open
		{
			get { return Opens[BarsInProgress]; }
		}
		public ISeries<double> High
		{
			get { return Highs[BarsInProgress]; }
		}
		public ISeries<double> Low
		{
			get { return Lows[BarsInProgress]; }
		}
		public ISeries<double> Close
		{
			get { return Closes[BarsInProgress]; }
		}
		public double TickSize
		{
			get { return Instrument.MasterInstrument.TickSize; }
		}

		protected virtual void OnStateChange()
		{
		}

		protected virtual void OnBarUpdate()
		{
		}

		internal void CallOnStateChange()
		{
			OnStateChange();
		}

		internal void CallOnBarUpdate()
		{
			OnBarUpdate();
		}

		internal DrawingTool AddDrawObject(DrawingTool drawingTool)
		{
			drawObjects[drawingTool.Tag] = drawingTool;
			return drawingTool;
		}

		// The check runs when the strategy is started on an instrument.
		protected void VendorLicense(string vendor, string product, string url, string email, Func<bool> check)
		{
			License = new[] { vendor, product, url, email };
			LicenseCheck = check;
		}

		protected void AddPlot(Brush brush, string name)
		{
			plots.Add(new Plot(brush, name));
		}

		protected void AddDataSeries(BarsPeriodType barsPeriodType, int barsPeriodValue)
		{
			AddedSeries.Add(new BarsPeriod(barsPeriodType, barsPeriodValue));
		}

		/// <summary>
		/// The mode and isSimulatedStop are ignored here, so the value is always kept as ticks;
		/// NinjaTrader reads the value by its mode and can hold the stop as a simulated one.
		/// </summary>
		protected void SetStopLoss(string fromEntrySignal, CalculationMode mode, double value, bool isSimulatedStop)
		{
			StopLossTicks[fromEntrySignal] = value;
		}

		protected void SetProfitTarget(string fromEntrySignal, CalculationMode mode, double value, bool isSimulatedStop)
		{
			ProfitTargetTicks[fromEntrySignal] = value;
		}

		protected Order EnterLong(int quantity, string signalName)
		{
			return Host.Enter(OrderAction.Buy, OrderType.Market, quantity, 0, signalName);
		}

		protected Order EnterShort(int quantity, string signalName)
		{
			return Host.Enter(OrderAction.Sell, OrderType.Market, quantity, 0, signalName);
		}

		protected Order EnterLongLimit(int quantity, double limitPrice, string signalName)
		{
			return Host.Enter(OrderAction.Buy, OrderType.Limit, quantity, limitPrice, signalName);
		}

		protected Order EnterShortLimit(int quantity, double limitPrice, string signalName)
		{
			return Host.Enter(OrderAction.Sell, OrderType.Limit, quantity, limitPrice, signalName);
		}

		protected Order ExitLong(string fromEntrySignal)
		{
			return Host.Exit(true, fromEntrySignal);
		}

		protected Order ExitShort(string fromEntrySignal)
		{
			return Host.Exit(false, fromEntrySignal);
		}

		protected void CancelOrder(Order order)
		{
			Host.Cancel(order);
		}

		/// <summary>
		/// This stub hands back the same order, unlike NinjaTrader, which returns the live order
		/// matching a historical one once the strategy is realtime.
		/// </summary>
		protected Order GetRealtimeOrder(Order order)
		{
			return order;
		}

		// The data holds no bid or ask, so both are the series' last close.
		protected double GetCurrentAsk(int barsSeriesIndex)
		{
			return Closes[barsSeriesIndex][0];
		}

		protected double GetCurrentBid(int barsSeriesIndex)
		{
			return Closes[barsSeriesIndex][0];
		}

		protected int BarsSinceEntryExecution(int barsInProgressIndex, string signalName, int entryExecutionsAgo)
		{
			return Host.BarsSince(true, barsInProgressIndex, signalName, entryExecutionsAgo);
		}

		protected int BarsSinceExitExecution(int barsInProgressIndex, string signalName, int exitExecutionsAgo)
		{
			return Host.BarsSince(false, barsInProgressIndex, signalName, exitExecutionsAgo);
		}

		/// <summary>
		/// The sound file and both brushes are dropped here; NinjaTrader plays the sound and
		/// colours the alert with them.
		/// </summary>
		protected void Alert(string id, Priority priority, string message, string soundLocation, int rearmSeconds, Brush backBrush, Brush foreBrush)
		{
			Host.Alert(id, priority, message, rearmSeconds);
		}

		protected void RemoveDrawObject(string tag)
		{
			drawObjects.Remove(tag);
		}

		// Asks the chart to repaint; the stand-in draws nothing, so there is nothing to do.
		protected void ForceRefresh()
		{
		}

		protected Indicators.MIN MIN(ISeries<double> input, int period)
		{
			return new Indicators.MIN(input, period);
		}

		protected Indicators.MAX MAX(ISeries<double> input, int period)
		{
			return new Indicators.MAX(input, period);
		}
	}
}
