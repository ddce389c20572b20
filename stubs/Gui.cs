// Stand-in for the NinjaTrader 8 host: its chart window with Chart Trader, plots, fonts and the
// settings grid that sets a strategy's properties. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace NinjaTrader.Gui
{
	public class Plot
	{
		internal Plot(Brush brush, string name)
		{
			Brush = brush;
			Name = name;
		}

		public Brush Brush { get; }
		public string Name { get; }
	}
}

namespace NinjaTrader.Gui.Tools
{
	public class SimpleFont
	{
		public SimpleFont(string familySerialize, double size)
		{
			Family = familySerialize;
			Size = size;
		}

		public string Family { get; }
		public double Size { get; }
	}
}

namespace NinjaTrader.Gui.Chart
{
	public class ChartControl : FrameworkElement
	{
		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}

	// The content of a chart window's tab: the chart that the tab shows.
	public class ChartTab : ContentControl
	{
		public ChartTab(ChartControl chartControl)
		{
			ChartControl = chartControl;
			Content = chartControl;
		}

		public ChartControl ChartControl { get; }
	}

	public class ChartTrader : ContentControl
	{
		// The buttons that Chart Trader shows.
		public IEnumerable<Button> Buttons
		{
			get { return Descendants().OfType<Button>(); }
		}

		public Button FindButton(string label)
		{
			return Buttons.FirstOrDefault(button => Equals(button.Content, label));
		}
	}

	// A chart window: its tab control holds the tab of the chart that a strategy runs on and one
	// other tab, and Chart Trader sits beside them. Chart Trader's content is a grid whose first
	// child is the grid of its own buttons.
	public class Chart : Window
	{
		// The application's resources that the strategies' buttons use.
		static Chart()
		{
			Application application = Application.Current ?? new Application();
			application.Resources["MarginBase"] = 4.0;
			application.Resources["BasicEntryButton"] = new Style();
		}

		public Chart(ChartControl chartControl)
		{
			MainTabControl = new TabControl();
			MainTabControl.Items.Add(new TabItem { Content = new ChartTab(chartControl) });
			MainTabControl.Items.Add(new TabItem { Content = new ChartTab(new ChartControl()) });
			MainTabControl.SelectedItem = MainTabControl.Items[0];

			Grid chartTraderGrid = new Grid();
			chartTraderGrid.RowDefinitions.Add(new RowDefinition());
			chartTraderGrid.Children.Add(new Grid());

			Grid layout = new Grid();
			layout.Children.Add(MainTabControl);
			layout.Children.Add(new ChartTrader { Name = "ChartWindowChartTraderControl", Content = chartTraderGrid });
			Content = layout;
		}

		public TabControl MainTabControl { get; }

		public object FindFirst(string name)
		{
			return Descendants().FirstOrDefault(element => element.Name == name);
		}
	}
}

namespace NinjaTrader.Gui.NinjaScript
{
	// The settings grid: it sets a strategy's public properties from text and refuses a value
	// that a [Range] on the property refuses.
	public static class SettingsGrid
	{
		public static void Set(object strategy, string name, string value)
		{
			PropertyInfo property = strategy.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (property == null || property.SetMethod == null || !property.SetMethod.IsPublic)
				throw new ArgumentException(strategy.GetType().Name + " has no setting " + name + ".");
			object converted;
			try
			{
				converted = property.PropertyType.IsEnum
					? Enum.Parse(property.PropertyType, value, true)
					: Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
			{
				throw new ArgumentException(name + ": '" + value + "' is not a " + property.PropertyType.Name + ".");
			}
			RangeAttribute range = property.GetCustomAttribute<RangeAttribute>();
			if (range != null && !range.IsValid(converted))
				throw new ArgumentException(range.FormatErrorMessage(name));
			property.SetValue(strategy, converted);
		}
	}
}
