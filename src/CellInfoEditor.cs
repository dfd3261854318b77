/*
 * Edits a tree of CellInfo objects in a WinForms user control: a book node at the root, sheets
 * under it, then cells and ranges, plus header, detail and footer sections for section reports. A
 * property grid below the tree shows the selected node's CellInfo. Each TreeNode carries its
 * CellInfo in Tag. SetCellInfos builds the tree from a Cells object, and GetCellInfos writes the
 * tree's order back into the CellInfoes lists. InsertNode, RemoveNode and ModifyProperty each push
 * an UndoRec and clear the redo list, and a move is a flagged remove-plus-insert pair that Undo
 * and Redo replay together. DragOver records the target in dropTreeNode and insertMode; DragDrop
 * moves tree nodes at once but hands spreadsheet data to a timer, whose Tick builds CellInfo
 * objects from ExcelDrop data and inserts them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// Kept off the designer toolbox. Two panes: a tree with a toolbar and context menu on top, and
	/// a property grid below.
	/// </summary>
	[ToolboxItem(false)]
	public class CellInfoEditor : UserControl
	{
        //---
        //コントロールメソッド
        //開始
        //---
#region VB

        //DLLのインポート
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Tree-view message that draws or removes the insertion line. With wParam 0 the line is
        /// drawn before the item whose handle is in lParam; an lParam of zero removes it.
        /// </summary>
        const uint TVM_SETINSERTMARK = 0x111A;
        /// <summary>
        /// Sent with SB_LINEUP or SB_LINEDOWN from DragOver to scroll the tree one line while a
        /// drag is near its top or bottom edge.
        /// </summary>
        const uint WM_VSCROLL = 0x0115;
        //wParam
        const int SB_LINEUP = 0x0;
        /// <summary>
        /// The scroll margin below is in client pixels. A drag within 6 pixels of the tree's top or
        /// bottom edge scrolls by one line on every DragOver event.
        /// </summary>
        const int SB_LINEDOWN = 0x1;
        //ドラッグ＆ドロップの定数
        private const int scrollMargin = 6;
        //ドラッグ＆ドロップ
        private TreeNode dropTreeNode = null;
        /// <summary>
        /// True when the pointer is in the top third of a target below sheet level. A drop then
        /// inserts before dropTreeNode as a sibling instead of adding a child to it. DragOver sets
        /// it, and the drop handlers, SetData and the timer read it.
        /// </summary>
        private bool insertMode = false;
        /// <summary>
        /// Effect computed by the last DragOver. DragDrop skips all edits when it is None and only
        /// clears the drag visuals.
        /// </summary>
        private DragDropEffects effect = DragDropEffects.None;
        //ラベル
        private TransparentLabel dropLabel;
        /// <summary>
        /// Drag arguments saved by DragDrop for timer_Tick, which reads the key state and the
        /// dropped data after the drop handler has returned.
        /// </summary>
        private DragEventArgs dragEventArgs;
        //プロパティ編集
        private CellInfo oldCellInfo = null;
        //エディタイベント
        public event EditModifiedEventHandler EditModified;
        /// <summary>
        /// Raised when spreadsheet data, rather than a tree node, enters the tree.
        /// TemplateEditorDropOver is raised when such data is dropped and whenever a drag leaves
        /// the tree.
        /// </summary>
        public event TemplateEditorDragEnterEventHandler TemplateEditorDragEnter;
        public event TemplateEditorDropOverEventHandler TemplateEditorDropOver;
        public event FileNewEventHandler FileNew;
        public event FileOpenEventHandler FileOpen;
        public event FileSaveEventHandler FileSave;
        public event TreeViewAfterSelectEventHandler TreeViewAfterSelect;

        //イベント処理
        protected virtual void OnTreeViewAfterSelect()
        {
            // Each raiser checks for subscribers first, because invoking an event with no handlers
            // would throw a NullReferenceException.
            if (TreeViewAfterSelect != null)
            {
                TreeViewAfterSelect(this, new EventArgs());
            }
        }
        protected virtual void OnTemplateEditorDragEnter()
        {
            if (TemplateEditorDragEnter != null)
            {
                TemplateEditorDragEnter(this, new EventArgs());
            }
        }
        protected virtual void OnTemplateEditorDropOver()
        {
            if (TemplateEditorDropOver != null)
            {
                TemplateEditorDropOver(this, new EventArgs());
            }
        }
        private void OnFileNew()
        {
            if (FileNew != null)
            {
                FileNew(this, new EventArgs());
            }
        }
        private void OnFileOpen()
        {
            if (FileOpen != null)
            {
                FileOpen(this, new EventArgs());
            }
        }
        private void OnFileSave()
        {
            if (FileSave != null)
            {
                FileSave(this, new EventArgs());
            }
        }
        //私的変数
        private string excelFileName = "";
        /// <summary>
        /// Sheet name taken from the dragged data in DragOver. It renames a sheet node when data is
        /// dropped onto that sheet.
        /// </summary>
        private string excelSheetName = "";
        /// <summary>
        /// Passed to ExcelDrop.GetVariableData for Shift-drops and shown in the drag label as
        /// 変数指定(**) while Shift is held.
        /// </summary>
        private string keyword = "**";

        /// <summary>
        /// Holds the report type, data source and file type that the edit methods read.
        /// SetCellInfos replaces it, and GetCellInfos writes the tree back into its BookInfo.
        /// </summary>
        private Cells cells = new Cells();
        /// <summary>
        /// Passed unchanged to ExcelDrop.GetVariableData in timer_Tick.
        /// </summary>
        private bool deleteKeyword = false;

        //Undo処理
        private enum Operation
        {
            Insert,
            Remove,
            Modify
        }

        /// <summary>
        /// One entry of undo or redo history. Insert and Remove entries use ParentNode, Index and
        /// Node. Modify entries use the two CellInfo snapshots.
        /// </summary>
        private class UndoRec
        {
            public Operation Operation;
            public TreeNode ParentNode;
            /// <summary>
            /// Child position inside ParentNode when the edit was made. Undo and Redo use it as is,
            /// so entries must be replayed strictly newest first or the positions no longer match.
            /// </summary>
            public int Index;
            public TreeNode Node;
            /// <summary>
            /// Snapshot of the CellInfo before the edit, set only for Modify. newCellInfo is the
            /// snapshot after it.
            /// </summary>
            public CellInfo oldCellInfo;
            public CellInfo newCellInfo;
            /// <summary>
            /// Set on both records written by MoveNode, so one Undo or Redo replays the pair as a
            /// single step.
            /// </summary>
            public bool Move;
        }

        /// <summary>
        /// Newest entry last. Undo takes entries from the end and appends them to redoList, and
        /// Redo reverses that.
        /// </summary>
        private List<UndoRec> undoList = new List<UndoRec>();   //Undo保存

        private List<UndoRec> redoList = new List<UndoRec>();   //Redo保存

#endregion

		//---
		//コントロール
		//初期化
		//---
#region CreatedSub

		public CellInfoEditor()
		{
			InitializeComponent();
			// Label that follows the pointer during a drag and shows the dragged node's text, or
			// the cell address or variable hint. DragEnter replaces its text before it is shown.
			dropLabel = new TransparentLabel();
			dropLabel.BackColor = System.Drawing.Color.Transparent;
			dropLabel.Text = "JalvoRia";
			dropLabel.Size = new System.Drawing.Size(192, 23);
			Controls.Add(dropLabel);
		}
#endregion

		//---
		//プロパティ
		//開始
		//---
#region Parameter

		public bool CanUndo
		{
			get
			{
				// Enables an Undo command in the host. False after Clear, SetCellInfos or
				// ClearUndo.
				return (undoList.Count > 0);
			}
		}

		public bool CanRedo
		{
			get
			{
				return (redoList.Count > 0);
			}
		}

		public string Keyword
		{
			get
			{
				return keyword;
			}
			set
			{
				keyword = value;
			}
		}

		/// <summary>
		/// True only when the selected node has no parent, that is, the book node.
		/// </summary>
		public bool IsRootSelected
		{
			get
			{
				TreeNode selectNode = treeView.SelectedNode;
				if (selectNode == null)
					return false;
				if (selectNode.Parent != null)
					return false;
				return true;
			}
		}

		public TreeNode SelectedNode
		{
			get
			{
				return treeView.SelectedNode;
			}
		}

		/// <summary>
		/// Write-only. It sets whether the tree and the property grid are stacked or side by side.
		/// </summary>
		[Browsable(true), Category("動作"), Description("")]
		public System.Windows.Forms.Orientation Orientation
		{
			set
			{
				this.splitContainer.Orientation = value;
			}
		}
        //Excelファイル名
        public string ExcelFileName
        {
            set
            {
                this.excelFileName = value;
            }
        }
        //Excelシート名
        public string ExcelSheetName
        {
            set
            {
                this.excelSheetName = value;
            }
        }
        //帳票の種類
        public ReportType ReportType
        {
            // Stored on the current Cells object. Clear, the add and move handlers and the drop
            // code read it from there, so a later SetCellInfos with another Cells object replaces
            // it.
            set
            {
                if (cells != null)
                {
                    cells.ReportType = value;
                }
            }
        }
#endregion

		//---
		//コントロールメソッド
		//開始
		//---
#region ControlMethod
        //初期化
        public void Clear()
        {
            // Resets to a new book with one sheet. For a section report it also adds header,
            // detail and footer sections on rows 0, 1 and 2, each spanning columns 0 to 1.
            excelFileName = "";
            excelSheetName = "";
            CellInfo cellInfoSheet = new CellInfo();
            cellInfoSheet.ID = "新しいシート";
            cellInfoSheet.InfoKind = 1;
            TreeNode nodeSheet = new TreeNode();
            nodeSheet.Text = cellInfoSheet.ID;
            // For the sheet the image index equals InfoKind 1, the sheet image.
            nodeSheet.ImageIndex = nodeSheet.SelectedImageIndex = cellInfoSheet.InfoKind;
            nodeSheet.Tag = cellInfoSheet;
            CellInfo cellInfoBook = new CellInfo();
            cellInfoBook.ID = "新しいブック";
            // A page report gives the book InfoKind 0, and any other report type gives -1. The
            // book image below stays 0 either way.
            cellInfoBook.InfoKind = (cells.ReportType == ReportType.PageReport) ? 0 : -1;    //セクションなし
            cellInfoBook.CellValue.DataSource = cells.DataSource;
            TreeNode nodeBook = new TreeNode();
            nodeBook.Text = cellInfoBook.ID;
            nodeBook.ImageIndex = nodeBook.SelectedImageIndex = 0;
            nodeBook.Nodes.Add(nodeSheet);
            nodeBook.Tag = cellInfoBook;
            // The three sections get InfoKind 3 (header), 2 (detail) and 4 (footer). All use image
            // 2, and all are ranges so that items can be added under them.
            if (cells.ReportType == ReportType.SectionReport)       //セクションあり
            {
                CellInfo cellInfo = new CellInfo();
                cellInfo.ID = "レポートヘッダ";
                cellInfo.CellPosition.StartRowIndex = 0;
                cellInfo.CellPosition.StartColumnIndex = 0;
                cellInfo.CellPosition.EndRowIndex = 0;
                cellInfo.CellPosition.EndColumnIndex = 1;
                cellInfo.CellPosition.RangeCell = true;
                cellInfo.InfoKind = 3;
                TreeNode node = new TreeNode();
                node.Text = cellInfo.ID;
                node.ImageIndex = node.SelectedImageIndex = 2;
                node.Tag = cellInfo;
                nodeSheet.Nodes.Add(node);

                cellInfo = new CellInfo();
                cellInfo.ID = "明細";
                cellInfo.CellPosition.StartRowIndex = 1;
                cellInfo.CellPosition.StartColumnIndex = 0;
                cellInfo.CellPosition.EndRowIndex = 1;
                cellInfo.CellPosition.EndColumnIndex = 1;
                cellInfo.CellPosition.RangeCell = true;
                cellInfo.InfoKind = 2;
                node = new TreeNode();
                node.Text = cellInfo.ID;
                node.ImageIndex = node.SelectedImageIndex = 2;
                node.Tag = cellInfo;
                nodeSheet.Nodes.Add(node);

                cellInfo = new CellInfo();
                cellInfo.ID = "レポートフッタ";
                cellInfo.CellPosition.StartRowIndex = 2;
                cellInfo.CellPosition.StartColumnIndex = 0;
                cellInfo.CellPosition.EndRowIndex = 2;
                cellInfo.CellPosition.EndColumnIndex = 1;
                cellInfo.CellPosition.RangeCell = true;
                cellInfo.InfoKind = 4;
                node = new TreeNode();
                node.Text = cellInfo.ID;
                node.ImageIndex = node.SelectedImageIndex = 2;
                node.Tag = cellInfo;
                nodeSheet.Nodes.Add(node);
            }

            // BeginUpdate and EndUpdate stop the tree from repainting while it is rebuilt.
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            treeView.Nodes.Add(nodeBook);
            treeView.ExpandAll();
            treeView.EndUpdate();
            treeView.Focus();
            // Selecting the book raises AfterSelect, which loads the property grid, takes the undo
            // baseline and sets the button states.
            treeView.SelectedNode = treeView.Nodes[0];

            // The undo history and the last drag target refer to the nodes just discarded, so they are cleared.
            ClearUndo();
            dropTreeNode = null;
            insertMode = false;

            OnEditModified();
        }


		//ノード情報のセット
		public void SetCellInfos(Cells cells)
		{
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            // GetNode builds the whole tree recursively from BookInfo and its CellInfoes lists.
            treeView.Nodes.Add(GetNode(cells.BookInfo, cells.BookInfo.InfoKind));
			treeView.ExpandAll();
			treeView.EndUpdate();

			treeView.SelectedNode = treeView.Nodes[0];

			// Kept by reference, so GetCellInfos later writes the edited tree back into this same
			// object.
			this.cells = cells;

			// The history and the last drag target belong to the replaced tree and are cleared.
			ClearUndo();
			dropTreeNode = null;
			insertMode = false;
			OnEditModified();
		}

		//ノード情報の取得
		public Cells GetCellInfos()
		{
			if (cells == null)
			{
				// GetCellInfo rebuilds every CellInfoes list from the child order of the nodes.
				// The returned book therefore reflects moves, inserts and deletions made in the
				// tree.
				return new Cells() { BookInfo = GetCellInfo(treeView.Nodes[0]) };
			}
			else
			{
				cells.BookInfo = GetCellInfo(treeView.Nodes[0]);
				return cells;
			}
		}

		//右メニューから使用される
		public void AddChild()		//項目を追加
		{
			// Calls the click handler directly. It follows the handler's rules whether or not the
			// toolbar button is enabled, so hosts can check IsAddChildButtonEnabled first.
			addChildButton_Click(this, null);
		}

		public bool IsAddChildButtonEnabled
		{
			get
			{
				// Reflects the state that treeView_AfterSelect last computed for the selected
				// node.
				return this.addChildButton.Enabled;
			}
		}

		public void MoveUp()		//上に移動
		{
			// Same path as the toolbar button and the context-menu item.
			moveUpButton_Click(this, null);
		}

		public bool IsMoveUpButtonEnabled
		{
			get
			{
				return this.moveUpButton.Enabled;
			}
		}

		public void MoveDown()		//下に移動
		{
			// Same path as the toolbar button and the context-menu item.
			moveDownButton_Click(this, null);
		}

		public bool IsMoveDownButtonEnabled
		{
			get
			{
				return this.moveDownButton.Enabled;
			}
		}

        //データセット情報の設定
        public void SetDataset(DataSet dataSet)
        {
            // Does nothing when there is no Cells object. Otherwise the data set is stored on
            // Cells and pushed into every node's CellValue.
            if (cells != null)
            {
                cells.DataSource = dataSet;
                foreach (TreeNode node in treeView.Nodes)
                {
                    // Walks from each root, which in practice is the single book node.
                    CallRecursive(node, dataSet);
                }
            }
        }

        /// <summary>
        /// Depth-first walk that sets the data source on each node and all its descendants. It
        /// casts every Tag to CellInfo, so every node in the tree must carry one.
        /// </summary>
        private void CallRecursive(TreeNode treeNode, DataSet dataSet)
        {
            ((CellInfo)treeNode.Tag).CellValue.DataSource = dataSet;
            foreach (TreeNode node in treeNode.Nodes)
            {
                CallRecursive(node, dataSet);
            }
        }

        #endregion

		//---
		//ノードの移動と挿入及び削除
		//プロパティ変更の処理
		//開始
		//---
#region MoveNode
		//ノードの移動
		public void MoveNode(TreeNode parentNode, int index, TreeNode node)
		{
			// Removing the node first shifts its later siblings down by one. A later target in the
			// same parent is therefore reduced by one. Example: node at index 1, target 3 gives an
			// insert at index 2 after the removal. Target 2 gives 1, the node's own place, so
			// nothing happens and no undo record is written.
			if (node.Parent == parentNode && index > node.Index)
			{
				index--;
                if (index == node.Index)
                {
                    return;
                }
			}

			// RemoveNode and InsertNode each add one UndoRec and raise EditModified, so a move
			// writes two records.
			this.RemoveNode(node.Parent, node.Index, node);
			this.InsertNode(parentNode, index, node);

			// Flags the two newest records, the remove and then the insert, so Undo and Redo treat
			// them as one step.
			undoList[undoList.Count - 2].Move = true;
			undoList[undoList.Count - 1].Move = true;
		}

		//ノードの挿入
		public void InsertNode(TreeNode parentNode, int index, TreeNode node)
		{
			// The record is written before the tree changes, with the exact index used, so Undo
			// can remove the node from the same position.
			UndoRec undoRec = new UndoRec();

			undoRec.Operation = Operation.Insert;
			undoRec.ParentNode = parentNode;
			undoRec.Index = index;
			undoRec.Node = node;
			undoRec.oldCellInfo = null;
			undoRec.newCellInfo = null;
			undoRec.Move = false;

			this.undoList.Add(undoRec);

			// Any new edit makes the redo history invalid, because its recorded indexes refer to
			// the tree as it was before this edit.
			if (this.redoList.Count > 0)
			{
				this.redoList.Clear();
			}

			// The node keeps its own children, so a whole subtree moves or returns with it.
			parentNode.Nodes.Insert(index, node);

			this.OnEditModified();
		}

		//ノードの削除
		public void RemoveNode(TreeNode parentNode, int index, TreeNode node)
		{
			UndoRec undoRec = new UndoRec();

			undoRec.Operation = Operation.Remove;
			undoRec.ParentNode = parentNode;
			undoRec.Index = index;
			undoRec.Node = node;
			undoRec.oldCellInfo = null;
			undoRec.newCellInfo = null;
			undoRec.Move = false;

			this.undoList.Add(undoRec);

			if (this.redoList.Count > 0)
			{
				this.redoList.Clear();
			}

			// The removed node and its subtree stay referenced by the record, and Undo puts back
			// that same instance.
			parentNode.Nodes.RemoveAt(index);

			this.OnEditModified();
		}

		//プロパティ変更
		public void ModifyProperty()
		{
			// Works on the selected node, which must not be null. The property grid and label
			// edits both act on the selection.
			TreeNode selectNode = this.treeView.SelectedNode;

			UndoRec undoRec = new UndoRec();

			undoRec.Operation = Operation.Modify;
			undoRec.ParentNode = selectNode.Parent;
			undoRec.Index = selectNode.Index;
			undoRec.Node = selectNode;
			// Before-snapshot: the clone taken in AfterSelect, or the after-snapshot of the
			// previous ModifyProperty on this selection.
			undoRec.oldCellInfo = oldCellInfo;
			// Cloned so that later edits to the live object in the grid do not change this record.
			undoRec.newCellInfo = (CellInfo)((CellInfo)this.propertyGrid.SelectedObject).Clone();
			undoRec.Move = false;

			this.undoList.Add(undoRec);

			if (this.redoList.Count > 0)
			{
				this.redoList.Clear();
			}
 
			// Chains the snapshots: the next edit of the same node records this state as its
			// before-state.
			oldCellInfo = undoRec.newCellInfo;

			this.OnEditModified();
		}

		public void Undo()
		{
			if (undoList.Count == 0)
			{
				return;
			}

			// A Move-flagged newest record means a MoveNode pair. The newest insert is undone
			// first, then the remove, so two records are replayed. Otherwise one.
			int cnt = (undoList[undoList.Count - 1].Move) ? 2 : 1;
			for (int i = cnt; i > 0; i--)
			{
				UndoRec undoRec = undoList[undoList.Count - 1];

				switch (undoRec.Operation)
				{
					case Operation.Insert:
						// Undoes an insert by removing whatever is at the recorded index. This is
						// correct because later edits have already been undone.
						undoRec.ParentNode.Nodes.RemoveAt(undoRec.Index);
						break;
					case Operation.Remove:
						undoRec.ParentNode.Nodes.Insert(undoRec.Index, undoRec.Node);
						break;
					case Operation.Modify:
						// The target node is found by hit-testing the recorded node's current
						// on-screen location. When no node is found there, the tag is left alone,
						// but the record still moves to the redo list.
						TreeNode node = treeView.GetNodeAt(undoRec.Node.Bounds.Location);
						if (node != null)
						{
							// The stored snapshot object itself becomes the node's Tag and the
							// grid's selected object.
							node.Tag = undoRec.oldCellInfo;
							node.Text = undoRec.oldCellInfo.ID;
							treeView.SelectedNode = node;
							propertyGrid.SelectedObject = undoRec.oldCellInfo;
						}
						break;
				}

				undoList.Remove(undoRec);
				// Moved records keep their newest-last order, so Redo replays them in the reverse
				// of the undo order.
				redoList.Add(undoRec);
			}

			OnEditModified();
		}

		public void Redo()
		{
			if (redoList.Count == 0)
			{
				return;
			}

			// Same pairing rule as Undo. A MoveNode pair on top of the redo list is replayed
			// remove first, then insert.
			int cnt = (redoList[redoList.Count - 1].Move) ? 2 : 1;
			for (int i = cnt; i > 0; i--)
			{
				UndoRec undoRec = redoList[redoList.Count - 1];

				switch (undoRec.Operation)
				{
					case Operation.Insert:
						undoRec.ParentNode.Nodes.Insert(undoRec.Index, undoRec.Node);
						break;
					case Operation.Remove:
						undoRec.ParentNode.Nodes.RemoveAt(undoRec.Index);
						break;
					case Operation.Modify:
						TreeNode node = treeView.GetNodeAt(undoRec.Node.Bounds.Location);
						if (node != null)
						{
							node.Tag = undoRec.newCellInfo;
							node.Text = undoRec.newCellInfo.ID;
							treeView.SelectedNode = node;
							propertyGrid.SelectedObject = undoRec.newCellInfo;
						}
						break;
				}

				redoList.Remove(undoRec);
				undoList.Add(undoRec);
			}

			OnEditModified();
		}

		public void ClearUndo()
		{
			// Needed whenever the tree is replaced, because every record holds references to nodes
			// of the old tree.
			undoList.Clear();
			redoList.Clear();
		}
#endregion

		//---
		//イベント処理
		// 削除/ファイルドロップ
		//処理
		//---
#region EventProcess
		//データの削除
		public void Delete()
		{
			// Only acts while the tree has focus, so the Delete key in other controls is not taken
			// over.
			if (treeView.Focused && treeView.SelectedNode != null)
			{
				TreeNode node = treeView.SelectedNode;
				if (node.Parent != null)
				{
					// Only items and sections, with InfoKind above 1, are removed this way. Sheets
					// and the book stay.
					if (((CellInfo)node.Tag).InfoKind > 1)
					{
						RemoveNode(node.Parent, node.Index, node);
					}
				}
			}
		}

		//ドラッグ&ドロップ
		public void SetData(DropData[] dropDataArray)
		{
			// A null or empty array does nothing.
			if (dropDataArray == null || dropDataArray.Length == 0)
			{
				return;
			}

			for (int i = 0; i < dropDataArray.Length; i++)
			{
				DropData dropData = dropDataArray[i];
				// May return null when the user cancels the repeat-type dialog, and that entry is
				// then skipped.
				CellInfo cellInfo = GetDropDataCellInfo(dropData);
				if (cellInfo == null)
				{
					continue;
				}
                cellInfo.CellType = dropData.cellType;
				TreeNode bookNode = treeView.Nodes[0];
				((CellInfo)bookNode.Tag).ID = Path.GetFileNameWithoutExtension(excelFileName);
				bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);

				// With no target recorded, data goes to the first sheet under the book.
				if (dropTreeNode == null)
				{
					dropTreeNode = bookNode.FirstNode;
				}
				TreeNode node = GetNode(cellInfo, 2);
				// In insert mode each new node goes before the target, whose index grows with
				// every insert. Example: target at 2, the first node is inserted at 2 and the
				// target moves to 3, the second node is inserted at 3. New nodes keep their drop
				// order.
				if (insertMode)
				{
					InsertNode(dropTreeNode.Parent, dropTreeNode.Index, node);

					node.Expand();
					treeView.SelectedNode = node;
				}
				else
				{
					// Dropping onto a sheet renames that sheet after the spreadsheet's sheet name.
					CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
					if (nodeCellInfo.InfoKind == 1)
					{
						nodeCellInfo.ID = excelSheetName;
						nodeCellInfo.SheetName = excelSheetName;
						dropTreeNode.Text = excelSheetName;
					}
					TreeNode dropNode = dropTreeNode;
                    //(-1,-1)
					if (!((CellInfo)dropNode.Tag).CellPosition.RangeCell && ((CellInfo)dropNode.Tag).InfoKind == 2)
					{
						dropNode = dropTreeNode.Parent;
					}
					InsertNode(dropNode, dropTreeNode.Nodes.Count, node);
					dropNode.Expand();
					treeView.SelectedNode = dropNode;
				}
				propertyGrid.Refresh();
			}
		}

		//変数指定のドロップ
		public void SetData(DropData[] dropDataArray, int mode)
		{
			// Same flow as SetData above, but the CellInfo comes from the mode-based builder,
			// which shows no dialog.
			if (dropDataArray == null || dropDataArray.Length == 0)
			{
				return;
			}

			for (int i = 0; i < dropDataArray.Length; i++)
			{
				DropData dropData = dropDataArray[i];
				CellInfo cellInfo = GetDropDataCellInfo(dropData, mode);
				if (cellInfo == null)
				{
					continue;
				}
                cellInfo.CellType = dropData.cellType;
				TreeNode bookNode = treeView.Nodes[0];
				((CellInfo)bookNode.Tag).ID = Path.GetFileNameWithoutExtension(excelFileName);
				bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);

				if (dropTreeNode == null)
				{
					dropTreeNode = bookNode.FirstNode;
				}
				TreeNode node = GetNode(cellInfo, 2);
				if (insertMode)
				{
					InsertNode(dropTreeNode.Parent, dropTreeNode.Index, node);

					node.Expand();
					treeView.SelectedNode = node;
				}
				else
				{
					CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
					if (nodeCellInfo.InfoKind == 1)
					{
						nodeCellInfo.ID = excelSheetName;
						nodeCellInfo.SheetName = excelSheetName;
						dropTreeNode.Text = excelSheetName;
					}
					TreeNode dropNode = dropTreeNode;
					//(-1,-1)
					if (!((CellInfo)dropNode.Tag).CellPosition.RangeCell && ((CellInfo)dropNode.Tag).InfoKind == 2)
					{
						dropNode = dropTreeNode.Parent;
					}
					InsertNode(dropNode, dropTreeNode.Nodes.Count, node);
					dropNode.Expand();
					treeView.SelectedNode = dropNode;
				}
				propertyGrid.Refresh();
			}
		}

        //エクセルの情報設定(個別ファイルのドロップ)
        public void SetExcelInfo()
        {
            //ルート要素のID設定
            TreeNode bookNode = treeView.Nodes[0];
            // Renames the book after the file and records the sheet name on it without adding any
            // node, then renames the target sheet if it is one.
            CellInfo bookCellInfo = ((CellInfo)bookNode.Tag);
            bookCellInfo.ID = Path.GetFileNameWithoutExtension(excelFileName);
            bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);
            //シート名設定
            bookCellInfo.SheetName = excelSheetName;
            //シート追加
            if (dropTreeNode == null)
            {
                dropTreeNode = bookNode.FirstNode;
            }
            CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
            if (nodeCellInfo.InfoKind == 1)
            {
                nodeCellInfo.ID = excelSheetName;
                nodeCellInfo.SheetName = excelSheetName;
                dropTreeNode.Text = excelSheetName;
            }
            // A single-cell item target is replaced by its parent, the same rule as for drops, so
            // the node that gets selected can hold children.
            TreeNode dropNode = dropTreeNode;
            //(-1,-1)
            if (!((CellInfo)dropNode.Tag).CellPosition.RangeCell && ((CellInfo)dropNode.Tag).InfoKind == 2)
            {
                dropNode = dropTreeNode.Parent;
            }
            dropNode.Expand();
            treeView.SelectedNode = dropNode;
            //プロパティに反映
            propertyGrid.Refresh();
        }
#endregion

		//---
		//ツール処理
		//処理
		//---
#region ToolProcess

		//項目を追加
		private void addChildButton_Click(object sender, EventArgs e)
		{
			// No selection means nothing to add to.
			TreeNode selectNode = treeView.SelectedNode;
			if (selectNode == null)
			{
				return;
			}

			// The book, image 0, gets a new sheet only while it has no children and no following
			// sibling.
			if (selectNode.ImageIndex == 0)
			{
				if (selectNode.NextNode != null || selectNode.FirstNode != null)
				{
					return;
				}
			}
			// A single-cell item cannot receive children, but ranges and sections can.
			if (selectNode.ImageIndex == 2)
			{
				if (!((CellInfo)selectNode.Tag).CellPosition.RangeCell)
				{
					return;
				}
			}

			// In a section report, adding under a sheet adds a section, and a sheet holds at most
			// three.
			if (cells.ReportType == ReportType.SectionReport)
			{
				if (selectNode.ImageIndex == 1)
				{
					if (selectNode.Nodes.Count == 3)
					{
						return;
					}
					else
					{
						AddSectionNode(selectNode);
						return;
					}
				}
			}

			CellInfo cellInfo = new CellInfo();
			cellInfo.ID = (selectNode.ImageIndex == 0) ? "新しいシート" : "新しい項目";
			// A child of the book becomes a sheet (InfoKind 1), and any other child an item
			// (InfoKind 2). The image index copies InfoKind, so these get the sheet and item
			// images.
			cellInfo.InfoKind = (selectNode.ImageIndex == 0) ? 1 : 2;
			if (cellInfo.InfoKind == 2)
			{
				cellInfo.CellValue.DataSource = cells.DataSource;
			}
			TreeNode node = new TreeNode();
			node.Text = cellInfo.ID;
			node.ImageIndex = node.SelectedImageIndex = cellInfo.InfoKind;
			node.Tag = cellInfo;
			// Appended as the last child. The parent stays selected so that AfterSelect recomputes
			// the buttons.
			InsertNode(selectNode, selectNode.Nodes.Count, node);
			selectNode.Expand();
			treeView.SelectedNode = selectNode;
		}

		private void AddSectionNode(TreeNode selectNode)
		{
			// Detail (kind 2) is the default section type.
			int sectionType = 2;
			int count = selectNode.Nodes.Count;
			if (count <= 1)
			{
				using (SectionTypeDialog sectionTypeDialog = new SectionTypeDialog())
				{
					// The dialog gets the kind of the one existing section, or 0 when there is
					// none.
					sectionTypeDialog.SetEnable((selectNode.Nodes.Count == 0) ? 0 : ((CellInfo)selectNode.Nodes[0].Tag).InfoKind);
					if (sectionTypeDialog.ShowDialog() == DialogResult.Cancel)
					{
						return;
					}
					sectionType = sectionTypeDialog.SectionType;
				}
			}
			else if (count == 2)
			{
				int n = ((CellInfo)selectNode.Nodes[0].Tag).InfoKind;
				int m = ((CellInfo)selectNode.Nodes[1].Tag).InfoKind;
				// With two sections present, their kinds are two of 2, 3 and 4, which sum to 9.
				// The missing kind is 9 minus their sum. Example: header 3 plus detail 2 gives 4,
				// the footer.
				sectionType = 9 - (n + m);
			}
			else
			{
				// A sheet with three or more sections gets nothing.
				return;
			}

			CellInfo cellInfo = new CellInfo();
			cellInfo.ID = (sectionType == 2) ? "明細" :
				(sectionType == 3) ? "レポートヘッダ" : "レポートフッタ";
			// The row follows the kind, as in Clear(): detail 2 gives row 1, header 3 gives row 0,
			// footer 4 gives row 2. Every new section spans columns 0 to 1.
			cellInfo.CellPosition.StartRowIndex = (sectionType == 2) ? sectionType - 1 : (sectionType == 3) ? 0 : 2;
			cellInfo.CellPosition.StartColumnIndex = 0;
			cellInfo.CellPosition.EndRowIndex = (sectionType == 2) ? sectionType - 1 : (sectionType == 3) ? 0 : 2;
			cellInfo.CellPosition.EndColumnIndex = 1;
			cellInfo.CellPosition.RangeCell = true;
			cellInfo.InfoKind = sectionType;
			// Only a detail section gets the data source.
			if (cellInfo.InfoKind == 2)
			{
				cellInfo.CellValue.DataSource = cells.DataSource;
			}
			TreeNode node = new TreeNode();
			node.Text = cellInfo.ID;
			node.ImageIndex = node.SelectedImageIndex = 2;
			node.Tag = cellInfo;
			// Appended after the existing sections, so on screen the sections keep the order they
			// were added in, whatever their kind.
			InsertNode(selectNode, selectNode.Nodes.Count, node);
			selectNode.Expand();
			treeView.SelectedNode = selectNode;
		}

		//上に移動
		private void moveUpButton_Click(object sender, EventArgs e)
		{
			// Move-up rules differ by level. A sheet swaps with the previous sheet. Below sheet
			// level a page report can also move a node into or out of ranges, while a section
			// report only reorders siblings.
			TreeNode selectNode = treeView.SelectedNode;
			if (selectNode != null)
			{
				if (selectNode.Parent != null)
				{
					if (selectNode.Parent.Parent == null)
					{
						if (selectNode.PrevNode != null)
						{
							TreeNode node = selectNode.PrevNode;
							// The previous sheet's index is lower, so MoveNode uses it unchanged
							// and the sheet lands before it.
							MoveNode(node.Parent, node.Index, selectNode);
						}
					}
					else
					{
						if (cells.ReportType == ReportType.PageReport)     //セクションなし
						{
							if (selectNode.PrevNode != null)
							{
								// Example: items A (a range) and B under a sheet. Moving B up puts
								// B as A's last child. If A were a single cell, B would take A's
								// index instead.
								bool range = ((CellInfo)selectNode.PrevNode.Tag).CellPosition.RangeCell;
								TreeNode node = range ? selectNode.PrevNode : selectNode.PrevNode.Parent;
								MoveNode(node, range ? node.Nodes.Count : selectNode.PrevNode.Index, selectNode);
							}
							else
							{
								// Only possible at depth three or more. A first child leaves its
								// parent and is placed just before that parent in the grandparent.
								if (selectNode.Parent.Parent.Parent != null)
								{
									TreeNode node = selectNode.Parent;
									MoveNode(node.Parent, node.Index, selectNode);
								}
							}
						}
						else                                //セクションあり
						{
							if (selectNode.PrevNode != null)
							{
								TreeNode node = selectNode.Parent;
								MoveNode(node, selectNode.PrevNode.Index, selectNode);
							}
						}
					}
					// Selects the moved node again, since removing it from the tree can change the
					// selection.
					treeView.SelectedNode = selectNode;
				}
			}
		}

		//下に移動
		private void moveDownButton_Click(object sender, EventArgs e)
		{
			TreeNode selectNode = treeView.SelectedNode;
			if (selectNode != null)
			{
				if (selectNode.Parent != null)
				{
					if (selectNode.Parent.Parent == null)
					{
						if (selectNode.NextNode != null)
						{
							TreeNode node = selectNode.NextNode;
							// Index is the next sibling's index plus one, because MoveNode
							// subtracts one for a later index in the same parent. Example: node at
							// 1, next at 2 gives 3, adjusted to 2.
							MoveNode(node.Parent, node.Index + 1, selectNode);
						}
					}
					else
					{
						if (cells.ReportType == ReportType.PageReport)     //セクションなし
						{
							if (selectNode.NextNode != null)
							{
								bool range = ((CellInfo)selectNode.NextNode.Tag).CellPosition.RangeCell;
								TreeNode node = range ? selectNode.NextNode : selectNode.NextNode.Parent;
								// A range as next sibling takes the node as its first child (index
								// 0). Otherwise the node goes past the next sibling.
								MoveNode(node, range ? 0 : selectNode.NextNode.Index + 1, selectNode);
							}
							else
							{
								if (selectNode.Parent.Parent.Parent != null)
								{
									TreeNode node = selectNode.Parent;
									// A last child leaves its parent and is placed right after
									// that parent in the grandparent.
									MoveNode(node.Parent, node.Index + 1, selectNode);
								}
							}
						}
						else                                //セクションあり
						{
							if (selectNode.NextNode != null)
							{
								TreeNode node = selectNode.Parent;
								// Section reports only swap within the same parent, using the same
								// plus-one rule.
								MoveNode(node, selectNode.NextNode.Index + 1, selectNode);
							}
						}
					}
					treeView.SelectedNode = selectNode;
				}
			}
		}

		//項目を削除
		private void removeButton_Click(object sender, EventArgs e)
		{
			// Any node except the root can be removed here. Sheets are protected only because
			// AfterSelect disables the button and the menu item for them.
			if (treeView.SelectedNode != null)
			{
				TreeNode node = treeView.SelectedNode;
				if (node.Parent != null)
				{
					RemoveNode(node.Parent, node.Index, node);
				}
			}
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode selectNode = treeView.SelectedNode;
			propertyGrid.SelectedObject = (selectNode == null) ? null : selectNode.Tag;
			// Cloned baseline for ModifyProperty, so the next grid edit can record what the node
			// looked like before it.
			oldCellInfo = (selectNode == null) ? null : (CellInfo)((CellInfo)selectNode.Tag).Clone();

			int nodeKind = ((CellInfo)selectNode.Tag).InfoKind;
			// Adding is allowed below the root for kinds up to 3: sheets, items and headers.
			// Footers (kind 4) and the book are excluded.
			addChildButton.Enabled = (selectNode != null) && (selectNode.Parent != null)
				&& nodeKind <= 3;
			// Move up is enabled with a previous sibling, or at depth three or more, where a node
			// can step out of its parent. Move down mirrors this with the next sibling.
			moveUpButton.Enabled = (selectNode != null) && (selectNode.Parent != null)
				&& (selectNode.PrevNode != null ||
				(selectNode.Parent.Parent != null && selectNode.Parent.Parent.Parent != null));
			moveDownButton.Enabled = (selectNode != null) && (selectNode.Parent != null)
				&& (selectNode.NextNode != null ||
				(selectNode.Parent.Parent != null && selectNode.Parent.Parent.Parent != null));
			// Sheets (kind 1) and the root can never be removed through the button or the menu.
			removeButton.Enabled = (selectNode != null) && (selectNode.Parent != null) && nodeKind != 1;
			// The context-menu items mirror the toolbar buttons.
			addChildMenuItem.Enabled = addChildButton.Enabled;
			moveUpMenuItem.Enabled = moveUpButton.Enabled;
			moveDownMenuItem.Enabled = moveDownButton.Enabled;
			removeMenuItem.Enabled = removeButton.Enabled;

			OnTreeViewAfterSelect();
		}

		private void treeView_MouseDown(object sender, MouseEventArgs e)
		{
			// A right-click selects the node under the pointer, so the context menu acts on that
			// node.
			if (e.Button == MouseButtons.Right)
			{
				TreeNode node = treeView.GetNodeAt(e.Location);
				if (node != null)
				{
					treeView.SelectedNode = node;
				}
			}
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Each branch matches the grid's display label of the edited property. ID renames the
			// tree node.
			if (e.ChangedItem.Label == "ID")
			{
				treeView.SelectedNode.Text = (string)e.ChangedItem.Value;
			}
			// A whole position edit with any negative coordinate restores the previous position.
			// The single-coordinate branches below do the same for one value.
			if (e.ChangedItem.Label == "セル位置")
			{
				CellInfo cellInfo = (CellInfo)propertyGrid.SelectedObject;
				if (cellInfo.CellPosition.StartColumnIndex < 0 ||
					cellInfo.CellPosition.StartRowIndex < 0 ||
					cellInfo.CellPosition.EndColumnIndex < 0 ||
					cellInfo.CellPosition.EndRowIndex < 0)
				{
					((CellInfo)propertyGrid.SelectedObject).CellPosition = (CellPosition)e.OldValue;
				}
			}
			if (e.ChangedItem.Label == "開始行番号" && (int)e.ChangedItem.Value < 0)
			{
				((CellInfo)propertyGrid.SelectedObject).CellPosition.StartRowIndex = (int)e.OldValue;
			}
			if (e.ChangedItem.Label == "開始列番号" && (int)e.ChangedItem.Value < 0)
			{
				((CellInfo)propertyGrid.SelectedObject).CellPosition.StartColumnIndex = (int)e.OldValue;
			}
			if (e.ChangedItem.Label == "終了行番号" && (int)e.ChangedItem.Value < 0)
			{
				((CellInfo)propertyGrid.SelectedObject).CellPosition.EndRowIndex = (int)e.OldValue;
			}
			if (e.ChangedItem.Label == "終了列番号" && (int)e.ChangedItem.Value < 0)
			{
				((CellInfo)propertyGrid.SelectedObject).CellPosition.EndColumnIndex = (int)e.OldValue;
			}
			// A repeat setting with a length below 1 is restored. A separate edit of the interval
			// alone below 1 also reverts.
			if (e.ChangedItem.Label == "繰返し" && ((CellInfo)propertyGrid.SelectedObject).RepeatInfo.RepeatLength < 1)
			{
				((CellInfo)propertyGrid.SelectedObject).RepeatInfo = (RepeatInfo)e.OldValue;
			}
			if (e.ChangedItem.Label == "繰返し間隔" && (int)e.ChangedItem.Value < 1)
			{
				((CellInfo)propertyGrid.SelectedObject).RepeatInfo.RepeatLength = (int)e.OldValue;
			}
			// Recorded even when a value was reverted, so each grid edit gives one undo step.
			ModifyProperty();
			propertyGrid.Refresh();
		}

		private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// e.Label is null when the edit is cancelled or the text is left unchanged, and the ID
			// is then kept.
			CellInfo cellInfo = (CellInfo)treeView.SelectedNode.Tag;
			if (e.Label != null)
			{
				cellInfo.ID = e.Label;
			}
			// Recorded after the ID changes, so that redo restores the new ID.
			ModifyProperty();
			propertyGrid.Refresh();
		}

		//キーによる操作
		private void treeView_KeyUp(object sender, KeyEventArgs e)
		{
			TreeNode selectNode = treeView.SelectedNode;
			// Delete removes only while the tree is focused. F2 starts renaming the selected node.
			switch (e.KeyCode)
			{
				case Keys.Delete:           //削除
					if (treeView.Focused)
					{
						Delete();
					}
					break;
				case Keys.F2:               //ラベルの編集
					if (selectNode != null)
					{
						selectNode.BeginEdit();
					}
					break;
			}
		}

		//ラベルの編集
		private void treeView_DoubleClick(object sender, EventArgs e)
		{
			TreeNode selectNode = treeView.SelectedNode;
			if (selectNode != null)
			{
				selectNode.BeginEdit();
			}
		}
#endregion

		//---
		//ドラッグ&ドロップ処理
		//処理
		//---
#region DragDrop

		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The node itself is the drag data, so DragEnter and DragOver recognise internal moves
			// by the TreeNode format.
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void treeView_DragEnter(object sender, DragEventArgs e)
		{
			// Clears the target from any earlier drag, so stale targets are not reused.
			treeView.Focus();

			dropTreeNode = null;
			e.Effect = DragDropEffects.None;

			if (e.Data.GetDataPresent(typeof(TreeNode)))
			{       //ノード
				e.Effect = DragDropEffects.Move;
				TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
				dropLabel.Text = node.Text;
			}
			else
			{
				// Only data offering the Link or DataInterchangeFormat format is accepted from
				// outside. Anything else leaves the effect at None.
				if (!e.Data.GetDataPresent("Link") && !e.Data.GetDataPresent("DataInterchangeFormat"))
				{
					return;
				}
				//データ
				OnTemplateEditorDragEnter();
				DropData dropData = ExcelDrop.GetDropData(e);
				e.Effect = DragDropEffects.Copy;
				// Bit 4 of KeyState is the Shift key. With Shift held, the label announces a
				// variable drop with the keyword.
				if ((e.KeyState & 4) == 4)
				{
					dropLabel.ForeColor = System.Drawing.Color.Green;
					dropLabel.Text = string.Format("変数指定({0})", keyword);
				}
				else
				{
					dropLabel.ForeColor = System.Drawing.Color.Blue;
					dropLabel.Text = dropData.cell;
				}
			}
 
			// The label stays hidden until DragOver places it next to the pointer and sets its
			// color again.
			dropLabel.ForeColor = System.Drawing.Color.Blue;
			dropLabel.Visible = false;
			dropLabel.BringToFront();
		}

		private void treeView_DragOver(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(TreeNode)) &&
				!e.Data.GetDataPresent("Link") && !e.Data.GetDataPresent("DataInterchangeFormat"))
			{
				return;
			}

			// Drag coordinates are in screen pixels and are converted to tree client pixels.
			Point pos = treeView.PointToClient(new Point(e.X, e.Y));

			if (pos.Y < scrollMargin)
			{	//上にスクロール
				SendMessage(treeView.Handle, WM_VSCROLL, (IntPtr)SB_LINEUP, IntPtr.Zero);
			}
			else if (pos.Y > treeView.Bounds.Height - scrollMargin)
			{	//下にスクロール
				SendMessage(treeView.Handle, WM_VSCROLL, (IntPtr)SB_LINEDOWN, IntPtr.Zero);
			}
			// Over empty space the target falls back to the last sheet under the book. Without any
			// sheet the event is ignored.
			TreeNode dragNode = treeView.GetNodeAt(pos);
			if (dragNode == null)
			{
				if (treeView.Nodes.Count > 0 && treeView.Nodes[0].Nodes.Count > 0)
				{
					dragNode = treeView.Nodes[0].Nodes[treeView.Nodes[0].Nodes.Count - 1];
				}
				if (dragNode == null)
				{
					return;
				}
			}

			//ドロップ先ノード
			dropTreeNode = dragNode;

			//挿入モードかどうか
			insertMode = false;

			effect = DragDropEffects.None;
			// The root itself is never a drop target, so the effect stays None there.
			if (dragNode.Parent != null)
			{
				//ドロップポインタ有効
				if (e.Data.GetDataPresent(typeof(TreeNode)))
				{       //ノードのドロップ
					TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
					// A sheet being dragged can only go before another sheet, and only when the
					// pointer is in that sheet's top third.
					if (node.Parent != null && node.Parent.Parent == null)
					{	//帳票シートの移動
						if (dragNode.Parent.Parent == null)
						{
							if (pos.Y < dragNode.Bounds.Y + dragNode.Bounds.Height / 3)
							{
								effect = DragDropEffects.Move;
								insertMode = true;
							}
						}
					}
					else
					{
						// IsChildNode returns true when the dragged node is an ancestor of the
						// target. Such a drop would put a node inside its own subtree, so it stays
						// None.
						if (!IsChildNode(dragNode, node))
						{
							effect = DragDropEffects.Move;
						}
						if (effect == DragDropEffects.Move)
						{
							if (dragNode.Parent.Parent != null)
							{
								// Insert mode needs a target below sheet level and the pointer in
								// its top third. Otherwise the drop adds a child.
								if (pos.Y < dragNode.Bounds.Y + dragNode.Bounds.Height / 3)
								{
									insertMode = true;
								}
							}
						}
					}
				}
				else
				{              //データのドロップ
					effect = DragDropEffects.Copy;
					if (dragNode.Parent.Parent != null)
					{
						if (pos.Y < dragNode.Bounds.Y + dragNode.Bounds.Height / 3)
						{
							insertMode = true;
						}
					}
					// File and sheet names are refreshed on every DragOver from the dragged data,
					// so later drop code uses the names of the current drag.
					if (excelFileName != ExcelDrop.GetDropData(e).fileName)
					{
						excelFileName = ExcelDrop.GetDropData(e).fileName;
					}
					if (excelSheetName != ExcelDrop.GetDropData(e).sheetName)
					{
						excelSheetName = ExcelDrop.GetDropData(e).sheetName;
					}
					if ((e.KeyState & 4) == 4)
					{
						dropLabel.ForeColor = System.Drawing.Color.Green;
						dropLabel.Text = string.Format("変数指定({0})", keyword);
					}
					else
					{
						dropLabel.ForeColor = System.Drawing.Color.Blue;
						dropLabel.Text = ExcelDrop.GetDropData(e).cell;
					}
				}
			}
 
			// The label trails the pointer by 20 pixels in each direction.
			dropLabel.Location = new System.Drawing.Point(pos.X + 20, pos.Y + 20);
			dropLabel.Visible = true;
			e.Effect = effect;
            // In insert mode the selection is cleared so only the insertion line marks the target.
            // The same happens when the target has scrolled above the visible area.
            if (insertMode || dropTreeNode.Bounds.Y + dropTreeNode.Bounds.Height < 0)  //!ノードがスクロールで表示されていない
			{
                treeView.SelectedNode = null;                       //-------------インサートバー表示時の不具合
            }
            else
            {
                treeView.SelectedNode = dropTreeNode;               //-------------インサートバー表示時の不具合
            }
			// The insertion line is drawn before the target in insert mode and removed otherwise.
			SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0,
				(insertMode) ? dropTreeNode.Handle : IntPtr.Zero);
		}

		private void treeView_DragDrop(object sender, DragEventArgs e)
		{
			//ドロップ先ノードがnull
			if (dropTreeNode == null)
			{
				// With no target the drop ends here, and the label and insertion line are left as
				// they are.
				return;
			}

			//ドロップオプションなし
			if (effect == DragDropEffects.None)
			{
			}
			else
			{
				if (e.Data.GetDataPresent(typeof(TreeNode)))
				{       //ノードのドロップ
					TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
					// Dropping a node onto itself changes nothing. It falls through to the common
					// cleanup.
					if (node != dropTreeNode)
					{
						if (insertMode)
						{
							// Insert drops in a section report only reorder siblings, while page
							// reports allow any insert.
							if (cells.ReportType == ReportType.PageReport || (cells.ReportType == ReportType.SectionReport && node.Parent == dropTreeNode.Parent))
							{
								MoveNode(dropTreeNode.Parent, dropTreeNode.Index, node);
								node.Expand();
								treeView.SelectedNode = node;
							}
						}
						else
						{
							if (cells.ReportType == ReportType.PageReport)     //セクションなし
							{
								// Both branches append the node as the target's last child. A
								// range target stays selected and a single-cell target hands
								// selection to the moved node.
								if (((CellInfo)dropTreeNode.Tag).CellPosition.RangeCell)
								{
									MoveNode(dropTreeNode, dropTreeNode.Nodes.Count, node);
									dropTreeNode.Expand();
									treeView.SelectedNode = dropTreeNode;
								}
								else
								{
									MoveNode(dropTreeNode, dropTreeNode.Nodes.Count, node);
									node.Expand();
									treeView.SelectedNode = node;
								}
							}
						}
						dropLabel.Visible = false;
						SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
						return;
					}
				}
				else
				{              //データのドロップ
					if (e.Data.GetDataPresent("Link") || e.Data.GetDataPresent("DataInterchangeFormat"))
					{   //データ
						if (dropTreeNode != null)
						{
							OnTemplateEditorDropOver();
							dragEventArgs = e;
							// Data drops are finished in timer_Tick after this handler returns.
							// The work there may show modal dialogs.
							timer.Start();
						}
						return;
					}
				}
			}
 
			// Common cleanup for a None effect or a drop onto the node itself.
			treeView.SelectedNode = dropTreeNode;
			dropLabel.Visible = false;
			SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
		}

		private void treeView_DragLeave(object sender, EventArgs e)
		{
			// Restores the target's selection and removes the drag visuals, if a target was
			// recorded.
			if (dropTreeNode != null)
			{
				treeView.SelectedNode = dropTreeNode;
				dropLabel.Visible = false;
				SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
			}
			OnTemplateEditorDropOver();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			// Stopped at once so each drop is processed a single time.
			timer.Stop();

			if ((dragEventArgs.KeyState & 4) == 4)
			{       //shift
				// Shift-drop: each returned variable becomes a single-cell item.
				VariableData[] variableData = ExcelDrop.GetVariableData(dragEventArgs, keyword, deleteKeyword);
				if (variableData != null && variableData.Length > 0)
				{
					TreeNode bookNode = treeView.Nodes[0];
					((CellInfo)bookNode.Tag).ID = Path.GetFileNameWithoutExtension(excelFileName);
					bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);

					if (!insertMode)
					{
						CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
						if (nodeCellInfo.InfoKind == 1)
						{
							nodeCellInfo.ID = excelSheetName;
							nodeCellInfo.SheetName = excelSheetName;
							dropTreeNode.Text = excelSheetName;
						}
					}
					propertyGrid.Refresh();

					for (int i = 0; i < variableData.Length; i++)
					{
						VariableData v = variableData[i];
						CellInfo cellInfo = new CellInfo();
						cellInfo.ID = v.name;
						// Variable positions are 1-based and are stored 0-based. Example: x 3, y 5
						// gives column 2, row 4.
						cellInfo.CellPosition.StartColumnIndex = cellInfo.CellPosition.EndColumnIndex = v.x - 1;
						cellInfo.CellPosition.StartRowIndex = cellInfo.CellPosition.EndRowIndex = v.y - 1;
						cellInfo.CellValue.DataType = DataType.Value;
						cellInfo.CellType = CellType.Detail;
						cellInfo.InfoKind = 2;
						cellInfo.CellValue.DataSource = cells.DataSource;
						TreeNode node = GetNode(cellInfo, 2);
						if (insertMode)
						{
							InsertNode(dropTreeNode.Parent, dropTreeNode.Index, node);
							node.Expand();
						}
						else
						{
							TreeNode dropNode = dropTreeNode;
							if (!((CellInfo)dropNode.Tag).CellPosition.RangeCell && ((CellInfo)dropNode.Tag).InfoKind == 2)
							{
								dropNode = dropTreeNode.Parent;
							}
							InsertNode(dropNode, dropTreeNode.Nodes.Count, node);
							dropNode.Expand();
							treeView.SelectedNode = dropNode;
						}
					}
				}
				dropLabel.Visible = false;
				SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
			}
			else
			{
				DropData dropData = ExcelDrop.GetDropData(dragEventArgs);

				// A start of -1 means the data gave no cell position, and the drop is ignored.
				if (dropData != null && dropData.sx != -1 && dropData.sy != -1)
				{
					// Skipped only when sx is 0 (whole rows) and ey reaches 1048576, one past the
					// 0-based rowMax used below for newer files, so every row of the sheet is
					// selected.
					if (dropData.sx != 0 || dropData.ey < 1048576)
					{
						if (cells.ReportType == ReportType.PageReport)     //セクションなし
						{
							SetDropData(dropData);
						}
						else            //セクションあり
						{
							SetSectionDropData(dropData);
						}
					}
				}

				treeView.SelectedNode = dropTreeNode;
				dropLabel.Visible = false;
				SendMessage(treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
			}
		}

		private void SetDropData(DropData dropData)
		{
			//ドロップされたら、CellInfoに設定し、ノードに付加する
			//エクセル:セル位置
			CellInfo cellInfo = GetDropDataCellInfo(dropData);
			// Null when the repeat-type dialog was cancelled. The tree is then left unchanged.
			if (cellInfo == null)
			{
				return;
			}

			TreeNode bookNode = treeView.Nodes[0];
			((CellInfo)bookNode.Tag).ID = Path.GetFileNameWithoutExtension(excelFileName);
			bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);

			TreeNode node = GetNode(cellInfo, 2);
			if (insertMode)
			{
				InsertNode(dropTreeNode.Parent, dropTreeNode.Index, node);

				node.Expand();
				treeView.SelectedNode = node;
			}
			else
			{
				CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
				if (nodeCellInfo.InfoKind == 1)
				{
					nodeCellInfo.ID = excelSheetName;
					nodeCellInfo.SheetName = excelSheetName;
					dropTreeNode.Text = excelSheetName;
				}
				TreeNode dropNode = dropTreeNode;
				//(-1,-1)
				if (!((CellInfo)dropNode.Tag).CellPosition.RangeCell && ((CellInfo)dropNode.Tag).InfoKind == 2)
				{
					dropNode = dropTreeNode.Parent;
				}
				InsertNode(dropNode, dropTreeNode.Nodes.Count, node);
				dropNode.Expand();
				treeView.SelectedNode = dropNode;
			}
			propertyGrid.Refresh();
			dropLabel.Visible = false;
			SendMessage(treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
		}

		private void SetSectionDropData(DropData dropData)
		{
			//ドロップされたら、CellInfoに設定し、ノードに付加する
			//エクセル:セル位置
			CellInfo cellInfo = GetSectionDropDataCellInfo(dropData);
			// The target's CellInfo is needed to reject a range dropped onto a single-cell item.
			CellInfo cellInfoTable = (CellInfo)dropTreeNode.Tag;
			if (cellInfo == null)
			{
				//エラー
				return;
			}

			// A detail range may not go under a single-cell item.
			if (cellInfo.InfoKind == 2
				&& cellInfo.CellPosition.RangeCell
				&& cellInfoTable.InfoKind == 2
				&& !cellInfoTable.CellPosition.RangeCell)
			{
				//エラー
				return;
			}
			TreeNode bookNode = treeView.Nodes[0];
			((CellInfo)bookNode.Tag).ID = Path.GetFileNameWithoutExtension(excelFileName);
			bookNode.Text = Path.GetFileNameWithoutExtension(excelFileName);
			// Returns either a new node or dropTreeNode itself, rewritten with the new CellInfo.
			TreeNode node = GetSectionNode(cellInfo, cellInfo.InfoKind);
			if (insertMode)
			{
				// In insert mode only a single cell becomes a new sibling. For a range on a
				// non-sheet target, GetSectionNode has already rewritten the target node.
				if (!cellInfo.CellPosition.RangeCell)
				{
					InsertNode(dropTreeNode.Parent, dropTreeNode.Index, node);
				}
				node.Expand();
				treeView.SelectedNode = node;
			}
			else
			{
				CellInfo nodeCellInfo = (CellInfo)dropTreeNode.Tag;
				// On a sheet, the new section node is appended as its last child.
				if (nodeCellInfo.InfoKind == 1)        //シート
				{
					nodeCellInfo.ID = excelSheetName;
					nodeCellInfo.SheetName = excelSheetName;
					dropTreeNode.Text = excelSheetName;
					InsertNode(dropTreeNode, dropTreeNode.Nodes.Count, node);
				}
                else    //帳票
                {
                    if (cellInfo.CellPosition.RangeCell)     //明細部
                    {
                        // Here node is dropTreeNode itself (see GetSectionNode), so this move reinserts
                        // it at its own index. It is still recorded as a move pair.
                        MoveNode(dropTreeNode.Parent, dropTreeNode.Index, node);    //帳票ヘッダからの置き換え
                    }
                    else
                    {                                                               //変数ノード
                        // A single cell dropped on a section becomes its last child.
                        InsertNode(dropTreeNode, dropTreeNode.Nodes.Count, node);   //明細/フッタへの追加
                    }
                }
				node.Expand();
				treeView.SelectedNode = node;
			}
			propertyGrid.Refresh();
			dropLabel.Visible = false;
			SendMessage(this.treeView.Handle, TVM_SETINSERTMARK, (IntPtr)0, IntPtr.Zero);
		}

		//ノードの取得
		private TreeNode GetNode(CellInfo cellInfo, int level)
		{
			TreeNode node = new TreeNode();
			node.Text = cellInfo.ID;
			// Kinds above 2 (header and footer) use the item image, index 2.
			node.ImageIndex = node.SelectedImageIndex = cellInfo.InfoKind <= 2 ? cellInfo.InfoKind : 2;
			node.Tag = cellInfo;

			// Children follow CellInfoes order, so the tree matches the stored order.
			foreach (CellInfo child in cellInfo.CellInfoes)
			{
				node.Nodes.Add(GetNode(child, child.InfoKind));
			}

			return node;
		}

		//ノードの取得(セクションあり)
		private TreeNode GetSectionNode(CellInfo cellInfo, int level)
		{
			// A new node is made when the target is a sheet or the data is a single cell.
			// Otherwise dropTreeNode is reused: its Tag, text and image are replaced and the new
			// children are added after any it already has.
			TreeNode node = ((CellInfo)dropTreeNode.Tag).InfoKind == 1 || !cellInfo.CellPosition.RangeCell ? new TreeNode() : dropTreeNode;
			node.Text = cellInfo.ID;
			node.ImageIndex = node.SelectedImageIndex = cellInfo.InfoKind <= 2 ? cellInfo.InfoKind : 2;
			node.Tag = cellInfo;

			foreach (CellInfo child in cellInfo.CellInfoes)
			{
				node.Nodes.Add(GetNode(child, child.InfoKind));
			}

			return node;
		}

		//CellInfoの取得
		private CellInfo GetCellInfo(TreeNode node)
		{
			// A node without a CellInfo yields null, and the caller adds that null to its parent's
			// list.
			CellInfo cellInfo = (CellInfo)node.Tag;
			if (cellInfo is null)
			{
				return null;
			}
			// Cleared and refilled from the child nodes in place, so the CellInfo objects
			// referenced from the tree are themselves updated.
			cellInfo.CellInfoes.Clear();

			foreach (TreeNode child in node.Nodes)
			{
				cellInfo.CellInfoes.Add(GetCellInfo(child));
			}
			return cellInfo;
		}

		//ドロップデータからCellInfoを取得
		private CellInfo GetDropDataCellInfo(DropData dropData)
		{
			// ex and ey both -1 mean a single cell. DropData coordinates are 1-based. Example: sx
			// 3, sy 5 gives column 2, row 4.
			if (dropData.ex == -1 && dropData.ey == -1)
			{
				CellInfo cellInfo = new CellInfo();
				cellInfo.ID = dropData.cell;
				cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
				cellInfo.CellPosition.EndColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.EndRowIndex = dropData.sy - 1;
				cellInfo.CellValue.DataType = dropData.dataType;
				cellInfo.RepeatInfo.RepeatType = RepeatType.None;
				cellInfo.InfoKind = 2;
				cellInfo.SheetName = dropData.sheetName;
				cellInfo.CellValue.DataSource = cells.DataSource;
				return cellInfo;
			}

			//行/列
			if ((dropData.sy == 0 && dropData.sx == dropData.ex) ||
				(dropData.sx == 0 && dropData.sy == dropData.ey))
			{
				// Last 0-based column and row for the file type: 255 and 65535 for the older
				// format, 16383 and 1048575 otherwise. Example: a whole column C (sx = ex = 3, sy
				// 0) covers column 2 and rows 0 to rowMax.
				int colMax = (cells.FileType == ExcelFileType.Excel97_03) ? 255 : 16383;    //0はIV or XFDであったが255/16383とした
				int rowMax = (cells.FileType == ExcelFileType.Excel97_03) ? 65535 : 1048575;
				return new CellInfo()
				{
					ID = dropData.cell,
					CellPosition = {
						StartColumnIndex = dropData.sx == 0 ? 0 : dropData.sx - 1,
						StartRowIndex = dropData.sy == 0 ? 0 : dropData.sy - 1,
						EndColumnIndex = dropData.sx == 0 ? colMax : dropData.ex - 1,
						EndRowIndex = dropData.sy == 0 ? rowMax : dropData.ey - 1
					},
					CellValue = { DataType = dropData.dataType, DataSource = cells.DataSource },
					RepeatInfo = { RepeatType = RepeatType.None },
					InfoKind = 2,
					SheetName = dropData.sheetName
				};
			}

			// A single column or single row range becomes a range item with one child per cell
			// that CheckMergeCell keeps. Example: B2:B4 (sx = ex = 2, sy 2, ey 4) gives children
			// at column 1, rows 1 to 3.
			if ((dropData.sx == dropData.ex)       //たて範囲
				||
				(dropData.sy == dropData.ey))       //よこ範囲
			{
				CellInfo cellInfo = new CellInfo();
				cellInfo.ID = dropData.cell;
				cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
				cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
				cellInfo.CellPosition.EndRowIndex = dropData.ey - 1;
				cellInfo.CellPosition.RangeCell = true;

				cellInfo.CellValue.DataType = dropData.dataType;
				cellInfo.RepeatInfo.RepeatType = RepeatType.None;
				cellInfo.InfoKind = 2;
				cellInfo.SheetName = dropData.sheetName;
				cellInfo.CellValue.DataSource = cells.DataSource;

				for (int row = dropData.sy; row <= dropData.ey; row++)
				{
					for (int col = dropData.sx; col <= dropData.ex; col++)
					{
						if (CheckMergeCell(dropData, col, row))
						{
							CellInfo child = new CellInfo();
							child.CellPosition.StartColumnIndex = col - 1;
							child.CellPosition.StartRowIndex = row - 1;
							child.CellPosition.EndColumnIndex = col - 1;
							child.CellPosition.EndRowIndex = row - 1;
							child.ID = child.CellPosition.ToString();

							child.CellValue.DataType = dropData.dataType;
							child.RepeatInfo.RepeatType = RepeatType.None;
							child.InfoKind = 2;
							child.SheetName = dropData.sheetName;
							child.CellValue.DataSource = cells.DataSource;

							cellInfo.CellInfoes.Add(child);
						}
					}
				}
				return cellInfo;
			}
			else
			{
				using (RepeatTypeDialog repeatTypeDialog = new RepeatTypeDialog())
				{
					// Vertical repeat needs real columns and more than one row. Horizontal needs
					// real rows and more than one column. Each-cell needs both.
					repeatTypeDialog.VerticalRadioButtonEnabled = dropData.sx != 0 && !(dropData.sy == dropData.ey);
					repeatTypeDialog.HorizontalRadioButtonEnabled = dropData.sy != 0 && !(dropData.sx == dropData.ex);
					repeatTypeDialog.EachRadioButtonEnabled = dropData.sx != 0 && dropData.sy != 0;
					if (repeatTypeDialog.ShowDialog() != DialogResult.OK)
					{
						// Cancel returns null, and every caller skips a null result.
						return null;
					}

					CellInfo cellInfo = new CellInfo();
					switch (repeatTypeDialog.RepeatKind)
					{
						case 0:     //縦に繰返す
							cellInfo.ID = dropData.cell;
							cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
							cellInfo.CellPosition.StartRowIndex = dropData.sy == 0 ? 0 : dropData.sy - 1;
							cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
							cellInfo.CellPosition.EndRowIndex = dropData.ey == 0 ? 0 : dropData.ey - 1;
							cellInfo.CellPosition.RangeCell = true;
							cellInfo.RepeatInfo.RepeatType = RepeatType.Row;
							// Repeats by rows, with a length equal to the selected row count.
							// Example: rows 2 to 4 give 3. With whole columns (sy 0) the length is
							// 0.
							cellInfo.RepeatInfo.RepeatLength = dropData.sy == 0 ? 0 : dropData.ey - dropData.sy + 1;
							cellInfo.InfoKind = 2;
							cellInfo.SheetName = dropData.sheetName;
							cellInfo.CellValue.DataSource = cells.DataSource;
							if (dropData.sx == dropData.ex)
							{
								cellInfo.CellValue.DataType = dropData.dataType;
							}
							else
							{
								cellInfo.CellValue.DataType = DataType.Object;
								// Children come only from the first row, one per column, and
								// merges are not checked here.
								for (int col = dropData.sx; col <= dropData.ex; col++)
								{
									CellInfo child = new CellInfo();
									child.CellPosition.StartColumnIndex = col - 1;
									child.CellPosition.StartRowIndex =
										dropData.sy == 0 ? 0 : dropData.sy - 1;
									child.CellPosition.EndColumnIndex = col - 1;
									child.CellPosition.EndRowIndex =
										dropData.sy == 0 ? 0 : dropData.sy - 1;
									child.ID = child.CellPosition.ToString();
									child.CellValue.DataType = dropData.dataType;
									child.RepeatInfo.RepeatType = RepeatType.None;
									child.InfoKind = 2;
									child.SheetName = dropData.sheetName;
									child.CellValue.DataSource = cells.DataSource;
									cellInfo.CellInfoes.Add(child);
								}
							}
							break;
						case 1:     //横に繰返す
							cellInfo.ID = dropData.cell;
							cellInfo.CellPosition.StartColumnIndex = dropData.sx == 0 ? 0 : dropData.sx - 1;
							cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
							cellInfo.CellPosition.EndColumnIndex = dropData.ex == 0 ? 0 : dropData.ex - 1;
							cellInfo.CellPosition.EndRowIndex = dropData.ey - 1;
							cellInfo.CellPosition.RangeCell = true;
							cellInfo.RepeatInfo.RepeatType = RepeatType.Column;
							// Repeats by columns, with a length equal to the selected column
							// count. Example: columns 2 to 4 give 3.
							cellInfo.RepeatInfo.RepeatLength = dropData.sx == 0 ? 0 : dropData.ex - dropData.sx + 1;
							cellInfo.InfoKind = 2;
							cellInfo.SheetName = dropData.sheetName;
							cellInfo.CellValue.DataSource = cells.DataSource;
							if (dropData.sy == dropData.ey)
							{
								cellInfo.CellValue.DataType = dropData.dataType;
							}
							else
							{
								cellInfo.CellValue.DataType = DataType.Object;
								// Children come only from the first column, one per row.
								for (int row = dropData.sy; row <= dropData.ey; row++)
								{
									CellInfo child = new CellInfo();
									child.CellPosition.StartColumnIndex =
										dropData.sx == 0 ? 0 : dropData.sx - 1;
									child.CellPosition.StartRowIndex = row - 1;
									child.CellPosition.EndColumnIndex =
										dropData.sx == 0 ? 0 : dropData.sx - 1;
									child.CellPosition.EndRowIndex = row - 1;
									child.ID = child.CellPosition.ToString();
									child.CellValue.DataType = dropData.dataType;
									child.RepeatInfo.RepeatType = RepeatType.None;
									child.InfoKind = 2;
									child.SheetName = dropData.sheetName;
									child.CellValue.DataSource = cells.DataSource;
									cellInfo.CellInfoes.Add(child);
								}
							}
							break;
						case 2:     //両方に繰り返す
							cellInfo.ID = dropData.cell;
							cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
							cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
							cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
							cellInfo.CellPosition.EndRowIndex = dropData.ey - 1;
							cellInfo.CellValue.DataType = DataType.Object;
							cellInfo.CellPosition.RangeCell = true;
							cellInfo.RepeatInfo.RepeatType = RepeatType.None;
							cellInfo.InfoKind = 2;
							cellInfo.SheetName = dropData.sheetName;
							cellInfo.CellValue.DataSource = cells.DataSource;
							// No repeat type. Every cell of the grid that CheckMergeCell keeps
							// becomes a child.
							for (int row = dropData.sy; row <= dropData.ey; row++)
							{
								for (int col = dropData.sx; col <= dropData.ex; col++)
								{
									if (CheckMergeCell(dropData, col, row))
									{
										CellInfo child = new CellInfo();
										child.CellPosition.StartColumnIndex = col - 1;
										child.CellPosition.StartRowIndex = row - 1;
										child.CellPosition.EndColumnIndex = col - 1;
										child.CellPosition.EndRowIndex = row - 1;
										child.ID = child.CellPosition.ToString();
										child.CellValue.DataType = dropData.dataType;
										child.RepeatInfo.RepeatType = RepeatType.None;
										child.InfoKind = 2;
										child.SheetName = dropData.sheetName;
										child.CellValue.DataSource = cells.DataSource;
										cellInfo.CellInfoes.Add(child);
									}
								}
							}
							break;
						// Only the top-left cell is kept, as a plain single-cell item.
						case 3:     //変数指定
							cellInfo.ID = dropData.cell;
							cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
							cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
							cellInfo.CellPosition.EndColumnIndex = dropData.sx - 1;
							cellInfo.CellPosition.EndRowIndex = dropData.sy - 1;
							cellInfo.CellValue.DataType = dropData.dataType;
							cellInfo.RepeatInfo.RepeatType = RepeatType.None;
							cellInfo.InfoKind = 2;
							cellInfo.SheetName = dropData.sheetName;
							cellInfo.CellValue.DataSource = cells.DataSource;
							break;
					}
					return cellInfo;
				}
			}
		}

		private CellInfo GetDropDataCellInfo(DropData dropData, int mode)
		{
			// Builds the same shapes as the dialog choices, picked by mode without asking. Unlike
			// the dialog path, modes 0 and 1 add a child for every unmerged cell of the grid, not
			// one row or one column. Any other mode returns an empty CellInfo.
			CellInfo cellInfo = new CellInfo();
			switch (mode)
			{
				case 0:     //縦に繰返す
					cellInfo.ID = dropData.cell;
					cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
					cellInfo.CellPosition.StartRowIndex = dropData.sy == 0 ? 0 : dropData.sy - 1;
					cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
					cellInfo.CellPosition.EndRowIndex = dropData.ey == 0 ? 0 : dropData.ey - 1;
					cellInfo.CellPosition.RangeCell = true;
					cellInfo.RepeatInfo.RepeatType = RepeatType.Row;
					cellInfo.RepeatInfo.RepeatLength = dropData.sy == 0 ? 0 : dropData.ey - dropData.sy + 1;
					cellInfo.InfoKind = 2;
					cellInfo.SheetName = dropData.sheetName;
					cellInfo.CellValue.DataSource = cells.DataSource;
					cellInfo.CellValue.DataType = DataType.Object;
					for (int row = dropData.sy; row <= dropData.ey; row++)
					{
						for (int col = dropData.sx; col <= dropData.ex; col++)
						{
							if (CheckMergeCell(dropData, col, row))
							{
								CellInfo child = new CellInfo();
								child.CellPosition.StartColumnIndex = col - 1;
								child.CellPosition.StartRowIndex = row - 1;
								child.CellPosition.EndColumnIndex = col - 1;
								child.CellPosition.EndRowIndex = row - 1;
								child.ID = child.CellPosition.ToString();
								child.CellValue.DataType = dropData.dataType;
								child.RepeatInfo.RepeatType = RepeatType.None;
								child.InfoKind = 2;
								child.SheetName = dropData.sheetName;
								child.CellValue.DataSource = cells.DataSource;
								cellInfo.CellInfoes.Add(child);
							}
						}
					}
					break;
				case 1:     //横に繰返す
					cellInfo.ID = dropData.cell;
					cellInfo.CellPosition.StartColumnIndex = dropData.sx == 0 ? 0 : dropData.sx - 1;
					cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
					cellInfo.CellPosition.EndColumnIndex = dropData.ex == 0 ? 0 : dropData.ex - 1;
					cellInfo.CellPosition.EndRowIndex = dropData.ey - 1;
					cellInfo.CellPosition.RangeCell = true;
					cellInfo.RepeatInfo.RepeatType = RepeatType.Column;
					cellInfo.RepeatInfo.RepeatLength = dropData.sx == 0 ? 0 : dropData.ex - dropData.sx + 1;
					cellInfo.InfoKind = 2;
					cellInfo.SheetName = dropData.sheetName;
					cellInfo.CellValue.DataSource = cells.DataSource;
					cellInfo.CellValue.DataType = DataType.Object;
					for (int row = dropData.sy; row <= dropData.ey; row++)
					{
						for (int col = dropData.sx; col <= dropData.ex; col++)
						{
							if (CheckMergeCell(dropData, col, row))
							{
								CellInfo child = new CellInfo();
								child.CellPosition.StartColumnIndex = col - 1;
								child.CellPosition.StartRowIndex = row - 1;
								child.CellPosition.EndColumnIndex = col - 1;
								child.CellPosition.EndRowIndex = row - 1;
								child.ID = child.CellPosition.ToString();
								child.CellValue.DataType = dropData.dataType;
								child.RepeatInfo.RepeatType = RepeatType.None;
								child.InfoKind = 2;
								child.SheetName = dropData.sheetName;
								child.CellValue.DataSource = cells.DataSource;
								cellInfo.CellInfoes.Add(child);
							}
						}
					}
					break;
				case 2:     //両方に繰り返す
					cellInfo.ID = dropData.cell;
					cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
					cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
					cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
					cellInfo.CellPosition.EndRowIndex = dropData.ey - 1;
					cellInfo.CellValue.DataType = DataType.Object;
					cellInfo.CellPosition.RangeCell = true;
					cellInfo.RepeatInfo.RepeatType = RepeatType.None;
					cellInfo.InfoKind = 2;
					cellInfo.SheetName = dropData.sheetName;
					cellInfo.CellValue.DataSource = cells.DataSource;
					for (int row = dropData.sy; row <= dropData.ey; row++)
					{
						for (int col = dropData.sx; col <= dropData.ex; col++)
						{
							if (CheckMergeCell(dropData, col, row))
							{
								CellInfo child = new CellInfo();
								child.CellPosition.StartColumnIndex = col - 1;
								child.CellPosition.StartRowIndex = row - 1;
								child.CellPosition.EndColumnIndex = col - 1;
								child.CellPosition.EndRowIndex = row - 1;
								child.ID = child.CellPosition.ToString();
								child.CellValue.DataType = dropData.dataType;
								child.RepeatInfo.RepeatType = RepeatType.None;
								child.InfoKind = 2;
								child.SheetName = dropData.sheetName;
								child.CellValue.DataSource = cells.DataSource;
								cellInfo.CellInfoes.Add(child);
							}
						}
					}
					break;
				case 3:     //変数指定
					cellInfo.ID = dropData.cell;
					cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
					cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
					cellInfo.CellPosition.EndColumnIndex = dropData.sx - 1;
					cellInfo.CellPosition.EndRowIndex = dropData.sy - 1;
					cellInfo.CellValue.DataType = dropData.dataType;
					cellInfo.RepeatInfo.RepeatType = RepeatType.None;
					cellInfo.InfoKind = 2;
					cellInfo.SheetName = dropData.sheetName;
					cellInfo.CellValue.DataSource = cells.DataSource;
					break;
			}
			return cellInfo;
		}

		//ドロップデータからCellInfoを取得(セクションあり)
		private CellInfo GetSectionDropDataCellInfo(DropData dropData)
		{
			// The target's kind decides what the drop may become.
			int infoKind = ((CellInfo)dropTreeNode.Tag).InfoKind;
			if (dropData.ex == -1 && dropData.ey == -1)
			{
				// A single cell may only go under an item or a section, never directly under the
				// book or a sheet.
				if (infoKind < 2)
				{
					return null;
				}
				CellInfo cellInfo = new CellInfo();
				cellInfo.ID = dropData.cell;
				cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.StartRowIndex = dropData.sy - 1;
				cellInfo.CellPosition.EndColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.EndRowIndex = dropData.sy - 1;
				cellInfo.CellValue.DataType = dropData.dataType;
				cellInfo.RepeatInfo.RepeatType = RepeatType.None;
				cellInfo.InfoKind = 2;
				cellInfo.SheetName = dropData.sheetName;
				cellInfo.CellValue.DataSource = cells.DataSource;
				return cellInfo;
			}

			//行/列
			if ((dropData.sy == 0 && dropData.sx == dropData.ex) ||
				(dropData.sx == 0 && dropData.sy == dropData.ey))
			{
				//エラー
				return null;
			}
			else
			{
				// The target's own kind is the section type, except on a sheet, where it is chosen
				// the same way as in AddSectionNode: a dialog for zero or one section, 9 minus the
				// sum for two.
				int sectionType = infoKind;
				if (infoKind == 1)
				{
					int count = dropTreeNode.Nodes.Count;
					if (count <= 1)
					{
						using (SectionTypeDialog sectionTypeDialog = new SectionTypeDialog())
						{
							sectionTypeDialog.SetEnable((dropTreeNode.Nodes.Count == 0) ? 0 : ((CellInfo)dropTreeNode.Nodes[0].Tag).InfoKind);
							if (sectionTypeDialog.ShowDialog() == DialogResult.Cancel)
							{
								return null;
							}
							sectionType = sectionTypeDialog.SectionType;
						}
					}
					else if (count == 2)
					{
						int n = ((CellInfo)dropTreeNode.Nodes[0].Tag).InfoKind;
						int m = ((CellInfo)dropTreeNode.Nodes[1].Tag).InfoKind;
						sectionType = 9 - (n + m);
					}
					else
					{
						//エラー
						return null;
					}
				}
				CellInfo cellInfo = new CellInfo();
				string cellID = dropData.cell;
				// Header and footer get fixed names. A detail keeps the cell address as its ID.
				switch (sectionType)
				{
					case 3:
						cellID = "レポートヘッダ";
						break;
					case 4:
						cellID = "レポートフッタ";
						break;
				}
				cellInfo.ID = cellID;
				cellInfo.CellPosition.StartColumnIndex = dropData.sx - 1;
				cellInfo.CellPosition.StartRowIndex = dropData.sy == 0 ? 0 : dropData.sy - 1;
				cellInfo.CellPosition.EndColumnIndex = dropData.ex - 1;
				cellInfo.CellPosition.EndRowIndex = dropData.ey == 0 ? 0 : dropData.ey - 1;
				cellInfo.CellPosition.RangeCell = true;
				// Only a detail repeats, by rows, for the selected row count.
				if (sectionType == 2)
				{
					cellInfo.RepeatInfo.RepeatType = RepeatType.Row;
					cellInfo.RepeatInfo.RepeatLength = dropData.sy == 0 ? 0 : dropData.ey - dropData.sy + 1;
				}
				cellInfo.InfoKind = sectionType;
				cellInfo.SheetName = dropData.sheetName;
				cellInfo.CellValue.DataSource = cells.DataSource;
				if (sectionType == 2)
				{
					cellInfo.CellValue.DataType = DataType.Object;
					// Detail children come from the first row, one per column. Example: A3:C4
					// gives length 2 and children at columns 0 to 2 on row 2.
					for (int col = dropData.sx; col <= dropData.ex; col++)
					{
						CellInfo child = new CellInfo();
						child.CellPosition.StartColumnIndex = col - 1;
						child.CellPosition.StartRowIndex =
							dropData.sy == 0 ? 0 : dropData.sy - 1;
						child.CellPosition.EndColumnIndex = col - 1;
						child.CellPosition.EndRowIndex =
							dropData.sy == 0 ? 0 : dropData.sy - 1;
						child.ID = child.CellPosition.ToString();
						child.CellValue.DataType = dropData.dataType;
						child.RepeatInfo.RepeatType = RepeatType.None;
						child.InfoKind = 2;
						child.SheetName = dropData.sheetName;
						child.CellValue.DataSource = cells.DataSource;
						cellInfo.CellInfoes.Add(child);
					}
				}
				return cellInfo;
			}
		}

		//ノードがドラッグノードの子にならないか？
		private static bool IsChildNode(TreeNode node1, TreeNode node2)
		{
			// Walks up node1's ancestors and returns true if node2 is among them. Example: for a
			// target two levels under the dragged node, the second step matches. The root ends the
			// walk with false.
			if (node1.Parent == node2)
			{
				return true;
			}
			else
			{
				if (node1.Parent == null)
				{
					return false;
				}
				else
				{
					return IsChildNode(node1.Parent, node2);
				}
			}
		}
		
		//イベント処理
		private void OnEditModified()
		{
			if (EditModified != null)
			{
				EditModified(this, new EventArgs());
			}
		}

		private bool CheckMergeCell(DropData dropData, int col, int row)
		{
			// Keeps a cell that is the top-left of a merge area or lies in no merge area. It drops
			// cells covered by a merge area but not at its start. The first matching area decides.
			// Example: an area at column 2, row 3 spanning 2 by 1 keeps (2,3) and drops (3,3).
			foreach (MergeCell mergeCell in dropData.mergeCell)
			{
				if ((mergeCell.posX == col) && (mergeCell.posY == row))
				{
					return true;
				}
				if (((col >= mergeCell.posX) && (col < (mergeCell.posX + mergeCell.countX)))
					&& ((row >= mergeCell.posY) && (row < (mergeCell.posY + mergeCell.countY))) )
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Designer container. Dispose frees it together with the components it holds.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton addChildButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton moveUpButton;
		private System.Windows.Forms.ToolStripButton moveDownButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton removeButton;
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// Interval is left at its default, so timer_Tick runs shortly after a data drop starts it.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripMenuItem addChildMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem removeMenuItem;

		/// <summary>
		/// Standard designer disposal. The container's components go first, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Docks the tree and toolbar in the top panel and the property grid in the bottom one.
		/// Context-menu items share the Click handlers of the toolbar buttons. The image list's
		/// keys put book, sheet and tag at indexes 0, 1 and 2, matching the ImageIndex values set
		/// on nodes. The initial Book node has no Tag until Clear or SetCellInfos replaces the
		/// tree.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Book");
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CellInfoEditor));
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.treeView = new System.Windows.Forms.TreeView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
			this.addChildMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList = new System.Windows.Forms.ImageList();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.addChildButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.moveUpButton = new System.Windows.Forms.ToolStripButton();
			this.moveDownButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.removeButton = new System.Windows.Forms.ToolStripButton();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.timer = new System.Windows.Forms.Timer();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer.Panel1.Controls.Add(this.treeView);
			this.splitContainer.Panel1.Controls.Add(this.toolStrip);
			this.splitContainer.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainer.Size = new System.Drawing.Size(640, 480);
			this.splitContainer.SplitterDistance = 213;
			this.splitContainer.TabIndex = 0;
			// 
			// treeView
			// 
			this.treeView.AllowDrop = true;
			this.treeView.ContextMenuStrip = this.contextMenuStrip;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imageList;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(0, 25);
			this.treeView.Name = "treeView";
			treeNode1.Name = "bookNode";
			treeNode1.Text = "Book";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			treeNode1});
			this.treeView.SelectedImageIndex = 0;
			this.treeView.Size = new System.Drawing.Size(640, 188);
			this.treeView.TabIndex = 1;
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.DragLeave += new System.EventHandler(this.treeView_DragLeave);
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
			this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addChildMenuItem,
			this.toolStripSeparator3,
			this.moveUpMenuItem,
			this.moveDownMenuItem,
			this.toolStripSeparator4,
			this.removeMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(132, 104);
			// 
			// addChildMenuItem
			// 
			this.addChildMenuItem.Image = global::JalvoRia.VBReport.Design.Properties.Resources.addchild;
			this.addChildMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.addChildMenuItem.Name = "addChildMenuItem";
			this.addChildMenuItem.Size = new System.Drawing.Size(131, 22);
			this.addChildMenuItem.Text = "セルを追加";
			this.addChildMenuItem.Click += new System.EventHandler(this.addChildButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(128, 6);
			// 
			// moveUpMenuItem
			// 
			this.moveUpMenuItem.Image = global::JalvoRia.VBReport.Design.Properties.Resources.moveup;
			this.moveUpMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.moveUpMenuItem.Name = "moveUpMenuItem";
			this.moveUpMenuItem.Size = new System.Drawing.Size(131, 22);
			this.moveUpMenuItem.Text = "上に移動";
			this.moveUpMenuItem.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// moveDownMenuItem
			// 
			this.moveDownMenuItem.Image = global::JalvoRia.VBReport.Design.Properties.Resources.movedown;
			this.moveDownMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.moveDownMenuItem.Name = "moveDownMenuItem";
			this.moveDownMenuItem.Size = new System.Drawing.Size(131, 22);
			this.moveDownMenuItem.Text = "下に移動";
			this.moveDownMenuItem.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(128, 6);
			// 
			// removeMenuItem
			// 
			this.removeMenuItem.Image = global::JalvoRia.VBReport.Design.Properties.Resources.remove;
			this.removeMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.removeMenuItem.Name = "removeMenuItem";
			this.removeMenuItem.Size = new System.Drawing.Size(131, 22);
			this.removeMenuItem.Text = "項目を削除";
			this.removeMenuItem.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "book.png");
			this.imageList.Images.SetKeyName(1, "sheet.png");
			this.imageList.Images.SetKeyName(2, "tag.png");
			this.imageList.Images.SetKeyName(3, "data.png");
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addChildButton,
			this.toolStripSeparator1,
			this.moveUpButton,
			this.moveDownButton,
			this.toolStripSeparator2,
			this.removeButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(640, 25);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "toolStrip1";
			// 
			// addChildButton
			// 
			this.addChildButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addChildButton.Image = global::JalvoRia.VBReport.Design.Properties.Resources.addchild;
			this.addChildButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addChildButton.Name = "addChildButton";
			this.addChildButton.Size = new System.Drawing.Size(23, 22);
			this.addChildButton.Text = "toolStripButton1";
			this.addChildButton.ToolTipText = "セルを追加";
			this.addChildButton.Click += new System.EventHandler(this.addChildButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// moveUpButton
			// 
			this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.moveUpButton.Image = global::JalvoRia.VBReport.Design.Properties.Resources.moveup;
			this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(23, 22);
			this.moveUpButton.Text = "toolStripButton2";
			this.moveUpButton.ToolTipText = "上に移動";
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// moveDownButton
			// 
			this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.moveDownButton.Image = global::JalvoRia.VBReport.Design.Properties.Resources.movedown;
			this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(23, 22);
			this.moveDownButton.Text = "toolStripButton3";
			this.moveDownButton.ToolTipText = "下に移動";
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// removeButton
			// 
			this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.removeButton.Image = global::JalvoRia.VBReport.Design.Properties.Resources.remove;
			this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(23, 22);
			this.removeButton.Text = "toolStripButton4";
			this.removeButton.ToolTipText = "項目を削除";
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(640, 263);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			// 
			// CellInfoEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "CellInfoEditor";
			this.Size = new System.Drawing.Size(640, 480);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.contextMenuStrip.ResumeLayout(false);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Delegate
		/// <summary>
		/// All these delegates have the same (sender, EventArgs) signature, and the control always
		/// raises them with empty EventArgs.
		/// </summary>
		public delegate void EditModifiedEventHandler(object sender, EventArgs e);
		public delegate void TemplateEditorDragEnterEventHandler(object sender, EventArgs e);
		public delegate void TemplateEditorDropOverEventHandler(object sender, EventArgs e);
		public delegate void FileNewEventHandler(object sender, EventArgs e);
		public delegate void FileOpenEventHandler(object sender, EventArgs e);
		public delegate void FileSaveEventHandler(object sender, EventArgs e);
		public delegate void TreeViewAfterSelectEventHandler(object sender, EventArgs e);
		#endregion
    }
}
