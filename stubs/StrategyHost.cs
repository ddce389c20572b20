// Stand-in for the NinjaTrader 8 host: it starts a strategy on an instrument, walks it through
// its states, feeds it time bars built from a file of ticks, fills its orders, and shows it on a
// chart with Chart Trader when asked to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NinjaTrader.Cbi;
using NinjaTrader.Core;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.NinjaScript;

namespace NinjaTrader.NinjaScript
{
	public partial class StrategyHost
	{
		readonly Strategy strategy;
		readonly Instrument instrument;
		readonly BarsPeriod primary;
		readonly IReadOnlyList<Tick> ticks;
		readonly bool onChart;
		readonly List<(DateTime Time, Action Action)> scheduled = new List<(DateTime Time, Action Action)>();
		readonly Dictionary<string, DateTime> alertTimes = new Dictionary<string, DateTime>();
		List<Bar>[] bars;
		DateTime now;

		// Creates the strategy's defaults. A chart shows it with Chart Trader; without one it
		// runs as a backtest does, with no ChartControl.
		public StrategyHost(Strategy strategy, Instrument instrument, BarsPeriod primary, IReadOnlyList<Tick> ticks, bool onChart)
		{
			this.strategy = strategy;
			this.instrument = instrument;
			this.primary = primary;
			this.ticks = ticks;
			this.onChart = onChart;
			strategy.Host = this;
			ChangeState(State.SetDefaults);
		}

		public Chart Chart { get; private set; }
		// The strategy turns real-time before the first tick at or after this time.
		public DateTime? RealtimeFrom { get; set; }
		public string Refusal { get; private set; }
		public string Error { get; private set; }
		// What happened, in time order: clicks, the change to real-time, executions, alerts, errors.
		public List<(DateTime Time, string Event)> Timeline { get; } = new List<(DateTime Time, string Event)>();

		public IReadOnlyList<BarsPeriod> AddedSeries
		{
			get { return strategy.AddedSeries; }
		}
		public IReadOnlyDictionary<string, double> StopLosses
		{
			get { return strategy.StopLossTicks; }
		}
		public IReadOnlyDictionary<string, double> ProfitTargets
		{
			get { return strategy.ProfitTargetTicks; }
		}

		// Sets a public setting after SetDefaults, as the settings grid does.
		public void Set(string name, string value)
		{
			SettingsGrid.Set(strategy, name, value);
		}

		// Runs the action before the first bar at or after the time.
		public void At(DateTime time, Action action)
		{
			scheduled.Add((time, action));
		}

		// Clicks the Chart Trader button with this label before the first bar at or after the time.
		public void Click(string label, DateTime time)
		{
			At(time, () =>
			{
				Button button = Chart == null ? null : ((ChartTrader) Chart.FindFirst("ChartWindowChartTraderControl")).FindButton(label);
				Timeline.Add((now, "Click " + label + (Chart == null ? ": there is no chart" : button == null ? ": Chart Trader has no such button" : "")));
				button?.RaiseClick();
			});
		}

		// The licence gate, Configure, the series, DataLoaded and Historical.
		public bool Start()
		{
			if (strategy.State != State.SetDefaults)
				return false;
			strategy.Instrument = instrument;
			if (strategy.LicenseCheck != null && !strategy.LicenseCheck()
				&& !LicenseServer.Request(strategy.License[0], strategy.License[1], strategy.License[2], strategy.License[3], out string answer))
			{
				Refusal = answer;
				ChangeState(State.Terminated);
				return false;
			}
			if (!ChangeState(State.Configure))
				return false;

			List<BarsPeriod> periods = new List<BarsPeriod> { primary };
			periods.AddRange(strategy.AddedSeries);
			bars = periods.Select(period => period.Build(ticks)).ToArray();
			strategy.CurrentBars = Enumerable.Repeat(-1, bars.Length).ToArray();
			strategy.Opens = Prices(bar => bar.Open);
			strategy.Highs = Prices(bar => bar.High);
			strategy.Lows = Prices(bar => bar.Low);
			strategy.Closes = Prices(bar => bar.Close);
			if (!ChangeState(State.DataLoaded))
				return false;

			if (onChart)
			{
				strategy.ChartControl = new ChartControl();
				Chart = new Chart(strategy.ChartControl);
			}
			return ChangeState(State.Historical);
		}

		// Starts the strategy where Start has not, feeds it every bar and ends it.
		public bool Run()
		{
			if (strategy.State == State.SetDefaults)
				Start();
			if (strategy.State != State.Historical)
				return false;
			Tick realtimeTick = RealtimeFrom == null ? null : ticks.FirstOrDefault(tick => tick.Time >= RealtimeFrom);
			var closes = bars.SelectMany((series, index) => series.Select((bar, number) => (Bar: bar, Series: index, Number: number)))
				.OrderBy(close => close.Bar.Time).ThenBy(close => close.Series);
			foreach (var close in closes)
			{
				now = close.Bar.Time;
				if (realtimeTick != null && strategy.State == State.Historical && close.Bar.ClosedAt >= realtimeTick.Time)
				{
					Timeline.Add((realtimeTick.Time, "State Realtime"));
					if (!ChangeState(State.Realtime))
						return false;
				}
				foreach (var action in scheduled.Where(action => action.Time <= now).OrderBy(action => action.Time).ToList())
				{
					scheduled.Remove(action);
					action.Action();
				}
				strategy.CurrentBars[close.Series] = close.Number;
				if (close.Series == 0)
					FillOn(close.Bar);
				strategy.BarsInProgress = close.Series;
				try
				{
					strategy.CallOnBarUpdate();
				}
				catch (Exception e)
				{
					Fail("OnBarUpdate", e);
					return false;
				}
				if (close.Series == 0)
					CancelUnrenewedLimits();
			}
			ChangeState(State.Terminated);
			return Error == null;
		}

		ISeries<double>[] Prices(Func<Bar, double> price)
		{
			return bars.Select((series, index) => (ISeries<double>) new PriceSeries(strategy, index, series, price)).ToArray();
		}

		bool ChangeState(State state)
		{
			strategy.State = state;
			if (state == State.Terminated)
				CancelWorkingOrders();
			try
			{
				strategy.CallOnStateChange();
				return true;
			}
			catch (Exception e)
			{
				Fail("OnStateChange", e);
				return false;
			}
		}

		// An exception out of the strategy ends the run, as the host ends it.
		void Fail(string method, Exception e)
		{
			int bar = strategy.CurrentBars == null ? -1 : strategy.CurrentBar;
			string error = "Strategy '" + strategy.Name + "': Error on calling '" + method + "' method on bar " + bar + ": " + e.Message;
			Error = Error == null ? error : Error + Environment.NewLine + error;
			Timeline.Add((now, error));
			if (strategy.State != State.Terminated)
				ChangeState(State.Terminated);
		}

		internal void Alert(string id, Priority priority, string message, int rearmSeconds)
		{
			if (alertTimes.TryGetValue(id, out DateTime last) && now < last.AddSeconds(rearmSeconds))
				return;
			alertTimes[id] = now;
			Timeline.Add((now, "Alert " + id + " " + priority + ": " + message));
		}
	}
}
