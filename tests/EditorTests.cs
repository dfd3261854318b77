/*
 * Drives the cell info editor inside DesignerForm as a user would: tree selection, menu clicks,
 * property grid edits, label edits and drag and drop, with undo and redo. SetProperty finds a grid
 * item by label, sets it through its descriptor and raises the editor's change handler. Node walks
 * child indexes from the book node. Drop sends DragEnter, DragOver and DragDrop in turn and is
 * also used by DropTests and ExcelTests.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static JalvoRia.VBReport.Design.Tests.DesignerTests;

namespace JalvoRia.VBReport.Design.Tests
{
	public class EditorTests
	{
		private static GridItem Find(GridItem item, string label)
		{
			if (item.Label == label)
				return item;
			// Depth-first and pre-order: the first item with the label wins, and null comes back
			// if none matches.
			return item.GridItems.Cast<GridItem>().Select(child => Find(child, label)).FirstOrDefault(found => found != null);
		}

		/// <summary>Edits a property in the editor's property grid as a user does.</summary>
		private static void SetProperty(DesignerForm form, string label, object value)
		{
			object editor = Ui.Field(form, "cellInfoEditor");
			PropertyGrid grid = Ui.Field<PropertyGrid>(editor, "propertyGrid");
			grid.Refresh();
			GridItem item = Find(Ui.Field<GridItem>(grid, "root_grid_item"), label);
			object old = item.Value;
			// Nested properties are set on their parent item's value; top-level ones on the grid's
			// selected object.
			item.PropertyDescriptor.SetValue(item.Parent.Value ?? grid.SelectedObject, value);
			// Mono's grid passes the new value as the old one, so the event is raised as Windows does.
			Ui.Call(editor, "propertyGrid_PropertyValueChanged", grid, new PropertyValueChangedEventArgs(item, old));
		}

		private static TreeNode Node(DesignerForm form, params int[] path)
		{
			TreeNode node = Tree(form).Nodes[0];
			// Each index picks a child, so Node(form, 0, 1) is the second item of the first sheet.
			foreach (int i in path)
				node = node.Nodes[i];
			return node;
		}

		[Fact]
		public void TreeEditsAreAppliedAndUndone()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells());
				object editor = Ui.Field(form, "cellInfoEditor");
				// After the design is replaced, Add on the book node creates the sheet and Add on
				// the sheet creates items, as the shape below shows.
				form.Cells = new Cells();
				Select(form, Node(form));
				Ui.Click(form, "addCellMenu");
				Select(form, Node(form, 0));
				Ui.Click(form, "addCellMenu");
				Ui.Click(form, "addCellMenu");
				Assert.Equal("新しいブック(新しいシート(新しい項目,新しい項目))", Shape(Node(form)));
				// Remove is disabled while the sheet is selected and enabled for an item.
				Assert.False(Ui.Field<ToolStripItem>(editor, "removeMenuItem").Enabled);

				Select(form, Node(form, 0, 1));
				Assert.True(Ui.Field<ToolStripItem>(editor, "removeMenuItem").Enabled);
				SetProperty(form, "ID", "単価");
				Assert.Equal("新しいブック(新しいシート(新しい項目,単価))", Shape(Node(form)));
				Ui.Click(form, "upMenu");
				Assert.Equal("新しいブック(新しいシート(単価,新しい項目))", Shape(Node(form)));
				Ui.Click(form, "downMenu");
				Assert.Equal("新しいブック(新しいシート(新しい項目,単価))", Shape(Node(form)));

				// Zero-based row 4 is row 5, and the start column of -1 ends as column A, giving
				// A5.
				SetProperty(form, "開始行番号", 4);
				SetProperty(form, "終了行番号", 4);
				SetProperty(form, "開始列番号", -1);
				CellInfo field = (CellInfo)Node(form, 0, 1).Tag;
				Assert.Equal("A5", field.CellPosition.CellString);
				// A repeat interval of 0 is kept as is.
				SetProperty(form, "繰返し間隔", 0);
				Assert.Equal(0, field.RepeatInfo.RepeatLength);

				// Four undos take back the four property edits, returning the item to A1; two
				// redos reapply the row edits, which alone give A5.
				for (int i = 0; i < 4; i++)
					Ui.Click(form, "undoMenu");
				Assert.Equal("A1", ((CellInfo)Node(form, 0, 1).Tag).CellPosition.CellString);
				Assert.True(Ui.Field<ToolStripItem>(form, "redoMenu").Enabled);
				Ui.Click(form, "redoMenu");
				Ui.Click(form, "redoMenu");
				Assert.Equal("A5", ((CellInfo)Node(form, 0, 1).Tag).CellPosition.CellString);

				Select(form, Node(form, 0, 0));
				Ui.Click(editor, "removeButton");
				Assert.Equal("新しいブック(新しいシート(単価))", Shape(Node(form)));
				Ui.Click(form, "undoMenu");
				Assert.Equal("新しいブック(新しいシート(新しい項目,単価))", Shape(Node(form)));

				Select(form, Node(form, 0, 1));
				// The rename goes through the label-edit handler; after undo and redo, the
				// CellInfo ID holds the new name.
				Ui.Call(editor, "treeView_AfterLabelEdit", Tree(form), new NodeLabelEditEventArgs(Node(form, 0, 1), "数量"));
				Ui.Click(form, "undoMenu");
				Ui.Click(form, "redoMenu");
				Assert.Equal("数量", ((CellInfo)Node(form, 0, 1).Tag).ID);
				form.Dispose();
			});
		}

		[Fact]
		public void SectionsAreAddedInTheirRows()
		{
			Ui.Run(() =>
			{
				DesignerForm form = Open(new Cells(), true);
				object editor = Ui.Field(form, "cellInfoEditor");
				Select(form, Node(form, 0));
				Ui.Click(form, "addCellMenu");
				// The section sheet already has header, detail and footer, so Add creates nothing.
				Assert.Equal(3, Node(form, 0).Nodes.Count);

				Select(form, Node(form, 0, 2));
				// With only the footer missing, Add restores it at index 2, starting at row 2.
				Ui.Click(editor, "removeButton");
				Select(form, Node(form, 0));
				Ui.Click(form, "addCellMenu");
				CellInfo footer = (CellInfo)Node(form, 0, 2).Tag;
				Assert.Equal("レポートフッタ", footer.ID);
				Assert.Equal(2, footer.CellPosition.StartRowIndex);

				Select(form, Node(form, 0, 2));
				Ui.Click(editor, "removeButton");
				Select(form, Node(form, 0, 1));
				Ui.Click(editor, "removeButton");
				// With detail and footer both missing, Add asks for the section; the header choice
				// is disabled because a header is present.
				Ui.Answer<SectionTypeDialog>(d =>
				{
					Assert.False(Ui.Field<RadioButton>(d, "radioButtonHeader").Enabled);
					Ui.Field<RadioButton>(d, "radioButtonFooter").Checked = true;
					d.DialogResult = DialogResult.OK;
				});
				Select(form, Node(form, 0));
				Ui.Click(form, "addCellMenu");
				Assert.Equal("新しいブック(新しいシート(レポートヘッダ,レポートフッタ))", Shape(Node(form)));
				Assert.Equal(2, ((CellInfo)Node(form, 0, 1).Tag).CellPosition.EndRowIndex);
				form.Dispose();
			});
		}

		/// <summary>Drags data over node (into it, or into its upper third for insert mode) and drops it.</summary>
		internal static void Drop(DesignerForm form, IDataObject data, TreeNode node, bool insert, int keyState = 0)
		{
			object editor = Ui.Field(form, "cellInfoEditor");
			TreeView tree = Tree(form);
			Rectangle bounds = node.Bounds;
			// The point is 4 pixels in, and either 1 pixel below the node's top (insert) or 2
			// above its bottom (into the node); it is converted to screen coordinates because
			// DragEventArgs carries those.
			Point point = tree.PointToScreen(new Point(bounds.X + 4, insert ? bounds.Y + 1 : bounds.Bottom - 2));
			DragEventArgs e = new DragEventArgs(data, keyState, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
			// The three handlers run in the order WinForms raises them, with the same event args
			// shared.
			Ui.Call(editor, "treeView_DragEnter", tree, e);
			Ui.Call(editor, "treeView_DragOver", tree, e);
			Ui.Call(editor, "treeView_DragDrop", tree, e);
		}

		[Fact]
		public void DraggingANodeMovesIt()
		{
			Ui.Run(() =>
			{
				Cells cells = new Cells();
				CellInfo sheet = new CellInfo { ID = "Sheet1", InfoKind = 1 };
				sheet.CellInfoes.Add(new CellInfo { ID = "A", InfoKind = 2 });
				sheet.CellInfoes.Add(new CellInfo { ID = "B", InfoKind = 2 });
				CellInfo range = new CellInfo { ID = "R", InfoKind = 2 };
				range.CellPosition.RangeCell = true;
				sheet.CellInfoes.Add(range);
				cells.BookInfo.CellInfoes.Add(sheet);
				DesignerForm form = Open(cells);
				form.Cells = cells;

				// Dropping A into range R moves it to be R's child.
				Drop(form, new DataObject(Node(form, 0, 0)), Node(form, 0, 2), false);
				Assert.Equal("新しいブック(Sheet1(B,R(A)))", Shape(Node(form)));
				// In insert mode, the item moves before the target node, so A returns ahead of B.
				Drop(form, new DataObject(Node(form, 0, 1, 0)), Node(form, 0, 0), true);
				Assert.Equal("新しいブック(Sheet1(A,B,R))", Shape(Node(form)));
				// Dropping R onto itself changes nothing, and the next undo reverts the insert
				// move, so the self-drop added no undo step.
				Drop(form, new DataObject(Node(form, 0, 2)), Node(form, 0, 2), false);
				Assert.Equal("新しいブック(Sheet1(A,B,R))", Shape(Node(form)));
				Ui.Click(form, "undoMenu");
				Assert.Equal("新しいブック(Sheet1(B,R(A)))", Shape(Node(form)));
				form.Dispose();
			});
		}
	}
}
