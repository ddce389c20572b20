// Stand-in for the NinjaTrader 8 host: its managed order handling. Orders fill against the
// primary series' bars: market orders at the next bar's open, limits, stops and targets on a
// later bar that reaches them.
using System;
using System.Collections.Generic;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Core.FloatingPoint;
using NinjaTrader.Data;

namespace NinjaTrader.NinjaScript
{
	public partial class StrategyHost
	{
		// A filled entry that the position still holds, with the orders that can close it.
		class Entry
		{
			public string Signal;
			public bool IsLong;
			public int Quantity;
			public double Price;
			public readonly List<Order> Exits = new List<Order>();
		}

		readonly List<Entry> entries = new List<Entry>();

		public List<Order> Orders { get; } = new List<Order>();
		public List<Execution> Executions { get; } = new List<Execution>();
		// Each closed trade's result in ticks.
		public List<double> TradeTicks { get; } = new List<double>();

		int PrimaryBar
		{
			get { return strategy.CurrentBars[0]; }
		}

		IEnumerable<Order> Working
		{
			get { return Orders.Where(order => order.OrderState == OrderState.Working); }
		}

		internal Order Enter(OrderAction action, OrderType type, int quantity, double price, string signal)
		{
			// Placing a working entry again under its signal moves it and keeps it working.
			Order placed = Working.FirstOrDefault(order => order.IsEntry && order.Name == signal && order.OrderAction == action && order.OrderType == type);
			if (placed != null)
			{
				placed.Price = price;
				placed.BarPlaced = PrimaryBar;
				return placed;
			}
			bool isLong = action == OrderAction.Buy;
			bool counts(string name) => strategy.EntryHandling == EntryHandling.AllEntries || name == signal;
			int held = entries.Count(entry => entry.IsLong == isLong && counts(entry.Signal))
				+ Working.Count(order => order.IsEntry && order.OrderAction == action && counts(order.Name));
			if (held >= strategy.EntriesPerDirection)
				return null;

			List<Entry> opposite = entries.Where(entry => entry.IsLong != isLong && !Closing(entry)).ToList();
			if (opposite.Count > 0)
			{
				Order close = Place("Close position", action, OrderType.Market, opposite.Sum(entry => entry.Quantity), 0, false);
				opposite.ForEach(entry => entry.Exits.Add(close));
			}
			return Place(signal, action, type, quantity, price, true);
		}

		// A market exit of the entry with that signal.
		internal Order Exit(bool isLong, string signal)
		{
			Entry entry = entries.FirstOrDefault(held => held.IsLong == isLong && held.Signal == signal);
			if (entry == null || Closing(entry))
				return null;
			Order exit = Place(isLong ? "Sell" : "Buy to cover", isLong ? OrderAction.Sell : OrderAction.Buy, OrderType.Market, entry.Quantity, 0, false);
			entry.Exits.Add(exit);
			return exit;
		}

		// Whether a market order that closes the entry is already working.
		static bool Closing(Entry entry)
		{
			return entry.Exits.Any(order => order.OrderType == OrderType.Market && order.OrderState == OrderState.Working);
		}

		internal void Cancel(Order order)
		{
			if (order != null && order.OrderState == OrderState.Working)
			{
				order.OrderState = OrderState.Cancelled;
				order.Time = now;
			}
		}

		internal int BarsSince(bool entry, int series, string name, int executionsAgo)
		{
			List<Execution> named = Executions.Where(execution => execution.IsEntry == entry && execution.Name == name).ToList();
			if (named.Count <= executionsAgo)
				return -1;
			return strategy.CurrentBars[series] - named[named.Count - 1 - executionsAgo].Bars[series];
		}

		Order Place(string name, OrderAction action, OrderType type, int quantity, double price, bool isEntry)
		{
			Order order = new Order(name, action, type, quantity, price, isEntry, PrimaryBar) { ActiveFrom = PrimaryBar + 1 };
			Orders.Add(order);
			return order;
		}

		// Fills what the primary bar that has just closed reaches: market orders at its open,
		// then limit entries, then each entry's stop before its target.
		void FillOn(Bar bar)
		{
			// An order that an earlier fill on this bar has cancelled no longer fills.
			foreach (Order order in Working.Where(order => order.OrderType == OrderType.Market && order.ActiveFrom <= PrimaryBar).ToList())
				if (order.OrderState == OrderState.Working)
					Fill(order, bar.Open);
			foreach (Order order in Working.Where(order => order.OrderType == OrderType.Limit && order.IsEntry && order.ActiveFrom <= PrimaryBar).ToList())
				if (order.OrderState == OrderState.Working && Reaches(bar, order))
					Fill(order, FillPrice(bar, order));
			foreach (Entry entry in entries.ToList())
			{
				Order exit = entry.Exits.Where(order => order.OrderState == OrderState.Working && order.OrderType != OrderType.Market && order.ActiveFrom <= PrimaryBar)
					.OrderBy(order => order.OrderType == OrderType.StopMarket ? 0 : 1).FirstOrDefault(order => Reaches(bar, order));
				if (exit != null)
					Fill(exit, FillPrice(bar, exit));
			}
		}

		// A buy limit needs a trade below its price and a sell limit one above, or one at it
		// where limits fill on touch; a stop needs a trade at or beyond its price.
		bool Reaches(Bar bar, Order order)
		{
			bool buy = order.OrderAction == OrderAction.Buy;
			if (order.OrderType == OrderType.StopMarket)
				return buy ? bar.High.ApproxCompare(order.Price) >= 0 : bar.Low.ApproxCompare(order.Price) <= 0;
			int through = buy ? order.Price.ApproxCompare(bar.Low) : bar.High.ApproxCompare(order.Price);
			return through > 0 || (through == 0 && strategy.IsFillLimitOnTouch);
		}

		// At the order's price, or at the open where the open is already past it: better for a
		// limit, worse for a stop.
		static double FillPrice(Bar bar, Order order)
		{
			bool lower = (order.OrderAction == OrderAction.Buy) == (order.OrderType == OrderType.Limit);
			return lower ? Math.Min(bar.Open, order.Price) : Math.Max(bar.Open, order.Price);
		}

		void Fill(Order order, double price)
		{
			order.OrderState = OrderState.Filled;
			order.Time = now;
			Execution execution = new Execution(now, order.Name, order.OrderAction, order.Quantity, price, order.IsEntry, (int[]) strategy.CurrentBars.Clone());
			Executions.Add(execution);
			Timeline.Add((now, "Execution " + execution));
			if (order.IsEntry)
			{
				Entry entry = new Entry { Signal = order.Name, IsLong = order.OrderAction == OrderAction.Buy, Quantity = order.Quantity, Price = price };
				double side = entry.IsLong ? 1 : -1;
				OrderAction exitAction = entry.IsLong ? OrderAction.Sell : OrderAction.Buy;
				if (strategy.StopLossTicks.TryGetValue(entry.Signal, out double stopTicks))
					entry.Exits.Add(Place("Stop loss", exitAction, OrderType.StopMarket, entry.Quantity, price - side * stopTicks * strategy.TickSize, false));
				if (strategy.ProfitTargetTicks.TryGetValue(entry.Signal, out double targetTicks))
					entry.Exits.Add(Place("Profit target", exitAction, OrderType.Limit, entry.Quantity, price + side * targetTicks * strategy.TickSize, false));
				entries.Add(entry);
			}
			else
			{
				foreach (Entry entry in entries.Where(held => held.Exits.Contains(order)).ToList())
				{
					entries.Remove(entry);
					entry.Exits.ForEach(Cancel);
					TradeTicks.Add((price - entry.Price) / strategy.TickSize * (entry.IsLong ? 1 : -1) * entry.Quantity);
				}
			}
			Position position = strategy.Position;
			position.Quantity = entries.Sum(entry => entry.Quantity);
			position.MarketPosition = entries.Count == 0 ? MarketPosition.Flat : entries[0].IsLong ? MarketPosition.Long : MarketPosition.Short;
			position.AveragePrice = entries.Count == 0 ? 0 : entries.Sum(entry => entry.Price * entry.Quantity) / position.Quantity;
		}

		// A limit entry that the strategy has not placed again on this bar is cancelled.
		void CancelUnrenewedLimits()
		{
			foreach (Order order in Working.Where(order => order.IsEntry && order.OrderType == OrderType.Limit && order.BarPlaced < PrimaryBar).ToList())
				Cancel(order);
		}

		void CancelWorkingOrders()
		{
			Working.ToList().ForEach(Cancel);
		}
	}
}
