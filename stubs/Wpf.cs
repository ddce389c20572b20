// Stand-in for the WPF types that the NinjaTrader 8 host hands a strategy: colour brushes, the
// chart window, its tab control, grids and buttons, application resources and a dispatcher.
// They hold what the code sets and raise Button.Click and TabControl.SelectionChanged; nothing
// is laid out or drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace System.Windows
{
	public class DependencyObject
	{
	}

	public class UIElement : DependencyObject
	{
		internal int Row;
		internal int Column;
		internal int ColumnSpan = 1;
	}

	public class FrameworkElement : UIElement
	{
		public DependencyObject Parent { get; internal set; }
		public string Name { get; set; }
		public double Height { get; set; }
		public Thickness Margin { get; set; }
		public Style Style { get; set; }

		internal virtual IEnumerable LogicalChildren
		{
			get { return Array.Empty<object>(); }
		}

		// This element and everything below it, depth first.
		internal IEnumerable<FrameworkElement> Descendants()
		{
			yield return this;
			foreach (object child in LogicalChildren)
				if (child is FrameworkElement element)
					foreach (FrameworkElement descendant in element.Descendants())
						yield return descendant;
		}
	}

	public class Window : ContentControl
	{
		/// <summary>
		/// Given null, this stub returns null, while WPF's Window.GetWindow throws
		/// ArgumentNullException.
		/// </summary>
		public static Window GetWindow(DependencyObject dependencyObject)
		{
			while (dependencyObject != null && !(dependencyObject is Window))
				dependencyObject = (dependencyObject as FrameworkElement)?.Parent;
			return dependencyObject as Window;
		}
	}

	public struct GridLength
	{
		public GridLength(double value)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public struct Thickness
	{
		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public double Left { get; }
		public double Top { get; }
		public double Right { get; }
		public double Bottom { get; }
	}

	public class Style
	{
	}

	public class Application
	{
		/// <summary>
		/// Each new Application here simply replaces Current, while WPF throws
		/// InvalidOperationException when a second one is created in an AppDomain.
		/// </summary>
		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }

		public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();

		/// <summary>
		/// Only this dictionary is searched and a miss throws KeyNotFoundException. WPF also
		/// searches merged, theme and system resources and throws
		/// ResourceReferenceKeyNotFoundException.
		/// </summary>
		public object FindResource(object resourceKey)
		{
			if (!Resources.TryGetValue(resourceKey, out object resource))
				throw new KeyNotFoundException("Resource '" + resourceKey + "' not found.");
			return resource;
		}
	}

	public class RoutedEventArgs : EventArgs
	{
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

namespace System.Windows.Controls
{
	public class Control : FrameworkElement
	{
		public Brush Background { get; set; }
		public Brush BorderBrush { get; set; }
		public Thickness Padding { get; set; }
	}

	public class ContentControl : Control
	{
		object content;

		public object Content
		{
			get { return content; }
			set
			{
				if (content is FrameworkElement old)
					old.Parent = null;
				content = value;
				if (content is FrameworkElement element)
					element.Parent = this;
			}
		}

		internal override IEnumerable LogicalChildren
		{
			get { return content == null ? Array.Empty<object>() : new[] { content }; }
		}
	}

	public class Button : ContentControl
	{
		public event RoutedEventHandler Click;

		// What a mouse click on the button does.
		public void RaiseClick()
		{
			Click?.Invoke(this, new RoutedEventArgs());
		}
	}

	public class TabItem : ContentControl
	{
	}

	// A collection of elements that become the owner's logical children, as in WPF, where an
	// element can have only one parent.
	public class UIElementCollection : Collection<UIElement>
	{
		readonly FrameworkElement owner;

		internal UIElementCollection(FrameworkElement owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, UIElement item)
		{
			FrameworkElement element = item as FrameworkElement;
			if (element != null && element.Parent != null)
				throw new InvalidOperationException("Specified element is already the logical child of another element. Disconnect it first.");
			base.InsertItem(index, item);
			if (element != null)
				element.Parent = owner;
		}

		protected override void RemoveItem(int index)
		{
			if (this[index] is FrameworkElement element)
				element.Parent = null;
			base.RemoveItem(index);
		}
	}

	public class SelectionChangedEventArgs : RoutedEventArgs
	{
		internal SelectionChangedEventArgs(IList removedItems, IList addedItems)
		{
			RemovedItems = removedItems;
			AddedItems = addedItems;
		}

		public IList AddedItems { get; }
		public IList RemovedItems { get; }
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class TabControl : Control
	{
		object selectedItem;

		public TabControl()
		{
			Items = new UIElementCollection(this);
		}

		public UIElementCollection Items { get; }

		public event SelectionChangedEventHandler SelectionChanged;

		// Selecting another tab raises SelectionChanged with the old and the new tab.
		public object SelectedItem
		{
			get { return selectedItem; }
			// Setting null here puts a null in AddedItems, where WPF reports no added items. Items
			// also takes only UIElements, unlike WPF's ItemCollection.
			set
			{
				if (value == selectedItem)
					return;
				object old = selectedItem;
				selectedItem = value;
				SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(old == null ? new object[0] : new[] { old }, new[] { value }));
			}
		}

		internal override IEnumerable LogicalChildren
		{
			get { return Items; }
		}
	}

	public class Panel : FrameworkElement
	{
		public Panel()
		{
			Children = new UIElementCollection(this);
		}

		public UIElementCollection Children { get; }

		internal override IEnumerable LogicalChildren
		{
			get { return Children; }
		}
	}

	public class Grid : Panel
	{
		public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
		public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();

		/// <summary>
		/// Any value is stored here, while WPF rejects a negative row with ArgumentException.
		/// </summary>
		public static void SetRow(UIElement element, int value)
		{
			element.Row = value;
		}

		public static int GetRow(UIElement element)
		{
			return element.Row;
		}

		public static void SetColumn(UIElement element, int value)
		{
			element.Column = value;
		}

		public static int GetColumn(UIElement element)
		{
			return element.Column;
		}

		public static void SetColumnSpan(UIElement element, int value)
		{
			element.ColumnSpan = value;
		}

		public static int GetColumnSpan(UIElement element)
		{
			return element.ColumnSpan;
		}
	}

	public class RowDefinition
	{
		public GridLength Height { get; set; }
	}

	public class ColumnDefinition
	{
		public GridLength Width { get; set; }
	}
}

namespace System.Windows.Media
{
	// A brush of one named colour.
	public class Brush
	{
		internal Brush(string color)
		{
			Color = color;
		}

		public string Color { get; }

		/// <summary>
		/// Gives the colour's name, where a WPF brush from Brushes prints an ARGB hex string.
		/// </summary>
		public override string ToString()
		{
			return Color;
		}
	}

	public static class Brushes
	{
		public static Brush Aquamarine { get; } = new Brush("Aquamarine");
		public static Brush Azure { get; } = new Brush("Azure");
		public static Brush Black { get; } = new Brush("Black");
		public static Brush CadetBlue { get; } = new Brush("CadetBlue");
		public static Brush DarkOrange { get; } = new Brush("DarkOrange");
		public static Brush DarkRed { get; } = new Brush("DarkRed");
		public static Brush DarkViolet { get; } = new Brush("DarkViolet");
		public static Brush DimGray { get; } = new Brush("DimGray");
		public static Brush Firebrick { get; } = new Brush("Firebrick");
		public static Brush ForestGreen { get; } = new Brush("ForestGreen");
		public static Brush Gray { get; } = new Brush("Gray");
		public static Brush Green { get; } = new Brush("Green");
		public static Brush Lavender { get; } = new Brush("Lavender");
		public static Brush LawnGreen { get; } = new Brush("LawnGreen");
		public static Brush LightCoral { get; } = new Brush("LightCoral");
		public static Brush LightSalmon { get; } = new Brush("LightSalmon");
		public static Brush Magenta { get; } = new Brush("Magenta");
		public static Brush Orange { get; } = new Brush("Orange");
		public static Brush Red { get; } = new Brush("Red");
		public static Brush Transparent { get; } = new Brush("Transparent");
		public static Brush White { get; } = new Brush("White");
		public static Brush Yellow { get; } = new Brush("Yellow");
	}
}

namespace System.Windows.Threading
{
	// The chart's UI thread. The stand-in has only one thread, so what it is given runs at once.
	public class Dispatcher
	{
		public void InvokeAsync(Action callback)
		{
			callback();
		}
	}
}
