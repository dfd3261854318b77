using System.Collections.Generic;
using System.Drawing;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// フォーム
	/// </summary>
	public partial class DesignerForm
	{
		/// <summary>
		/// 必要となるデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
		/// <returns>なし</returns>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerForm));
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.openExcelFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.undoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.redoMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.delMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.addCellMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.upMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.downMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.excelMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.sourceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.newFileButton = new System.Windows.Forms.ToolStripButton();
            this.openFileButton = new System.Windows.Forms.ToolStripButton();
            this.saveFileButton = new System.Windows.Forms.ToolStripButton();
            this.openExcelFileButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.undoButton = new System.Windows.Forms.ToolStripButton();
            this.redoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.excelButton = new System.Windows.Forms.ToolStripButton();
            this.reloadButton = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.cellInfoEditor = new JalvoRia.VBReport.Design.CellInfoEditor();
            this.excelGridView = new ExcelGridView.ExcelGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripAddMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddRepeatVMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddRepeatHMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// FileMenu
			// 
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileMenu,
            this.openFileMenu,
            this.toolStripSeparator3,
            this.openExcelFileMenu,
            this.toolStripSeparator1,
            this.saveFileMenu,
            this.saveAsFileMenu,
            this.toolStripSeparator2,
            this.exitMenu});
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Size = new System.Drawing.Size(67, 20);
			this.FileMenu.Text = "ファイル(&F)";
			// 
			// newFileMenu
			// 
			this.newFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("newFileMenu.Image")));
			this.newFileMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newFileMenu.Name = "newFileMenu";
			this.newFileMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.newFileMenu.Size = new System.Drawing.Size(222, 22);
			this.newFileMenu.Text = "新規作成(&N)";
			this.newFileMenu.Click += new System.EventHandler(this.newFileMenu_Click);
			// 
			// openFileMenu
			// 
			this.openFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("openFileMenu.Image")));
			this.openFileMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openFileMenu.Name = "openFileMenu";
			this.openFileMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.openFileMenu.Size = new System.Drawing.Size(222, 22);
			this.openFileMenu.Text = "開く(&O)";
			this.openFileMenu.Click += new System.EventHandler(this.openFileMenu_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(219, 6);
			// 
			// openExcelFileMenu
			// 
			this.openExcelFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("openExcelFileMenu.Image")));
			this.openExcelFileMenu.Name = "openExcelFileMenu";
			this.openExcelFileMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
			this.openExcelFileMenu.Size = new System.Drawing.Size(222, 22);
			this.openExcelFileMenu.Text = "Excel ファイルを開く(&O)";
			this.openExcelFileMenu.ToolTipText = "Excel ファイルを開く";
			this.openExcelFileMenu.Click += new System.EventHandler(this.openExcelFileMenu_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(219, 6);
			// 
			// saveFileMenu
			// 
			this.saveFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("saveFileMenu.Image")));
			this.saveFileMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveFileMenu.Name = "saveFileMenu";
			this.saveFileMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveFileMenu.Size = new System.Drawing.Size(222, 22);
			this.saveFileMenu.Text = "上書き保存(&S)";
			this.saveFileMenu.Click += new System.EventHandler(this.saveFileMenu_Click);
			// 
			// saveAsFileMenu
			// 
			this.saveAsFileMenu.Name = "saveAsFileMenu";
			this.saveAsFileMenu.Size = new System.Drawing.Size(222, 22);
			this.saveAsFileMenu.Text = "名前を付けて保存(&A)";
			this.saveAsFileMenu.Click += new System.EventHandler(this.saveAsFileMenu_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(219, 6);
			// 
			// exitMenu
			// 
			this.exitMenu.Name = "exitMenu";
			this.exitMenu.Size = new System.Drawing.Size(222, 22);
			this.exitMenu.Text = "終了(&X)";
			this.exitMenu.Click += new System.EventHandler(this.exitMenu_Click);
			// 
			// editMenu
			// 
			this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenu,
            this.redoMenu,
            this.delMenu,
            this.toolStripSeparator7,
            this.addCellMenu,
            this.upMenu,
            this.downMenu});
			this.editMenu.Name = "editMenu";
			this.editMenu.Size = new System.Drawing.Size(57, 20);
			this.editMenu.Text = "編集(&E)";
			// 
			// undoMenu
			// 
			this.undoMenu.Name = "undoMenu";
			this.undoMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
			this.undoMenu.Size = new System.Drawing.Size(173, 22);
			this.undoMenu.Text = "元に戻す(&U)";
			this.undoMenu.Click += new System.EventHandler(this.undoMenu_Click);
			// 
			// redoMenu
			// 
			this.redoMenu.Name = "redoMenu";
			this.redoMenu.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
			this.redoMenu.Size = new System.Drawing.Size(173, 22);
			this.redoMenu.Text = "やり直し(&R)";
			this.redoMenu.Click += new System.EventHandler(this.redoMenu_Click);
			// 
			// delMenu
			// 
			this.delMenu.Name = "delMenu";
			this.delMenu.Size = new System.Drawing.Size(173, 22);
			this.delMenu.Text = "削除(&D)";
			this.delMenu.Click += new System.EventHandler(this.delMenu_Click);
			this.delMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.delMenu_Paint);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(170, 6);
			// 
			// addCellMenu
			// 
			this.addCellMenu.Name = "addCellMenu";
			this.addCellMenu.Size = new System.Drawing.Size(173, 22);
			this.addCellMenu.Text = "セルを追加(&A)";
			this.addCellMenu.Click += new System.EventHandler(this.addCellMenu_Click);
			this.addCellMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.addCellMenu_Paint);
			// 
			// upMenu
			// 
			this.upMenu.Name = "upMenu";
			this.upMenu.Size = new System.Drawing.Size(173, 22);
			this.upMenu.Text = "上へ(&P)";
			this.upMenu.Click += new System.EventHandler(this.upMenu_Click);
			this.upMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.upMenu_Paint);
			// 
			// downMenu
			// 
			this.downMenu.Name = "downMenu";
			this.downMenu.Size = new System.Drawing.Size(173, 22);
			this.downMenu.Text = "下へ(&L)";
			this.downMenu.Click += new System.EventHandler(this.downMenu_Click);
			this.downMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.downMenu_Paint);
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.editMenu,
            this.toolMenu});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(944, 24);
			this.menuStrip.TabIndex = 3;
			this.menuStrip.Text = "menuStrip1";
			// 
			// toolMenu
			// 
			this.toolMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelMenu,
            this.reloadMenu,
            this.sourceMenu});
			this.toolMenu.Name = "toolMenu";
			this.toolMenu.Size = new System.Drawing.Size(60, 20);
			this.toolMenu.Text = "ツール(&T)";
			// 
			// excelMenu
			// 
			this.excelMenu.Image = ((System.Drawing.Image)(resources.GetObject("excelMenu.Image")));
			this.excelMenu.Name = "excelMenu";
			this.excelMenu.Size = new System.Drawing.Size(220, 22);
			this.excelMenu.Text = "Excel で開く(&E)";
			this.excelMenu.Click += new System.EventHandler(this.excelMenu_Click);
			this.excelMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.excelMenu_Paint);
			// 
			// reloadMenu
			// 
			this.reloadMenu.Image = ((System.Drawing.Image)(resources.GetObject("reloadMenu.Image")));
			this.reloadMenu.Name = "reloadMenu";
			this.reloadMenu.Size = new System.Drawing.Size(220, 22);
			this.reloadMenu.Text = "Excel ファイルを再読み込み(&R)";
			this.reloadMenu.ToolTipText = "Excel ファイルを再読み込み";
			this.reloadMenu.Click += new System.EventHandler(this.reloadMenu_Click);
			this.reloadMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.reloadMenu_Paint);
			// 
			// sourceMenu
			// 
			this.sourceMenu.Name = "sourceMenu";
			this.sourceMenu.Size = new System.Drawing.Size(220, 22);
			this.sourceMenu.Text = "ソースコードの生成(&G)";
			this.sourceMenu.ToolTipText = "ソースコードを生成してクリップボードに転送";
			this.sourceMenu.Click += new System.EventHandler(this.sourceMenu_Click);
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel});
			this.statusStrip.Location = new System.Drawing.Point(0, 739);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(944, 22);
			this.statusStrip.TabIndex = 4;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabel
			// 
			this.toolStripStatusLabel.Name = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size = new System.Drawing.Size(39, 17);
			this.toolStripStatusLabel.Text = "Ready";
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFileButton,
            this.openFileButton,
            this.saveFileButton,
            this.toolStripSeparator,
            this.openExcelFileButton,
            this.toolStripSeparator4,
            this.undoButton,
            this.redoButton,
            this.toolStripSeparator5,
            this.excelButton,
            this.reloadButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(944, 25);
			this.toolStrip.TabIndex = 5;
			this.toolStrip.Text = "toolStrip1";
			// 
			// newFileButton
			// 
			this.newFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.newFileButton.Image = ((System.Drawing.Image)(resources.GetObject("newFileButton.Image")));
			this.newFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.newFileButton.Name = "newFileButton";
			this.newFileButton.Size = new System.Drawing.Size(23, 22);
			this.newFileButton.Text = "新規作成(&N)";
			this.newFileButton.Click += new System.EventHandler(this.newFileMenu_Click);
			// 
			// openFileButton
			// 
			this.openFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openFileButton.Image = ((System.Drawing.Image)(resources.GetObject("openFileButton.Image")));
			this.openFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openFileButton.Name = "openFileButton";
			this.openFileButton.Size = new System.Drawing.Size(23, 22);
			this.openFileButton.Text = "開く(&O)";
			this.openFileButton.Click += new System.EventHandler(this.openFileMenu_Click);
			// 
			// saveFileButton
			// 
			this.saveFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveFileButton.Image = ((System.Drawing.Image)(resources.GetObject("saveFileButton.Image")));
			this.saveFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveFileButton.Name = "saveFileButton";
			this.saveFileButton.Size = new System.Drawing.Size(23, 22);
			this.saveFileButton.Text = "上書き保存(&S)";
			this.saveFileButton.Click += new System.EventHandler(this.saveFileMenu_Click);
			// 
			// openExcelFileButton
			// 
			this.openExcelFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openExcelFileButton.Image = ((System.Drawing.Image)(resources.GetObject("openExcelFileButton.Image")));
			this.openExcelFileButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openExcelFileButton.Name = "openExcelFileButton";
			this.openExcelFileButton.Size = new System.Drawing.Size(23, 22);
			this.openExcelFileButton.Text = "Excel ファイルを開く";
			this.openExcelFileButton.Click += new System.EventHandler(this.openExcelFileMenu_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// undoButton
			// 
			this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.undoButton.Image = ((System.Drawing.Image)(resources.GetObject("undoButton.Image")));
			this.undoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(23, 22);
			this.undoButton.Text = "元に戻す(&U)";
			this.undoButton.Click += new System.EventHandler(this.undoMenu_Click);
			// 
			// redoButton
			// 
			this.redoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.redoButton.Image = ((System.Drawing.Image)(resources.GetObject("redoButton.Image")));
			this.redoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.redoButton.Name = "redoButton";
			this.redoButton.Size = new System.Drawing.Size(23, 22);
			this.redoButton.Text = "やり直し(&R)";
			this.redoButton.Click += new System.EventHandler(this.redoMenu_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// excelButton
			// 
			this.excelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.excelButton.Image = ((System.Drawing.Image)(resources.GetObject("excelButton.Image")));
			this.excelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.excelButton.Name = "excelButton";
			this.excelButton.Size = new System.Drawing.Size(23, 22);
			this.excelButton.Text = "Excel で開く(&E)";
			this.excelButton.ToolTipText = "Excel で開く";
			this.excelButton.Click += new System.EventHandler(this.excelMenu_Click);
			this.excelButton.Paint += new System.Windows.Forms.PaintEventHandler(this.excelMenu_Paint);
			// 
			// reloadButton
			// 
			this.reloadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.reloadButton.Image = ((System.Drawing.Image)(resources.GetObject("reloadButton.Image")));
			this.reloadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.reloadButton.Name = "reloadButton";
			this.reloadButton.Size = new System.Drawing.Size(23, 22);
			this.reloadButton.Text = "Excel ファイルを再読み込み(&R)";
			this.reloadButton.ToolTipText = "Excel ファイルを再読み込み";
			this.reloadButton.Click += new System.EventHandler(this.reloadMenu_Click);
			this.reloadButton.Paint += new System.Windows.Forms.PaintEventHandler(this.reloadMenu_Paint);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 49);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.cellInfoEditor);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.excelGridView);
			this.splitContainer1.Size = new System.Drawing.Size(944, 690);
			this.splitContainer1.SplitterDistance = 282;
			this.splitContainer1.TabIndex = 6;
			// 
			// cellInfoEditor
			// 
			this.cellInfoEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellInfoEditor.Keyword = "**";
			this.cellInfoEditor.Location = new System.Drawing.Point(0, 0);
			this.cellInfoEditor.Name = "cellInfoEditor";
			this.cellInfoEditor.Size = new System.Drawing.Size(282, 690);
			this.cellInfoEditor.TabIndex = 0;
			this.cellInfoEditor.EditModified += new JalvoRia.VBReport.Design.CellInfoEditor.EditModifiedEventHandler(this.cellInfoEditor_EditModified);
			this.cellInfoEditor.TreeViewAfterSelect += new JalvoRia.VBReport.Design.CellInfoEditor.TreeViewAfterSelectEventHandler(this.cellInfoEditor_TreeViewAfterSelect);
			// 
			// excelGridView
			// 
			this.excelGridView.ActiveCellPoint = new System.Drawing.Point(-1, -1);
			this.excelGridView.ContextMenuStrip = this.contextMenuStrip;
			this.excelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.excelGridView.DrawGrid = true;
			this.excelGridView.Location = new System.Drawing.Point(0, 0);
			this.excelGridView.Name = "excelGridView";
			this.excelGridView.SelectedCellRegion = new System.Drawing.Rectangle(-1, -1, 2, 2);
			this.excelGridView.SheetName = "";
			this.excelGridView.Size = new System.Drawing.Size(658, 690);
			this.excelGridView.TabIndex = 0;
			this.excelGridView.ActiveCellChanged += new System.EventHandler(this.excelGridView_ActiveCellChanged);
			this.excelGridView.FileNameChanged += new System.EventHandler(this.excelGridView_FileNameChanged);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripAddMenuItem,
            this.toolStripAddRepeatVMenuItem,
            this.toolStripAddRepeatHMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(227, 70);
			// 
			// toolStripAddMenuItem
			// 
			this.toolStripAddMenuItem.Name = "toolStripAddMenuItem";
			this.toolStripAddMenuItem.Size = new System.Drawing.Size(226, 22);
			this.toolStripAddMenuItem.Text = "セル情報を追加(&A)";
			this.toolStripAddMenuItem.ToolTipText = "選択したセルの位置情報をツリービューに追加します。";
			this.toolStripAddMenuItem.Click += new System.EventHandler(this.toolStripAddMenuItem_Click);
			// 
			// toolStripAddRepeatVMenuItem
			// 
			this.toolStripAddRepeatVMenuItem.Name = "toolStripAddRepeatVMenuItem";
			this.toolStripAddRepeatVMenuItem.Size = new System.Drawing.Size(226, 22);
			this.toolStripAddRepeatVMenuItem.Text = "縦方向の繰返し情報を追加(&V)";
			this.toolStripAddRepeatVMenuItem.ToolTipText = "選択したセルの行方向への繰返し情報をツリービューに追加します。";
			this.toolStripAddRepeatVMenuItem.Click += new System.EventHandler(this.toolStripAddRepeatVMenuItem_Click);
			// 
			// toolStripAddRepeatHMenuItem
			// 
			this.toolStripAddRepeatHMenuItem.Name = "toolStripAddRepeatHMenuItem";
			this.toolStripAddRepeatHMenuItem.Size = new System.Drawing.Size(226, 22);
			this.toolStripAddRepeatHMenuItem.Text = "横方向の繰返し情報を追加(&H)";
			this.toolStripAddRepeatHMenuItem.ToolTipText = "選択したセルの列方向への繰返し情報をツリービューに追加します。";
			this.toolStripAddRepeatHMenuItem.Click += new System.EventHandler(this.toolStripAddRepeatHMenuItem_Click);
			// 
			// DesignerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(944, 761);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DesignerForm";
			this.Text = "セルの位置情報の設定";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private const string title = "セル情報の設定";
		private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem newFileMenu;
        private System.Windows.Forms.ToolStripMenuItem exitMenu;
		private System.Windows.Forms.ToolStripMenuItem editMenu;
        private System.Windows.Forms.ToolStripMenuItem undoMenu;
        private System.Windows.Forms.ToolStripMenuItem redoMenu;
        private System.Windows.Forms.ToolStripMenuItem delMenu;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripButton newFileButton;
        private System.Windows.Forms.ToolStripButton openFileButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton undoButton;
        private System.Windows.Forms.ToolStripButton redoButton;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolStripMenuItem openFileMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveFileMenu;
        private System.Windows.Forms.ToolStripMenuItem saveAsFileMenu;
        private System.Windows.Forms.ToolStripButton saveFileButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem addCellMenu;
        private System.Windows.Forms.ToolStripMenuItem upMenu;
        private System.Windows.Forms.ToolStripMenuItem downMenu;
        private System.Windows.Forms.ToolStripMenuItem toolMenu;
        private System.Windows.Forms.ToolStripMenuItem excelMenu;
        private System.Windows.Forms.ToolStripMenuItem reloadMenu;
        private System.Windows.Forms.ToolStripMenuItem sourceMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton excelButton;
        private System.Windows.Forms.ToolStripButton reloadButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
		private ExcelGridView.ExcelGridView excelGridView;
		private CellInfoEditor cellInfoEditor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem openExcelFileMenu;
        private System.Windows.Forms.ToolStripButton openExcelFileButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddRepeatVMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddRepeatHMenuItem;

		/// <summary>
		/// RectangleのY座標及びX座標ごとで昇順する為のクラス
		/// </summary>
		internal class RectangleComparer : IComparer<Rectangle>
		{
			public int Compare(Rectangle item1, Rectangle item2)
			{
				int ret = item1.Y - item2.Y;
				if (ret != 0)
					return ret;

				return item1.X - item2.X;
			}
		}
	}
}
