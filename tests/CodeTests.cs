/*
 * Tests code generation from a design with fields and repeating ranges. Generate builds a
 * one-sheet design, fills the design info dialog twice through the Ui helpers and reads the C# or
 * VB text that the tool menu copies to the clipboard. The first pass leaves the component name
 * empty to check validation. The second test calls Cells.GetCode directly to check how nested,
 * non-repeating and childless ranges are written.
 */
using System.Windows.Forms;
using Xunit;
using static JalvoRia.VBReport.Design.Tests.DesignerTests;

namespace JalvoRia.VBReport.Design.Tests
{
	public class CodeTests
	{
		/// <summary>
		/// Position is zero-based column then row, so Field(x, 1, 1) is written as cell B2 in the
		/// expected code.
		/// </summary>
		private static CellInfo Field(string id, int col, int row)
		{
			return new CellInfo { ID = id, InfoKind = 2, CellPosition = new CellPosition(col, row) };
		}

		/// <summary>
		/// RepeatLength is the step per record in the generated loop. For example, 明細 starting at
		/// row 4 with length 2 gives "4 + row * 2", so each record sits two rows below the last.
		/// </summary>
		private static CellInfo Range(string id, int sx, int sy, int ex, int ey, RepeatType repeat, int length, params CellInfo[] children)
		{
			CellInfo range = new CellInfo { ID = id, InfoKind = 2, CellPosition = new CellPosition(sx, sy, ex, ey) };
			range.CellPosition.RangeCell = true;
			range.RepeatInfo.RepeatType = repeat;
			range.RepeatInfo.RepeatLength = length;
			range.CellInfoes.AddRange(children);
			return range;
		}

		/// <summary>Sheet1 with two fields and a vertical repeat of two columns over B5:C6, saved with Embed.</summary>
		private static Cells Design()
		{
			// Embed is checked in the dialog as the mode that enables the file and template boxes;
			// the dialog then switches it to Overlay.
			Cells cells = new Cells { OpenType = OpenType.Embed };
			CellInfo sheet = new CellInfo { ID = "Sheet1", InfoKind = 1 };
			sheet.CellInfoes.Add(Field("名前", 1, 1));
			sheet.CellInfoes.Add(Field("日付", 3, 1));
			// RepeatType.Row steps the row index, so both children stay in their column (1 and 2)
			// and move down by the length.
			sheet.CellInfoes.Add(Range("明細", 1, 4, 2, 5, RepeatType.Row, 2, Field("品名", 1, 4), Field("数量", 2, 4)));
			cells.BookInfo.CellInfoes.Add(sheet);
			return cells;
		}

		private static string Generate(bool vb)
		{
			// Assigned inside the UI run once the menu has copied the code, then returned after
			// the run ends.
			string code = null;
			Ui.Run(() =>
			{
				DesignerForm form = Open(Design());
				Ui.Answer<DesignInfoDialog>(d =>
				{
					// Embed, the saved mode, takes a file and a template name.
					Assert.True(Ui.Field<TextBox>(d, "textBoxFileName").Enabled && Ui.Field<TextBox>(d, "textBoxTemplateName").Enabled);
					// With an empty component name, OK shows a message instead of closing; the
					// answer registered on the next line replies OK to that message.
					Ui.Field<TextBox>(d, "textBoxComponentName").Text = "";
					Ui.AnswerMessage(DialogResult.OK);
					Ui.Field<Button>(d, "buttonOK").PerformClick();
					Assert.Equal("コンポーネント名を入力してください。", Ui.Messages[0]);
					// The dialog stays open after the message: a later tick gives the corrected input.
					Ui.Answer<DesignInfoDialog>(again =>
					{
						Ui.Field<TextBox>(again, "textBoxComponentName").Text = "xlsx1";
						Ui.Field<TextBox>(again, "textBoxDataSetName").Text = "ds";
						Ui.Field<TextBox>(again, "textBoxCounterName").Text = "row";
						Ui.Field<RadioButton>(again, vb ? "radioButtonVB" : "radioButtonCS").Checked = true;
						// The index comes from the enum value, so this relies on the combo's items
						// being in OpenType order.
						Ui.Field<ComboBox>(again, "comboBoxOpenInfo").SelectedIndex = (int)OpenType.Overlay;
						Ui.Field<TextBox>(again, "textBoxFileName").Text = "out.xlsx";
						Ui.Field<TextBox>(again, "textBoxTemplateName").Text = "tpl.xlsx";
						Ui.AnswerMessage(DialogResult.OK);
						Ui.Field<Button>(again, "buttonOK").PerformClick();
					});
				});
				// The second message confirms the copy; index 1 because index 0 holds the
				// validation message.
				Ui.ClickMenu(form, "toolMenu", "sourceMenu");
				Assert.Equal("ソースコードをクリップボードに転送しました。", Ui.Messages[1]);
				code = Clipboard.GetText();
			});
			return code;
		}

		[Fact]
		public void SourceCodeGoesToTheClipboard()
		{
			// In C#, paths use verbatim strings. Fields directly on the sheet read row 0 of the
			// sheet's table, and fields in a repeat read row `row` of the range's table inside a
			// for loop.
			Assert.Equal(
				"xlsx1.OpenBook(@\"out.xlsx\", @\"tpl.xlsx\");\r\n" +
				"xlsx1.SheetNo = xlsx1.SheetNo2(\"Sheet1\");\r\n" +
				"xlsx1.Cell(\"B2\").Value = ds.Tables[\"Sheet1\"].Rows[0][\"名前\"];\r\n" +
				"xlsx1.Cell(\"D2\").Value = ds.Tables[\"Sheet1\"].Rows[0][\"日付\"];\r\n" +
				"for (int row = 0; row < ds.Tables[\"明細\"].Rows.Count; row++)\r\n" +
				"{\r\n" +
				"\txlsx1.Pos(1, 4 + row * 2).Value = ds.Tables[\"明細\"].Rows[row][\"品名\"];\r\n" +
				"\txlsx1.Pos(2, 4 + row * 2).Value = ds.Tables[\"明細\"].Rows[row][\"数量\"];\r\n" +
				"}\r\n" +
				"xlsx1.CloseBook(true);\r\n", Generate(false));
			// The VB form uses plain strings, parentheses for indexing, a For ... To Count - 1 ...
			// Next loop and True in capitals.
			Assert.Equal(
				"xlsx1.OpenBook(\"out.xlsx\", \"tpl.xlsx\")\r\n" +
				"xlsx1.SheetNo = xlsx1.SheetNo2(\"Sheet1\")\r\n" +
				"xlsx1.Cell(\"B2\").Value = ds.Tables(\"Sheet1\").Rows(0)(\"名前\")\r\n" +
				"xlsx1.Cell(\"D2\").Value = ds.Tables(\"Sheet1\").Rows(0)(\"日付\")\r\n" +
				"For row As Integer = 0 To ds.Tables(\"明細\").Rows.Count - 1\r\n" +
				"\txlsx1.Pos(1, 4 + row * 2).Value = ds.Tables(\"明細\").Rows(row)(\"品名\")\r\n" +
				"\txlsx1.Pos(2, 4 + row * 2).Value = ds.Tables(\"明細\").Rows(row)(\"数量\")\r\n" +
				"Next\r\n" +
				"xlsx1.CloseBook(True)\r\n", Generate(true));
		}

		[Fact]
		public void RepeatBranchesKeepTheirTableAndOffset()
		{
			// Without Embed, the output has no OpenBook or CloseBook lines and starts with the
			// sheet selection.
			Cells cells = new Cells();
			// SheetNo2 gets SheetName 売上, not the ID S.
			CellInfo sheet = new CellInfo { ID = "S", InfoKind = 1, SheetName = "売上" };
			// A range with RepeatType.None writes no loop; its field is a single cell, A1, reading
			// row 0 of the range's table 見出し.
			sheet.CellInfoes.Add(Range("見出し", 0, 0, 1, 0, RepeatType.None, 0, Field("題", 0, 0)));
			// The column repeat of length 2 steps the column as "1 + i * 2". The nested row repeat
			// 内 gets no loop of its own: its field 額 is written inside the outer loop from table 月
			// with the outer column offset, and its length 5 does not appear.
			sheet.CellInfoes.Add(Range("月", 1, 2, 2, 3, RepeatType.Column, 2,
				Field("名", 1, 2), Range("内", 1, 3, 2, 3, RepeatType.Row, 5, Field("額", 1, 3))));
			// A range without children writes one line, using the range's own ID as both table and
			// column.
			sheet.CellInfoes.Add(Range("行", 4, 4, 4, 4, RepeatType.Row, 1));
			cells.BookInfo.CellInfoes.Add(sheet);
			Assert.Equal(
				"c.SheetNo = c.SheetNo2(\"売上\");\r\n" +
				"c.Cell(\"A1\").Value = d.Tables[\"見出し\"].Rows[0][\"題\"];\r\n" +
				"for (int i = 0; i < d.Tables[\"月\"].Rows.Count; i++)\r\n" +
				"{\r\n" +
				"\tc.Pos(1 + i * 2, 2).Value = d.Tables[\"月\"].Rows[i][\"名\"];\r\n" +
				"\tc.Pos(1 + i * 2, 3).Value = d.Tables[\"月\"].Rows[i][\"額\"];\r\n" +
				"}\r\n" +
				"for (int i = 0; i < d.Tables[\"行\"].Rows.Count; i++)\r\n" +
				"{\r\n" +
				"\tc.Pos(4, 4 + i * 1).Value = d.Tables[\"行\"].Rows[i][\"行\"];\r\n" +
				"}\r\n", cells.GetCode("c", "d", "i", false));
		}
	}
}
