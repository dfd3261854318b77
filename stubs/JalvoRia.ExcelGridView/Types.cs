// Replacement for the grid control library (JalvoRia.ExcelGridView): drawing information.
using System.Drawing;

namespace JalvoRia.ExcelGridView
{
	public enum LineStyle
	{
		None,
		Solid,
		Dash,
		Dot,
		Double,
		DashDot,
		DashDotDot,
		SlantDashDot
	}

	public enum BorderWeight
	{
		Thin,
		Middle,
		Thick
	}

	public enum HAlign
	{
		Left,
		Center,
		Right,
		Justified,
		Distributed
	}

	public enum VAlign
	{
		Top,
		Center,
		Bottom,
		Justified,
		Distributed
	}

	/// <summary>
	/// 罫線 (線種、太さ、色)
	/// </summary>
	public class Border
	{
		public LineStyle LineStyle;
		public BorderWeight Weight;
		public Color Color;

		public Border(LineStyle lineStyle, BorderWeight weight, Color color)
		{
			LineStyle = lineStyle;
			Weight = weight;
			Color = color;
		}
	}

	/// <summary>
	/// セル範囲の描画情報 (塗りつぶしと罫線)。Column / Row は開始、ColumnCount / RowCount は数。
	/// </summary>
	public class RangeInfo
	{
		public int Column;
		public int Row;
		public int ColumnCount;
		public int RowCount;
		public Brush Brush;
		public Border Left;
		public Border Top;
		public Border Right;
		public Border Bottom;
		public Border DiagonalDown;
		public Border DiagonalUp;
		public Border InsideHorizontal;
		public Border InsideVertical;

		public RangeInfo(int column, int row, int columnCount, int rowCount, Brush brush,
			Border left, Border top, Border right, Border bottom,
			Border diagonalDown, Border diagonalUp, Border insideHorizontal, Border insideVertical)
		{
			Column = column;
			Row = row;
			ColumnCount = columnCount;
			RowCount = rowCount;
			Brush = brush;
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
			DiagonalDown = diagonalDown;
			DiagonalUp = diagonalUp;
			InsideHorizontal = insideHorizontal;
			InsideVertical = insideVertical;
		}
	}

	/// <summary>
	/// セルの表示情報。ColumnSpan / RowSpan が 1 を超えるとマージ範囲になる。
	/// </summary>
	public class CellInfo
	{
		public int Column;
		public int Row;
		public int ColumnSpan = 1;
		public int RowSpan = 1;
		public string Text;
		public Font Font;
		public Color ForeColor = Color.Black;
		public HAlign HAlign;
		public VAlign VAlign = VAlign.Bottom;
		public bool WrapText;
		public object Tag;

		public CellInfo(int column, int row)
		{
			Column = column;
			Row = row;
		}

		public CellInfo(int column, int row, int columnSpan, int rowSpan, string text)
		{
			Column = column;
			Row = row;
			ColumnSpan = columnSpan;
			RowSpan = rowSpan;
			Text = text;
		}

		public CellInfo(int column, int row, int columnSpan, int rowSpan, string text, Font font,
			Color foreColor, HAlign hAlign, VAlign vAlign, bool wrapText, object tag)
			: this(column, row, columnSpan, rowSpan, text)
		{
			Font = font;
			ForeColor = foreColor;
			HAlign = hAlign;
			VAlign = vAlign;
			WrapText = wrapText;
			Tag = tag;
		}
	}
}
