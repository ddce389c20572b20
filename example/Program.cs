// The start: runs a strategy over a file of ticks as a chart does, through the host stand-in
// in stubs/, and prints what happened.
//
//   dotnet run --project example -- STRATEGY TICKFILE [--instrument TYPE:TICKSIZE] [--period TYPE:VALUE]
//       [--set Name=Value]... [--realtime "yyyy-MM-dd HH:mm:ss"] [--click "LABEL@yyyy-MM-dd HH:mm:ss"]... [--no-chart]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Strategies;

public static class Program
{
	/// <summary>
	/// The same pattern parses --realtime and --click times and prints the timeline.
	/// </summary>
	const string Format = "yyyy-MM-dd HH:mm:ss";
	const string Usage = "usage: STRATEGY TICKFILE [--instrument TYPE:TICKSIZE] [--period TYPE:VALUE] [--set Name=Value]... [--realtime TIME] [--click LABEL@TIME]... [--no-chart]";

	public static int Main(string[] args)
	{
		if (args.Length < 2)
			return Refuse(Usage);
		// args[0] is the bare class name. Only the assembly that holds LetsRun16c is searched, in
		// the strategies namespace.
		Type type = typeof(LetsRun16c).Assembly.GetType("NinjaTrader.NinjaScript.Strategies." + args[0]);
		if (type == null || !type.IsSubclassOf(typeof(Strategy)))
			return Refuse("There is no strategy " + args[0] + ".");

		// These defaults apply when --instrument or --period is not given.
		string[] instrument = { "Future", "0.25" }, period = { "Minute", "1" };
		List<string> settings = new List<string>(), clicks = new List<string>();
		string realtime = null;
		bool onChart = true;
		for (int i = 2; i < args.Length; i++)
		{
			if (args[i] == "--no-chart")
				onChart = false;
			else if (i + 1 == args.Length)
				return Refuse(Usage);
			else if (args[i] == "--instrument")
				instrument = args[++i].Split(':');
			else if (args[i] == "--period")
				period = args[++i].Split(':');
			else if (args[i] == "--set")
				settings.Add(args[++i]);
			else if (args[i] == "--click")
				clicks.Add(args[++i]);
			else if (args[i] == "--realtime")
				realtime = args[++i];
			else
				return Refuse(Usage);
		}

		Strategy strategy = (Strategy) Activator.CreateInstance(type);
		StrategyHost host;
		try
		{
			host = new StrategyHost(strategy,
				new Instrument(Enum.Parse<InstrumentType>(instrument[0], true), double.Parse(instrument[1], CultureInfo.InvariantCulture)),
				new BarsPeriod(Enum.Parse<BarsPeriodType>(period[0], true), int.Parse(period[1], CultureInfo.InvariantCulture)),
				Tick.ReadFile(args[1]), onChart);
			if (realtime != null)
				host.RealtimeFrom = Time(realtime);
			foreach (string click in clicks)
				host.Click(click.Substring(0, Math.Max(click.LastIndexOf('@'), 0)), Time(click.Substring(click.LastIndexOf('@') + 1)));
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is IOException)
		{
			return Refuse(e.Message);
		}
		// Settings are applied only after the host exists. One rejected setting stops the program
		// before Start.
		foreach (string setting in settings)
		{
			try
			{
				// The name ends at the first '=', so the value may itself contain '='.
				host.Set(setting.Substring(0, Math.Max(setting.IndexOf('='), 0)), setting.Substring(setting.IndexOf('=') + 1));
			}
			catch (ArgumentException e)
			{
				return Refuse(e.Message + " The strategy is not started.");
			}
		}

		Console.WriteLine("Strategy    " + args[0]);
		Console.WriteLine("Instrument  " + instrument[0] + ", tick " + instrument[1]);
		Console.WriteLine("Series      " + string.Join(" ", period));
		// A false start with no Refusal is not reported as a licence refusal. The run goes on, and
		// the Error test below decides whether Run is called.
		if (!host.Start() && host.Refusal != null)
		{
			Console.WriteLine("Licence     refused: " + host.Refusal);
			return 3;
		}
		Console.WriteLine("Licence     granted");
		Console.WriteLine("Added       " + string.Join(", ", host.AddedSeries));
		Console.WriteLine("Stops       " + string.Join(", ", host.StopLosses.Select(stop => stop.Key + " " + stop.Value + " ticks")));
		Console.WriteLine("Targets     " + string.Join(", ", host.ProfitTargets.Select(target => target.Key + " " + target.Value + " ticks")));
		Console.WriteLine("Buttons     " + (host.Chart == null ? "none, there is no chart"
			: string.Join(", ", ((ChartTrader) host.Chart.FindFirst("ChartWindowChartTraderControl")).Buttons.Select(button => button.Content))));
		// When the host reports an error, Run is skipped. The timeline, position, trades and
		// drawings are still printed.
		bool ran = host.Error == null && host.Run();
		foreach (var happened in host.Timeline)
			Console.WriteLine(happened.Time.ToString(Format, CultureInfo.InvariantCulture) + "  " + happened.Event);
		Console.WriteLine("Position    " + strategy.Position);
		Console.WriteLine("Trades      " + host.TradeTicks.Count + ", result " + host.TradeTicks.Sum().ToString(CultureInfo.InvariantCulture) + " ticks");
		Console.WriteLine("Drawings");
		// Ordinal ordering by key keeps the printed drawing list the same from run to run.
		foreach (var drawing in strategy.DrawObjects.OrderBy(drawing => drawing.Key, StringComparer.Ordinal))
			Console.WriteLine("  " + drawing.Key + ": " + drawing.Value.Kind + (drawing.Value.Text == null ? "" : " \"" + drawing.Value.Text + "\""));
		// Exit codes: 0 when the run went through, 1 when it did not run or returned false, 2 for
		// bad arguments or a rejected setting, 3 for a licence refusal.
		return ran ? 0 : 1;
	}

	static DateTime Time(string text)
	{
		return DateTime.ParseExact(text, Format, CultureInfo.InvariantCulture);
	}

	static int Refuse(string message)
	{
		Console.Error.WriteLine(message);
		return 2;
	}
}
