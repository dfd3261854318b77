/*
 * Simulates drags from Excel onto the designer tree and checks how the drop data is parsed. Excel
 * builds a DataObject with the Link format and, optionally, the cell contents as DIF. DropExcel
 * drops it through EditorTests.Drop and then fires the editor's timer, which completes the drop.
 * Parse calls ExcelDrop.GetDropData directly on a Link item written in R1C1 form.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static JalvoRia.VBReport.Design.Tests.DesignerTests;

namespace JalvoRia.VBReport.Design.Tests
{
	public class DropTests
	{
		/// <summary>What Excel puts on a drag: the Link format and, optionally, the cells as DIF.</summary>
		private static DataObject Excel(string item, string dif = null)
		{
			DataObject data = new DataObject();
			// Link is NUL-separated: application, "[book]sheet", the R1C1 item, then two NULs;
			// encoded with Encoding.Default.
			data.SetData("Link", new MemoryStream(Encoding.Default.GetBytes("Excel\0[Book1.xlsx]明細\0" + item + "\0\0")));
			if (dif != null)
				data.SetData("DataInterchangeFormat", new MemoryStream(Encoding.Default.GetBytes(dif)));
			return data;
		}

		private static void DropExcel(DesignerForm form, DataObject data, TreeNode node, int keyState = 0)
		{
			EditorTests.Drop(form, data, node, false, keyState);
			// The drop is finished on the editor's timer, so its tick handler is invoked right
			// after the drop events.
			Ui.Call(Ui.Field(form, "cellInfoEditor"), "timer_Tick", null, System.EventArgs.Empty);
		}

		private static DropData Parse(string link)
		{
			DataObject data = new DataObject();
			if (link != null)
				data.SetData("Link", new MemoryStream(Encoding.Default.GetBytes("Excel\0C:\\dir\\[Book1.xls]Sheet2\0" + link + "\0\0")));
			return ExcelDrop.GetDropData(new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
		}

		[Fact]
		public void CellsDroppedFromExcelBecomeFields()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				TreeNode sheet = Tree(form).Nodes[0].Nodes[0];
				// The Link's book and sheet rename the tree (Book1, 明細); a single cell R3C2
				// becomes field B3.
				DropExcel(form, Excel("R3C2"), sheet);
				// A one-column range becomes a range with one child per cell; no repeat-type
				// answer is registered before it.
				DropExcel(form, Excel("R3C2:R5C2"), sheet);
				// The two-column range below asks the repeat type. Horizontal gives
				// RepeatType.Column with RepeatLength 2, and only the first column's cells become
				// children.
				Ui.Answer<RepeatTypeDialog>(d =>
				{
					Ui.Field<RadioButton>(d, "radioButtonHorizontal").Checked = true;
					d.DialogResult = DialogResult.OK;
				});
				DropExcel(form, Excel("R3C2:R5C3"), sheet);
				// A whole-row reference adds nothing to the tree.
				DropExcel(form, Excel("R1:R1048576"), sheet);
				// DIF for B3:C4: row one holds 見出し and **name, row two holds 5 and **qty. Only the
				// ** texts become fields, named by their text, at C3 and C4.
				string dif = "TABLE\r\n0,1\r\n\"EXCEL\"\r\nVECTORS\r\n0,2\r\n\"\"\r\nTUPLES\r\n0,2\r\n\"\"\r\nDATA\r\n0,0\r\n\"\"\r\n" +
					"-1,0\r\nBOT\r\n1,0\r\n\"見出し\"\r\n1,0\r\n\"**name\"\r\n-1,0\r\nBOT\r\n0,5\r\nV\r\n1,0\r\n\"**qty\"\r\n-1,0\r\nEOD\r\n";
				// Key state 4 is the Shift bit of DragEventArgs.KeyState.
				DropExcel(form, Excel("R3C2:R4C3", dif), sheet, 4);

				Assert.Equal("Book1(明細(B3,B3:B5(B3,B4,B5),B3:C5(B3,B4,B5),**name,**qty))", Shape(Tree(form).Nodes[0]));
				CellInfo[] fields = form.Cells.BookInfo.CellInfoes[0].CellInfoes.ToArray();
				Assert.Equal(new[] { "B3", "B3:B5", "B3:C5", "C3", "C4" }, fields.Select(f => f.CellPosition.CellString));
				Assert.Equal(RepeatType.Column, fields[2].RepeatInfo.RepeatType);
				Assert.Equal(2, fields[2].RepeatInfo.RepeatLength);
				Assert.Equal(3, fields[2].CellInfoes.Count);
			});
		}

		[Fact]
		public void ARangeDroppedOnASectionSheetAsksTheSection()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells(), true);
				object editor = Ui.Field(form, "cellInfoEditor");
				TreeNode sheet = Tree(form).Nodes[0].Nodes[0];
				// Removing index 1 twice drops 明細 and then レポートフッタ, leaving only the report
				// header.
				for (int i = 0; i < 2; i++)
				{
					Select(form, sheet.Nodes[1]);
					Ui.Click(editor, "removeButton");
				}
				// A range dropped on a section sheet asks its section; Detail gives
				// RepeatType.Row.
				Ui.Answer<SectionTypeDialog>(d =>
				{
					Ui.Field<RadioButton>(d, "radioButtonDetail").Checked = true;
					d.DialogResult = DialogResult.OK;
				});
				DropExcel(form, Excel("R4C1:R4C3"), sheet);
				Assert.Equal("Book1(明細(レポートヘッダ,A4:C4(A4,B4,C4)))", Shape(Tree(form).Nodes[0]));
				Assert.Equal(RepeatType.Row, ((CellInfo)sheet.Nodes[1].Tag).RepeatInfo.RepeatType);
			});
		}

		[Fact]
		public void LinkItemsGiveTheDropPosition()
		{
			DropData cell = Parse("R3C2");
			// The directory is stripped from the file name. Column and row stay 1-based as in R1C1
			// (R3C2 gives sx 2, sy 3), a single cell has ex and ey of -1, and .xls gives the Xls
			// file type.
			Assert.Equal(new object[] { "Book1.xls", "Sheet2", "B3", 2, 3, -1, -1, JalvoRia.VBReport.ExcelFileType.Xls },
				new object[] { cell.fileName, cell.sheetName, cell.cell, cell.sx, cell.sy, cell.ex, cell.ey, cell.fileType });
			DropData range = Parse("R3C2:R5C4");
			Assert.Equal(new object[] { "B3:D5", 2, 3, 4, 5 }, new object[] { range.cell, range.sx, range.sy, range.ex, range.ey });
			DropData rows = Parse("R3:R5");
			// Whole rows use 0 for the columns and give "3:5"; whole columns use 0 for the rows
			// and give "B:D".
			Assert.Equal(new object[] { "3:5", 0, 3, 0, 5 }, new object[] { rows.cell, rows.sx, rows.sy, rows.ex, rows.ey });
			DropData columns = Parse("C2:C4");
			Assert.Equal(new object[] { "B:D", 2, 0, 4, 0 }, new object[] { columns.cell, columns.sx, columns.sy, columns.ex, columns.ey });
			// Without a Link format, the position is -1, -1.
			DropData none = Parse(null);
			Assert.Equal(new[] { -1, -1 }, new[] { none.sx, none.sy });
		}
	}
}
