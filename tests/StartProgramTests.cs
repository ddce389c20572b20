/*
 * Runs Program.Main end to end on a generated tick file and checks what it prints: a Resume click
 * that leads to one trade, and the same click turned down when there is no chart. Start writes the
 * file and captures the console while Main runs, then restores the console and deletes the file
 * however Main ends.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The start, as a user runs it on a tick file.
public class StartProgramTests
{
	static (int Code, string Output) Start(params string[] options)
	{
		string file = Path.GetTempFileName();
		// Invariant culture fixes the time format and the decimal point, so a culture that writes
		// decimals with a comma cannot split a price across the comma-separated fields.
		File.WriteAllLines(file, Market.Closes(Market.Rise(40))
			.Select(tick => tick.Time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "," + tick.Price.ToString(CultureInfo.InvariantCulture) + "," + tick.Volume));
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			int code = Program.Main(new[] { "LetsRun16c", file, "--set", "ThreeBarIndicatorBarSizeMinutes=1", "--set", "SecondThreeBarIndicatorBarSizeMinutes=1" }.Concat(options).ToArray());
			return (code, output.ToString());
		}
		finally
		{
			Console.SetOut(console);
			File.Delete(file);
		}
	}

	[Fact]
	public void LetsRunTradesAfterAResumeClick()
	{
		var (code, output) = Start("--click", "Resume@2026-01-05 09:00:00", "--realtime", "2026-01-05 09:30:00");

		Assert.Equal(0, code);
		Assert.Contains("Buttons     Suspend, Resume, Reset Low High, Reset To Zero", output);
		// Carriage returns are stripped so the expected text, joined with \n, matches on systems
		// that end lines with \r\n.
		Assert.Contains("2026-01-05 09:00:20  Click Resume\n2026-01-05 09:30:00  State Realtime\n2026-01-05 09:43:00  Execution Long1 Buy 1 @ 108.5\n2026-01-05 09:51:00  Execution Profit target Sell 1 @ 112.5", output.Replace("\r", ""));
		Assert.Contains("Trades      1, result 16 ticks", output);
	}

	[Fact]
	public void WithoutAChartThereIsNoPanelToClick()
	{
		var (code, output) = Start("--click", "Resume@2026-01-05 09:00:00", "--no-chart");

		Assert.Equal(0, code);
		Assert.Contains("Buttons     none, there is no chart", output);
		Assert.Contains("Click Resume: there is no chart", output);
		Assert.Contains("Trades      0", output);
	}
}
