// Stand-in for the NinjaTrader 8 host: instruments, orders, executions and the position that
// the host's order handling (StrategyHost) keeps for a strategy.
using System;
using System.Globalization;

namespace NinjaTrader.Cbi
{
	public enum InstrumentType { Cfd, Forex, Future, Index, Option, Stock }

	public enum MarketPosition { Flat, Long, Short }

	public enum OrderAction { Buy, Sell }

	public enum OrderType { Market, Limit, StopMarket }

	public enum OrderState { Working, Filled, Cancelled }

	public enum TimeInForce { Gtc }

	public class MasterInstrument
	{
		internal MasterInstrument(InstrumentType instrumentType, double tickSize)
		{
			InstrumentType = instrumentType;
			TickSize = tickSize;
		}

		public InstrumentType InstrumentType { get; }
		public double TickSize { get; }
	}

	public class Instrument
	{
		public Instrument(InstrumentType instrumentType, double tickSize)
		{
			MasterInstrument = new MasterInstrument(instrumentType, tickSize);
		}

		public MasterInstrument MasterInstrument { get; }
	}

	public class Order
	{
		internal Order(string name, OrderAction orderAction, OrderType orderType, int quantity, double price, bool isEntry, int barPlaced)
		{
			Name = name;
			OrderAction = orderAction;
			OrderType = orderType;
			Quantity = quantity;
			Price = price;
			IsEntry = isEntry;
			BarPlaced = barPlaced;
		}

		public string Name { get; }
		public OrderAction OrderAction { get; }
		public OrderType OrderType { get; }
		public int Quantity { get; }
		// The limit or stop price; 0 for a market order.
		public double Price { get; internal set; }
		public OrderState OrderState { get; internal set; }
		// When the order was filled or cancelled.
		public DateTime Time { get; internal set; }
		internal bool IsEntry { get; }
		// The primary bar on which the strategy last placed the order.
		internal int BarPlaced { get; set; }
		// The primary bar from which the order can fill.
		internal int ActiveFrom { get; set; }
	}

	public class Execution
	{
		internal Execution(DateTime time, string name, OrderAction orderAction, int quantity, double price, bool isEntry, int[] bars)
		{
			Time = time;
			Name = name;
			OrderAction = orderAction;
			Quantity = quantity;
			Price = price;
			IsEntry = isEntry;
			Bars = bars;
		}

		public DateTime Time { get; }
		public string Name { get; }
		public OrderAction OrderAction { get; }
		public int Quantity { get; }
		public double Price { get; }
		internal bool IsEntry { get; }
		// The bar of each series on which it happened.
		internal int[] Bars { get; }

		public override string ToString()
		{
			return Name + " " + OrderAction + " " + Quantity + " @ " + Price.ToString(CultureInfo.InvariantCulture);
		}
	}

	public class Position
	{
		public MarketPosition MarketPosition { get; internal set; }
		public int Quantity { get; internal set; }
		public double AveragePrice { get; internal set; }

		public override string ToString()
		{
			return MarketPosition + " " + Quantity + " @ " + AveragePrice.ToString(CultureInfo.InvariantCulture);
		}
	}
}
