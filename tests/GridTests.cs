/*
 * Drives the designer's grid through its protected mouse handlers, invoked by reflection, and then
 * checks what selecting cells does. The context-menu commands turn a selection into fields in the
 * workbook's field tree, the status bar reports the active cell, and selecting a tree node selects
 * that field's cells.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static JalvoRia.VBReport.Design.Tests.DesignerTests;
using static JalvoRia.VBReport.Design.Tests.ExcelTests;

namespace JalvoRia.VBReport.Design.Tests
{
	public class GridTests
	{
		/// <summary>Presses the left button on one cell and releases it on another, as a mouse does.</summary>
		private static void Drag(DesignerForm form, Point from, Point to)
		{
			ExcelGridView.ExcelGridView grid = Grid(form);
			// Down on the first cell, then move and up on the second: dragging (3, 5) to (4, 7)
			// selects columns 3–4 and rows 5–7.
			Ui.Call(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, X(grid, from.X), Y(grid, from.Y), 0));
			Ui.Call(grid, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, X(grid, to.X), Y(grid, to.Y), 0));
			Ui.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, X(grid, to.X), Y(grid, to.Y), 0));
		}

		private static int X(ExcelGridView.ExcelGridView grid, int column)
		{
			// Turns a column index into a client x: a fixed offset, plus that column's left edge
			// from the grid's private columnX array, plus 3 pixels to land inside the cell.
			return 40 + Ui.Field<int[]>(grid, "columnX")[column] + 3;
		}

		private static int Y(ExcelGridView.ExcelGridView grid, int row)
		{
			return 20 + Ui.Field<int[]>(grid, "rowY")[row] + 3;
		}

		[Fact]
		public void ContextMenuAddsTheSelectedCells()
		{
			string path = Workbook(false);
			Ui.Run(() =>
			{
				DesignerForm form = OpenExcel(path);
				Drag(form, new Point(3, 3), new Point(3, 3));
				Ui.Click(form, "toolStripAddMenuItem");
				Drag(form, new Point(3, 5), new Point(4, 7));
				Ui.Click(form, "toolStripAddRepeatVMenuItem");
				// This drag runs backwards, yet the result is D6:E7, so the selection is
				// normalised to its top-left corner.
				Drag(form, new Point(4, 6), new Point(3, 5));
				Ui.Click(form, "toolStripAddRepeatHMenuItem");
				Drag(form, new Point(2, 2), new Point(2, 2));
				// Clicking cell (2, 2) selects the 2×2 region anchored at (1, 1), and the field
				// added from it takes B2 as its ID.
				Assert.Equal(new Rectangle(1, 1, 2, 2), Grid(form).SelectedCellRegion);
				Ui.Click(form, "toolStripAddMenuItem");

				CellInfo sheet = form.Cells.BookInfo.CellInfoes[0];
				Assert.Equal("Data", sheet.ID);
				// The last number is the child count, one per cell: D6:E8 is 2 columns × 3 rows =
				// 6, and D6:E7 is 2 × 2 = 4.
				Assert.Equal(new[] { "D4 None 0", "D6:E8 Row 6", "D6:E7 Column 4", "B2 None 0" },
					sheet.CellInfoes.Select(c => c.ID + " " + c.RepeatInfo.RepeatType + " " + c.CellInfoes.Count));
				Assert.Equal(3, sheet.CellInfoes[1].RepeatInfo.RepeatLength);
				Assert.Equal(2, sheet.CellInfoes[2].RepeatInfo.RepeatLength);
				Assert.Equal("B2", sheet.CellInfoes[3].CellPosition.CellString);
			});
		}

		[Fact]
		public void StatusBarShowsTheActiveCell()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Drag(form, new Point(1, 2), new Point(1, 2));
				// The label shows the A1 name, then the zero-based column and row.
				Assert.Equal("B3 (1, 2)", Ui.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
			});
		}

		[Fact]
		public void SelectingAFieldSelectsItsCells()
		{
			Cells cells = new Cells();
			CellInfo sheet = new CellInfo { ID = "Sheet1", InfoKind = 1 };
			CellInfo range = new CellInfo { ID = "R", InfoKind = 2, CellPosition = new CellPosition(1, 2, 2, 4) };
			range.CellPosition.RangeCell = true;
			sheet.CellInfoes.Add(range);
			sheet.CellInfoes.Add(new CellInfo { ID = "C", InfoKind = 2, CellPosition = new CellPosition(3, 5) });
			cells.BookInfo.CellInfoes.Add(sheet);
			Ui.Run(() =>
			{
				DesignerForm form = Open(cells);
				Select(form, Tree(form).Nodes[0].Nodes[0].Nodes[0]);
				// The range's corners (1, 2) and (2, 4) are inclusive, so the selection is 2 wide
				// and 3 high.
				Assert.Equal(new Rectangle(1, 2, 2, 3), Grid(form).SelectedCellRegion);
				Select(form, Tree(form).Nodes[0].Nodes[0].Nodes[1]);
				Assert.Equal(new Point(3, 5), Grid(form).ActiveCellPoint);
				Assert.Equal("D6 (3, 5)", Ui.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel").Text);
			});
		}
	}
}
