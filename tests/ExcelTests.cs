/*
 * Builds workbooks with NPOI and opens them through File > Open Excel, with the file and sheet
 * dialogs answered, to check what the ExcelGridView shows and which fields the design gains.
 * Workbook writes the same content as .xls or .xlsx; AssertShowsData checks its merge, font,
 * alignment, fill, border and column width. Other tests cover a cancelled sheet choice, reload, a
 * design that names its Excel file, border weight mapping, and a styles part rewritten with
 * attributes left out.
 */
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using JalvoRia.ExcelGridView;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Xunit;
using static JalvoRia.VBReport.Design.Tests.DesignerTests;
using GridCellInfo = JalvoRia.ExcelGridView.CellInfo;

namespace JalvoRia.VBReport.Design.Tests
{
	public class ExcelTests
	{
		/// <summary>
		/// Writes a workbook with sheets Sheet1 and Data: **name in A1, **qty in E5, a bold centred
		/// title merged over B2:C3, 12.5 in D4 (yellow, thin borders, right / top aligned, column D
		/// 20 characters wide) and the defined name Total over B6:C8.
		/// </summary>
		internal static string Workbook(bool xls, string title = "Title")
		{
			// HSSF writes .xls and XSSF writes .xlsx; the contents are the same.
			IWorkbook book = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
			book.CreateSheet("Sheet1");
			ISheet sheet = book.CreateSheet("Data");
			sheet.CreateRow(0).CreateCell(0).SetCellValue("**name");
			ICell cell = sheet.CreateRow(1).CreateCell(1);
			cell.SetCellValue(title);
			// CellRangeAddress takes first row, last row, first column, last column: rows 1–2 and
			// columns 1–2 make B2:C3.
			sheet.AddMergedRegion(new CellRangeAddress(1, 2, 1, 2));
			ICellStyle style = book.CreateCellStyle();
			IFont font = book.CreateFont();
			font.IsBold = true;
			style.SetFont(font);
			style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
			cell.CellStyle = style;
			cell = sheet.CreateRow(3).CreateCell(3);
			cell.SetCellValue(12.5);
			style = book.CreateCellStyle();
			style.FillPattern = FillPattern.SolidForeground;
			style.FillForegroundColor = IndexedColors.Yellow.Index;
			style.BorderLeft = style.BorderTop = style.BorderRight = style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
			style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Right;
			style.VerticalAlignment = VerticalAlignment.Top;
			cell.CellStyle = style;
			// NPOI column widths are in 1/256 of a character, so this is 20 characters.
			sheet.SetColumnWidth(3, 20 * 256);
			sheet.CreateRow(4).CreateCell(4).SetCellValue("**qty");
			IName name = book.CreateName();
			name.NameName = "Total";
			// Total spans three rows and two columns; opened with names, it becomes a row repeat
			// of length 3 with children B6 and C6.
			name.RefersToFormula = "Data!$B$6:$C$8";
			string path = Ui.TempFile(xls ? "book.xls" : "book.xlsx");
			using (FileStream stream = File.Create(path))
				book.Write(stream);
			return path;
		}

		internal static void AnswerSheet(string sheet, bool names, bool cancel = false)
		{
			Ui.Answer<SelectSheetDialog>(d =>
			{
				Ui.Field<ComboBox>(d, "comboBoxSheet").SelectedItem = sheet;
				// One flag sets both name options; cancel closes the sheet dialog without opening.
				Ui.Field<CheckBox>(d, "checkBoxVarName").Checked = names;
				Ui.Field<CheckBox>(d, "checkBoxCellName").Checked = names;
				d.DialogResult = cancel ? DialogResult.Cancel : DialogResult.OK;
			});
		}

		/// <summary>Opens a designer and the Data sheet of the workbook at path (File > Open Excel).</summary>
		internal static DesignerForm OpenExcel(string path)
		{
			DesignerForm form = Open(new Cells());
			Ui.AnswerFile(path);
			AnswerSheet("Data", false);
			Ui.Click(form, "openExcelFileMenu");
			return form;
		}

		internal static ExcelGridView.ExcelGridView Grid(DesignerForm form)
		{
			return Ui.Field<ExcelGridView.ExcelGridView>(form, "excelGridView");
		}

		/// <summary>Checks the grid shows the Data sheet of Workbook.</summary>
		private static void AssertShowsData(DesignerForm form, string title)
		{
			ExcelGridView.ExcelGridView grid = Grid(form);
			// Zero-based column 1, row 1 spanning 2 by 2: the B2:C3 merge.
			Assert.Contains(new Rectangle(1, 1, 2, 2), grid.MergeCells);
			GridCellInfo titleCell = grid.CellInfoList.Single(c => c.Text == title);
			Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { titleCell.Column, titleCell.Row, titleCell.ColumnSpan, titleCell.RowSpan });
			Assert.True(titleCell.Font.Bold);
			Assert.Equal(HAlign.Center, titleCell.HAlign);
			GridCellInfo number = grid.CellInfoList.Single(c => c.Text == "12.5");
			Assert.Equal(HAlign.Right, number.HAlign);
			Assert.Equal(VAlign.Top, number.VAlign);
			RangeInfo fill = grid.RangeInfoList.Single(r => r.Column == 3 && r.Row == 3);
			Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), ((SolidBrush)fill.Brush).Color.ToArgb());
			Assert.Equal(BorderWeight.Thin, fill.Left.Weight);
			Assert.Equal(JalvoRia.ExcelGridView.LineStyle.Solid, fill.Bottom.LineStyle);
			// columnX holds column edge positions, so the difference is column D's width in pixels
			// for 20 characters.
			Assert.InRange(Ui.Field<int[]>(grid, "columnX")[4] - Ui.Field<int[]>(grid, "columnX")[3], 130, 160);
		}

		[Fact]
		public void MediumBordersAreDrawnMiddle()
		{
			Ui.Run(() =>
			{
				DesignerForm form = new DesignerForm();
				// Codes 1 to 13 are the NPOI border styles, each result written as one digit: code
				// 2 (Medium) gives 1, and code 5 (Thick) gives 2.
				string weights = string.Concat(Enumerable.Range(1, 13).Select(code => (int)Ui.Call(form, "GetBorderWeight", (short)code)));
				Assert.Equal("0100200101011", weights);
			});
		}

		[Fact]
		public void OpenExcelShowsTheSheetAndAddsItsNames()
		{
			string path = Workbook(false);
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Ui.AnswerFile(path);
				AnswerSheet("Data", true, true);
				Ui.Click(form, "openExcelFileMenu");
				// Cancelling the sheet choice leaves no Excel file and an empty grid.
				Assert.Equal("", form.Cells.ExcelFileName);
				Assert.Empty(Grid(form).CellInfoList);

				Ui.AnswerFile(path);
				AnswerSheet("Data", true);
				// The defined name asks for a repeat type; accepting the default gives a row
				// repeat of length 3 with CellType.CELLNAME.
				Ui.Answer<RepeatTypeDialog>(d => d.DialogResult = DialogResult.OK);
				Ui.Click(form, "openExcelFileMenu");
				AssertShowsData(form, "Title");
				Cells cells = form.Cells;
				Assert.Equal(path, cells.ExcelFileName);
				CellInfo[] fields = cells.BookInfo.CellInfoes[0].CellInfoes.ToArray();
				// ** cells become fields named by their text at their cell; the defined name
				// becomes a range over its area.
				Assert.Equal(new[] { "**name A1", "**qty E5", "Total B6:C8" },
					fields.Select(f => f.ID + " " + f.CellPosition.CellString));
				Assert.Equal(RepeatType.Row, fields[2].RepeatInfo.RepeatType);
				Assert.Equal(3, fields[2].RepeatInfo.RepeatLength);
				Assert.Equal(CellType.CELLNAME, fields[2].CellType);
			});
		}

		[Fact]
		public void OpenExcelAfterADragAndNewAddsTheNamesToTheNewSheet()
		{
			string path = Workbook(false);
			Cells cells = new Cells();
			CellInfo sheet = new CellInfo { ID = "Sheet1", InfoKind = 1 };
			sheet.CellInfoes.Add(new CellInfo { ID = "A", InfoKind = 2 });
			sheet.CellInfoes.Add(new CellInfo { ID = "B", InfoKind = 2 });
			cells.BookInfo.CellInfoes.Add(sheet);
			Ui.Run(() =>
			{
				DesignerForm form = Open(cells);
				TreeNode sheetNode = Tree(form).Nodes[0].Nodes[0];
				EditorTests.Drop(form, new DataObject(sheetNode.Nodes[1]), sheetNode.Nodes[0], true);
				// Yes answers the discard prompt raised by New after the drag; the names then go
				// into the new sheet, which takes the name Data.
				Ui.AnswerMessage(DialogResult.Yes);
				AnswerReportType(false);
				Ui.Click(form, "newFileMenu");
				Ui.AnswerFile(path);
				AnswerSheet("Data", true);
				Ui.Answer<RepeatTypeDialog>(d => d.DialogResult = DialogResult.OK);
				Ui.Click(form, "openExcelFileMenu");
				Assert.Equal("Data(**name,**qty,Total(B6,C6))", Shape(Tree(form).Nodes[0].Nodes[0]));
				form.Dispose();
			});
		}

		[Fact]
		public void OpenExcelReadsStylesOtherProgramsWrite()
		{
			XSSFWorkbook book = new XSSFWorkbook();
			ICellStyle style = book.CreateCellStyle();
			style.FillPattern = FillPattern.SolidForeground;
			style.FillForegroundColor = IndexedColors.Yellow.Index;
			style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Medium;
			book.CreateSheet("Data").CreateRow(1).CreateCell(1).CellStyle = style;
			string path = Ui.TempFile("other.xlsx");
			using (FileStream stream = File.Create(path))
				book.Write(stream);
			// As other programs write it: fill 0 with no pattern type, cell formats without applyBorder.
			using (ZipArchive zip = new ZipArchive(File.Open(path, FileMode.Open), ZipArchiveMode.Update))
			{
				ZipArchiveEntry entry = zip.GetEntry("xl/styles.xml");
				string xml;
				using (StreamReader reader = new StreamReader(entry.Open()))
					xml = reader.ReadToEnd();
				entry.Delete();
				using (StreamWriter writer = new StreamWriter(zip.CreateEntry("xl/styles.xml").Open()))
					writer.Write(xml.Replace("<patternFill patternType=\"none\"/>", "<patternFill/>").Replace(" applyBorder=\"1\"", ""));
			}
			Ui.Run(() =>
			{
				DesignerForm form = OpenExcel(path);
				// The form stays visible and the bottom border is read as Middle even without
				// applyBorder.
				Assert.True(form.Visible);
				RangeInfo fill = Grid(form).RangeInfoList.Single(r => r.Column == 1 && r.Row == 1);
				Assert.Equal(Color.FromArgb(255, 255, 0).ToArgb(), ((SolidBrush)fill.Brush).Color.ToArgb());
				Assert.Equal(BorderWeight.Middle, fill.Bottom?.Weight);
			});
		}

		[Fact]
		public void ReloadShowsTheChangedFile()
		{
			string path = Workbook(false);
			Ui.Run(() =>
			{
				DesignerForm form = OpenExcel(path);
				// The workbook is replaced in place with title Changed; Reload must read the file
				// again to show it.
				File.Copy(Workbook(false, "Changed"), path, true);
				Ui.ClickMenu(form, "toolMenu", "reloadMenu");
				AssertShowsData(form, "Changed");
			});
		}

		[Fact]
		public void OpenDesignShowsItsExcelFile()
		{
			Cells cells = new Cells();
			// An .xls workbook; BookInfo.SheetName selects the Data sheet shown when the saved
			// design is opened.
			cells.ExcelFileName = Workbook(true);
			cells.BookInfo.SheetName = "Data";
			cells.BookInfo.CellInfoes.Add(new CellInfo { ID = "Data", InfoKind = 1 });
			string design = Ui.TempFile("excel.dsnx");
			cells.SaveFile(design);
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Ui.AnswerFile(design);
				Ui.Click(form, "openFileMenu");
				AssertShowsData(form, "Title");
			});
		}
	}
}
