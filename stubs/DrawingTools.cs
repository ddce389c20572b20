// Stand-in for the NinjaTrader 8 host: the drawing tools. A drawing is kept by its tag with what
// the strategy gave it; nothing is drawn.
using System.Windows.Media;
using NinjaTrader.Gui.Tools;

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public enum TextPosition { BottomLeft, BottomRight, Center, TopLeft, TopRight }

	public class DrawingTool
	{
		internal DrawingTool(string tag, string kind)
		{
			Tag = tag;
			Kind = kind;
		}

		public string Tag { get; }
		public string Kind { get; }
		public string Text { get; internal set; }
		public TextPosition? TextPosition { get; internal set; }
		public int[] BarsAgo { get; internal set; }
		public double[] Prices { get; internal set; }
		public Brush[] Brushes { get; internal set; }
		public SimpleFont Font { get; internal set; }
	}

	// Each call creates the drawing with that tag, or replaces the one there is.
	public static class Draw
	{
		public static DrawingTool TextFixed(Strategy owner, string tag, string text, TextPosition textPosition)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "TextFixed") { Text = text, TextPosition = textPosition });
		}

		public static DrawingTool TextFixed(Strategy owner, string tag, string text, TextPosition textPosition, Brush textBrush, SimpleFont font, Brush outlineBrush, Brush areaBrush, int areaOpacity)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "TextFixed") { Text = text, TextPosition = textPosition, Font = font, Brushes = new[] { textBrush, outlineBrush, areaBrush } });
		}

		public static DrawingTool Text(Strategy owner, string tag, string text, int barsAgo, double y)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "Text") { Text = text, BarsAgo = new[] { barsAgo }, Prices = new[] { y } });
		}

		public static DrawingTool Text(Strategy owner, string tag, string text, int barsAgo, double y, Brush textBrush)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "Text") { Text = text, BarsAgo = new[] { barsAgo }, Prices = new[] { y }, Brushes = new[] { textBrush } });
		}

		public static DrawingTool Rectangle(Strategy owner, string tag, int startBarsAgo, double startY, int endBarsAgo, double endY, Brush brush)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "Rectangle") { BarsAgo = new[] { startBarsAgo, endBarsAgo }, Prices = new[] { startY, endY }, Brushes = new[] { brush } });
		}

		public static DrawingTool Diamond(Strategy owner, string tag, bool isAutoScale, int barsAgo, double y, Brush brush)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "Diamond") { BarsAgo = new[] { barsAgo }, Prices = new[] { y }, Brushes = new[] { brush } });
		}

		/// <summary>
		/// areaOpacity and isAutoScale are ignored here, unlike NinjaTrader, where they set the
		/// fill's opacity and whether the chart scales to take in the drawing.
		/// </summary>
		public static DrawingTool RegionHighlightY(Strategy owner, string tag, bool isAutoScale, double startY, double endY, Brush brush, Brush areaBrush, int areaOpacity)
		{
			return owner.AddDrawObject(new DrawingTool(tag, "RegionHighlightY") { Prices = new[] { startY, endY }, Brushes = new[] { brush, areaBrush } });
		}
	}
}
