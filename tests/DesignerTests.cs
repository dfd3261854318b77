/*
 * Shared helpers used by the other test classes through `using static`, plus tests of start, New,
 * Save, Save As, Open and closing the designer. Open shows a DesignerForm for a design, answering
 * the report-type dialog first when the design is new. Tree reaches the tree view inside the
 * form's cellInfoEditor field. Shape flattens a node into "Text(child,child)" so a whole tree can
 * be compared as one string.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalvoRia.VBReport.Design.Tests
{
	public class DesignerTests
	{
		/// <summary>Shows a designer for cells as Program does, answering the report type.</summary>
		internal static DesignerForm Open(Cells cells, bool section = false)
		{
			// Only a design with no sheets and no file name counts as new; only then is the report
			// type asked, so its answer must be registered before the form is shown.
			if (cells.BookInfo.CellInfoes.Count == 0 && cells.FileName == "")
				AnswerReportType(section);
			DesignerForm form = new DesignerForm();
			form.Cells = cells;
			form.Show();
			return form;
		}

		internal static void AnswerReportType(bool section)
		{
			Ui.Answer<ReportTypeDialog>(d =>
			{
				// Section yields a sheet with report header, detail and footer; page yields an
				// empty sheet (see the asserts in the first test).
				Ui.Field<RadioButton>(d, section ? "radioButtonSection" : "radioButtonPage").Checked = true;
				d.DialogResult = DialogResult.OK;
			});
		}

		internal static TreeView Tree(DesignerForm form)
		{
			return Ui.Field<TreeView>(Ui.Field(form, "cellInfoEditor"), "treeView");
		}

		/// <summary>
		/// Recursive: a leaf gives its text alone, and a node with children appends them in order,
		/// comma-separated inside parentheses, for example 新しいブック(新しいシート).
		/// </summary>
		internal static string Shape(TreeNode node)
		{
			return node.Text + (node.Nodes.Count == 0 ? "" :
				"(" + string.Join(",", node.Nodes.Cast<TreeNode>().Select(Shape)) + ")");
		}

		internal static void Select(DesignerForm form, TreeNode node)
		{
			Tree(form).SelectedNode = node;
		}

		[Fact]
		public void StartShowsTheTreeOfTheChosenReportType()
		{
			string section = null, page = null;
			AnswerReportType(true);
			// The answer reads the tree and closes the form, which ends this run of the program
			// before the second report type is tried.
			Ui.Answer<DesignerForm>(f => { section = Shape(Tree(f).Nodes[0]); f.Close(); });
			Ui.RunProgram();
			AnswerReportType(false);
			Ui.Answer<DesignerForm>(f => { page = Shape(Tree(f).Nodes[0]); f.Close(); });
			Ui.RunProgram();
			Assert.Equal("新しいブック(新しいシート(レポートヘッダ,明細,レポートフッタ))", section);
			Assert.Equal("新しいブック(新しいシート)", page);
		}

		[Fact]
		public void NewDesignAsksBeforeDiscardingChanges()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Select(form, Tree(form).Nodes[0].Nodes[0]);
				Ui.Click(form, "addCellMenu");
				// No to the discard prompt keeps the unsaved design, so the added item is still
				// there.
				Ui.AnswerMessage(DialogResult.No);
				Ui.Click(form, "newFileMenu");
				Assert.Equal("新しいブック(新しいシート(新しい項目))", Shape(Tree(form).Nodes[0]));

				// Both answers are registered before the click because the prompt and the
				// report-type dialog both appear during it.
				Ui.AnswerMessage(DialogResult.Yes);
				AnswerReportType(true);
				Ui.Click(form, "newFileMenu");
				Assert.Equal("変更内容は破棄されます。\n続行しますか？", Ui.Messages.Last());
				Assert.Equal("新しいブック(新しいシート(レポートヘッダ,明細,レポートフッタ))", Shape(Tree(form).Nodes[0]));
				form.Dispose();
			});
		}

		[Fact]
		public void SaveAndSaveAsWriteTheDesign()
		{
			string first = Ui.TempFile("first.dsnx"), second = Ui.TempFile("second.dsnx"), third = Ui.TempFile("third.dsnx");
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Select(form, Tree(form).Nodes[0].Nodes[0]);
				Ui.Click(form, "addCellMenu");
				// Unsaved changes add "*" to the title; a save restores the plain title.
				Assert.EndsWith("*", form.Text);
				Ui.AnswerFile(first);
				Ui.Click(form, "saveFileMenu");
				Assert.Equal("セル情報の設定", form.Text);

				Ui.Click(form, "addCellMenu");
				// No file answer precedes this Save, so it writes back to first, leaving that file
				// with two items.
				Ui.Click(form, "saveFileMenu");
				Ui.AnswerFile(second);
				Ui.Click(form, "saveAsFileMenu");

				// A new design is not saved over the last file: Save asks for a path.
				AnswerReportType(false);
				Ui.Click(form, "newFileMenu");
				Select(form, Tree(form).Nodes[0].Nodes[0]);
				Ui.Click(form, "addCellMenu");
				Ui.AnswerFile(third);
				Ui.Click(form, "saveFileMenu");
				form.Dispose();
			});
			// The files are read back through Cells.LoadFile after the UI run to check what each
			// save wrote.
			Cells saved = new Cells();
			saved.LoadFile(first);
			Assert.Equal(2, saved.BookInfo.CellInfoes[0].CellInfoes.Count);
			saved.LoadFile(second);
			Assert.Equal("新しい項目", saved.BookInfo.CellInfoes[0].CellInfoes[1].ID);
			Assert.True(File.Exists(third));
		}

		[Fact]
		public void OpenReadsTheSavedDesign()
		{
			Cells cells = new Cells();
			cells.ReportType = ReportType.SectionReport;
			cells.ComponentName = "xlsx1";
			CellInfo sheet = new CellInfo { ID = "売上", InfoKind = 1 };
			sheet.CellInfoes.Add(new CellInfo { ID = "合計", InfoKind = 2, CellPosition = new CellPosition(1, 2) });
			cells.BookInfo.CellInfoes.Add(sheet);
			string path = Ui.TempFile("open.dsnx");
			cells.SaveFile(path);

			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Ui.AnswerFile(path);
				Ui.Click(form, "openFileMenu");
				// The book node keeps the text 新しいブック while the sheet and field take their saved
				// IDs.
				Assert.Equal("新しいブック(売上(合計))", Shape(Tree(form).Nodes[0]));
				Cells opened = form.Cells;
				Assert.Equal(path, opened.FileName);
				Assert.Equal(ReportType.SectionReport, opened.ReportType);
				Assert.Equal("xlsx1", opened.ComponentName);
				// CellPosition(1, 2) is zero-based column 1, row 2, shown as B3.
				Assert.Equal("B3", opened.BookInfo.CellInfoes[0].CellInfoes[0].CellPosition.CellString);
				form.Dispose();
			});
			string started = null;
			Ui.Answer<DesignerForm>(f => { started = Shape(Tree(f).Nodes[0]); f.Close(); });
			// The same design passed as the program's argument is loaded at start.
			Ui.RunProgram(path);
			Assert.Equal("新しいブック(売上(合計))", started);
		}

		[Fact]
		public void ClosingAsksToApplyChanges()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				Select(form, Tree(form).Nodes[0].Nodes[0]);
				Ui.Click(form, "addCellMenu");

				// No to "apply changes and exit?" cancels the close, so the form stays visible.
				Ui.AnswerMessage(DialogResult.No);
				form.Close();
				Assert.True(form.Visible);
				Assert.Equal("変更を適用して終了しますか？", Ui.Messages.Last());

				// Yes closes with DialogResult.OK and leaves the edited design in form.Cells.
				Ui.AnswerMessage(DialogResult.Yes);
				form.Close();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal("新しい項目", form.Cells.BookInfo.CellInfoes[0].CellInfoes[0].ID);
			});
		}
	}
}
