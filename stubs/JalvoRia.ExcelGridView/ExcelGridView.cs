// Replacement for the grid control library (JalvoRia.ExcelGridView): a plain WinForms control
// that shows one sheet's column widths, row heights, fills, borders and texts, with headers,
// cell selection and the active cell.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JalvoRia.ExcelGridView
{
	public class ExcelGridView : ScrollableControl
	{
		private const int HeaderWidth = 40;
		private const int HeaderHeight = 20;

		private int defaultColumnWidth = 71;
		private int defaultRowHeight = 24;
		private readonly Dictionary<int, int> columnWidths = new Dictionary<int, int>();
		private readonly Dictionary<int, int> rowHeights = new Dictionary<int, int>();
		private int[] columnX = new int[1];
		private int[] rowY = new int[1];
		private Point activeCell = new Point(-1, -1);
		private Rectangle selection = new Rectangle(-1, -1, 1, 1);
		private Point anchor;
		private bool dragging;
		private string fileName = "";

		public event EventHandler ActiveCellChanged;
		public event EventHandler FileNameChanged;

		public ExcelGridView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			BackColor = Color.White;
			RangeInfoList = new List<RangeInfo>();
			CellInfoList = new List<CellInfo>();
			MergeCells = new List<Rectangle>();
			ReflectLayout();
		}

		public List<RangeInfo> RangeInfoList { get; private set; }

		public List<CellInfo> CellInfoList { get; private set; }

		/// <summary>
		/// マージ範囲 (X / Y は開始列 / 行、Width / Height は終了列 / 行。Y、X の順に昇順)
		/// </summary>
		public List<Rectangle> MergeCells { get; private set; }

		public bool DrawGrid { get; set; }

		public string SheetName { get; set; }

		/// <summary>
		/// 表示する Excel ファイル名。設定すると FileNameChanged が発生する。
		/// </summary>
		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value ?? "";
				FileNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public Point ActiveCellPoint
		{
			get { return activeCell; }
			set { Select(new Rectangle(value.X, value.Y, 1, 1), value); }
		}

		/// <summary>
		/// 選択範囲 (Width / Height はセル数)
		/// </summary>
		public Rectangle SelectedCellRegion
		{
			get { return selection; }
			set { Select(value, value.Location); }
		}

		public CellInfo ActiveCellInfo
		{
			get { return new CellInfo(activeCell.X, activeCell.Y); }
		}

		public void ClearColumnWidthInfo(int width)
		{
			defaultColumnWidth = width;
			columnWidths.Clear();
		}

		public void ClearRowHeightInfo(int height)
		{
			defaultRowHeight = height;
			rowHeights.Clear();
		}

		public void SetColumnWidthInfo(int column, int width)
		{
			columnWidths[column] = width;
		}

		public void SetRowHeightInfo(int row, int height)
		{
			rowHeights[row] = height;
		}

		/// <summary>
		/// 幅・高さ・描画情報を反映し、マージ範囲とスクロール サイズを作り直す
		/// </summary>
		public void ReflectLayout()
		{
			MergeCells = new List<Rectangle>();
			int columns = 26, rows = 60;
			foreach (int c in columnWidths.Keys) columns = Math.Max(columns, c + 2);
			foreach (int r in rowHeights.Keys) rows = Math.Max(rows, r + 2);
			foreach (CellInfo info in CellInfoList)
			{
				columns = Math.Max(columns, info.Column + info.ColumnSpan + 1);
				rows = Math.Max(rows, info.Row + info.RowSpan + 1);
				if (info.ColumnSpan > 1 || info.RowSpan > 1)
					MergeCells.Add(new Rectangle(info.Column, info.Row,
						info.Column + info.ColumnSpan - 1, info.Row + info.RowSpan - 1));
			}
			MergeCells.Sort((a, b) => a.Y != b.Y ? a.Y - b.Y : a.X - b.X);
			columnX = Offsets(columns, columnWidths, defaultColumnWidth);
			rowY = Offsets(rows, rowHeights, defaultRowHeight);
			AutoScroll = true;
			AutoScrollMinSize = new Size(HeaderWidth + columnX[columns], HeaderHeight + rowY[rows]);
			Invalidate();
		}

		private static int[] Offsets(int count, Dictionary<int, int> sizes, int defaultSize)
		{
			int[] offsets = new int[count + 1];
			for (int i = 0; i < count; i++)
			{
				int size;
				offsets[i + 1] = offsets[i] + (sizes.TryGetValue(i, out size) ? size : defaultSize);
			}
			return offsets;
		}

		private void Select(Rectangle region, Point active)
		{
			selection = Expand(region);
			Point old = activeCell;
			activeCell = active;
			Invalidate();
			if (old != activeCell)
				ActiveCellChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// 範囲に掛かるマージ範囲を含むまで広げる
		/// </summary>
		private Rectangle Expand(Rectangle region)
		{
			if (region.X < 0 || region.Y < 0)
				return region;
			bool grown = true;
			while (grown)
			{
				grown = false;
				foreach (Rectangle m in MergeCells)
				{
					Rectangle merge = new Rectangle(m.X, m.Y, m.Width - m.X + 1, m.Height - m.Y + 1);
					if (merge.IntersectsWith(region) && !region.Contains(merge))
					{
						region = Rectangle.Union(region, merge);
						grown = true;
					}
				}
			}
			return region;
		}

		private Rectangle CellBounds(int column, int row, int columns, int rows)
		{
			int last = columnX.Length - 1, lastRow = rowY.Length - 1;
			int x0 = columnX[Math.Min(Math.Max(column, 0), last)];
			int x1 = columnX[Math.Min(Math.Max(column + columns, 0), last)];
			int y0 = rowY[Math.Min(Math.Max(row, 0), lastRow)];
			int y1 = rowY[Math.Min(Math.Max(row + rows, 0), lastRow)];
			return new Rectangle(HeaderWidth + AutoScrollPosition.X + x0, HeaderHeight + AutoScrollPosition.Y + y0,
				x1 - x0, y1 - y0);
		}

		private Point HitTest(Point location)
		{
			int x = location.X - HeaderWidth - AutoScrollPosition.X;
			int y = location.Y - HeaderHeight - AutoScrollPosition.Y;
			return new Point(Find(columnX, x), Find(rowY, y));
		}

		private static int Find(int[] offsets, int value)
		{
			int i = Array.BinarySearch(offsets, value);
			if (i < 0) i = ~i - 1;
			while (i > 0 && i < offsets.Length - 1 && offsets[i] == offsets[i + 1]) i++;
			return Math.Max(0, Math.Min(i, offsets.Length - 2));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button != MouseButtons.Left || e.X < HeaderWidth || e.Y < HeaderHeight)
				return;
			anchor = HitTest(e.Location);
			dragging = true;
			Select(new Rectangle(anchor, new Size(1, 1)), anchor);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!dragging)
				return;
			Point cell = HitTest(e.Location);
			Rectangle region = Rectangle.FromLTRB(Math.Min(anchor.X, cell.X), Math.Min(anchor.Y, cell.Y),
				Math.Max(anchor.X, cell.X) + 1, Math.Max(anchor.Y, cell.Y) + 1);
			Select(region, anchor);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int columns = columnX.Length - 1, rows = rowY.Length - 1;
			Rectangle area = CellBounds(0, 0, columns, rows);
			g.SetClip(Rectangle.FromLTRB(HeaderWidth, HeaderHeight, ClientSize.Width, ClientSize.Height));
			if (DrawGrid)
			{
				using (Pen pen = new Pen(Color.Gainsboro))
				{
					for (int c = 0; c <= columns; c++)
						g.DrawLine(pen, area.X + columnX[c], area.Top, area.X + columnX[c], area.Bottom);
					for (int r = 0; r <= rows; r++)
						g.DrawLine(pen, area.Left, area.Y + rowY[r], area.Right, area.Y + rowY[r]);
				}
			}
			foreach (Rectangle m in MergeCells)
				g.FillRectangle(Brushes.White, Inner(CellBounds(m.X, m.Y, m.Width - m.X + 1, m.Height - m.Y + 1)));
			foreach (RangeInfo range in RangeInfoList)
			{
				if (range.Brush != null)
					g.FillRectangle(range.Brush, Inner(CellBounds(range.Column, range.Row, range.ColumnCount, range.RowCount)));
			}
			foreach (RangeInfo range in RangeInfoList)
				DrawBorders(g, range);
			foreach (CellInfo info in CellInfoList)
				DrawText(g, info);
			DrawSelection(g);
			g.ResetClip();
			DrawHeaders(g, columns, rows);
		}

		private static Rectangle Inner(Rectangle rect)
		{
			return new Rectangle(rect.X + 1, rect.Y + 1, Math.Max(0, rect.Width - 1), Math.Max(0, rect.Height - 1));
		}

		private void DrawBorders(Graphics g, RangeInfo range)
		{
			Rectangle r = CellBounds(range.Column, range.Row, range.ColumnCount, range.RowCount);
			DrawLine(g, range.Left, r.Left, r.Top, r.Left, r.Bottom);
			DrawLine(g, range.Top, r.Left, r.Top, r.Right, r.Top);
			DrawLine(g, range.Right, r.Right, r.Top, r.Right, r.Bottom);
			DrawLine(g, range.Bottom, r.Left, r.Bottom, r.Right, r.Bottom);
			DrawLine(g, range.DiagonalDown, r.Left, r.Top, r.Right, r.Bottom);
			DrawLine(g, range.DiagonalUp, r.Left, r.Bottom, r.Right, r.Top);
			for (int c = 1; range.InsideVertical != null && c < range.ColumnCount; c++)
			{
				int x = CellBounds(range.Column + c, range.Row, 1, 1).X;
				DrawLine(g, range.InsideVertical, x, r.Top, x, r.Bottom);
			}
			for (int row = 1; range.InsideHorizontal != null && row < range.RowCount; row++)
			{
				int y = CellBounds(range.Column, range.Row + row, 1, 1).Y;
				DrawLine(g, range.InsideHorizontal, r.Left, y, r.Right, y);
			}
		}

		private static void DrawLine(Graphics g, Border border, int x1, int y1, int x2, int y2)
		{
			if (border == null || border.LineStyle == LineStyle.None)
				return;
			float width = border.Weight == BorderWeight.Thick ? 3 : border.Weight == BorderWeight.Middle ? 2 : 1;
			using (Pen pen = new Pen(border.Color, width))
			{
				switch (border.LineStyle)
				{
					case LineStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
					case LineStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
					case LineStyle.DashDot:
					case LineStyle.SlantDashDot: pen.DashStyle = DashStyle.DashDot; break;
					case LineStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
				}
				if (border.LineStyle == LineStyle.Double)
				{
					int dx = y1 == y2 ? 0 : 1, dy = y1 == y2 ? 1 : 0;
					g.DrawLine(pen, x1 - dx, y1 - dy, x2 - dx, y2 - dy);
					g.DrawLine(pen, x1 + dx, y1 + dy, x2 + dx, y2 + dy);
				}
				else
				{
					g.DrawLine(pen, x1, y1, x2, y2);
				}
			}
		}

		private void DrawText(Graphics g, CellInfo info)
		{
			if (string.IsNullOrEmpty(info.Text))
				return;
			Rectangle r = CellBounds(info.Column, info.Row, info.ColumnSpan, info.RowSpan);
			if (r.Width <= 0 || r.Height <= 0)
				return;
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(info.ForeColor))
			{
				format.Alignment = info.HAlign == HAlign.Center || info.HAlign == HAlign.Distributed ? StringAlignment.Center :
					info.HAlign == HAlign.Right ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = info.VAlign == VAlign.Top ? StringAlignment.Near :
					info.VAlign == VAlign.Bottom ? StringAlignment.Far : StringAlignment.Center;
				if (!info.WrapText)
					format.FormatFlags = StringFormatFlags.NoWrap;
				r.Inflate(-2, -1);
				g.DrawString(info.Text, info.Font ?? Font, brush, r, format);
			}
		}

		private void DrawSelection(Graphics g)
		{
			if (selection.X < 0 || selection.Y < 0)
				return;
			Rectangle r = CellBounds(selection.X, selection.Y, selection.Width, selection.Height);
			using (Brush brush = new SolidBrush(Color.FromArgb(48, Color.RoyalBlue)))
				g.FillRectangle(brush, r);
			using (Pen pen = new Pen(Color.RoyalBlue, 2))
				g.DrawRectangle(pen, r);
			if (activeCell.X >= 0 && activeCell.Y >= 0)
			{
				Rectangle a = Expand(new Rectangle(activeCell, new Size(1, 1)));
				using (Pen pen = new Pen(Color.Black, 2))
					g.DrawRectangle(pen, CellBounds(a.X, a.Y, a.Width, a.Height));
			}
		}

		private void DrawHeaders(Graphics g, int columns, int rows)
		{
			using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderHeight);
				g.FillRectangle(SystemBrushes.Control, 0, 0, HeaderWidth, ClientSize.Height);
				g.SetClip(new Rectangle(HeaderWidth, 0, ClientSize.Width, HeaderHeight));
				for (int c = 0; c < columns; c++)
				{
					Rectangle r = CellBounds(c, 0, 1, 1);
					Rectangle header = new Rectangle(r.X, 0, r.Width, HeaderHeight);
					if (header.Right < 0 || header.Left > ClientSize.Width || header.Width == 0)
						continue;
					g.DrawRectangle(SystemPens.ControlDark, header);
					g.DrawString(ColumnName(c), Font, SystemBrushes.ControlText, header, format);
				}
				g.SetClip(new Rectangle(0, HeaderHeight, HeaderWidth, ClientSize.Height));
				for (int row = 0; row < rows; row++)
				{
					Rectangle r = CellBounds(0, row, 1, 1);
					Rectangle header = new Rectangle(0, r.Y, HeaderWidth, r.Height);
					if (header.Bottom < 0 || header.Top > ClientSize.Height || header.Height == 0)
						continue;
					g.DrawRectangle(SystemPens.ControlDark, header);
					g.DrawString((row + 1).ToString(), Font, SystemBrushes.ControlText, header, format);
				}
				g.ResetClip();
			}
		}

		private static string ColumnName(int column)
		{
			string name = "";
			for (int n = column + 1; n > 0; n = (n - 1) / 26)
				name = (char)('A' + (n - 1) % 26) + name;
			return name;
		}
	}
}
