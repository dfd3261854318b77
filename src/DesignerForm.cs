/*
 * Lets the user build a tree of cell-position entries in a CellInfoEditor next to a rendered Excel
 * sheet in an ExcelGridView, then save the tree as a .dsnx design file or turn it into source
 * code. SetExcelGridView opens the workbook with CoreComponent and renders the chosen sheet
 * through Document and View. It converts column widths, row heights, merged ranges, fills,
 * borders, fonts and text into the grid's RangeInfoList and CellInfoList. Loading is driven by
 * assigning the grid's FileName, whose FileNameChanged handler calls SetExcelGridView, so the
 * wanted sheet name must be stored first. The shared `cells` model is refreshed from the editor
 * before saving or generating code, and "modified" means the editor can undo or the isModify flag
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

using JalvoRia.ExcelGridView;
using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{	
	/// <summary>
	/// セルの設定を入力するフォーム
	/// </summary>
	public partial class DesignerForm : Form
	{
		/// <summary>
		/// Set true only at the end of MainForm_Load and false in FormClosing;
		/// cellInfoEditor_TreeViewAfterSelect ignores selections while it is false, so tree events
		/// raised during loading never move the grid selection.
		/// </summary>
		private bool isShow = false;
		/// <summary>
		/// Path of the current .dsnx design file; an empty value makes SaveFile open the save
		/// dialog even for plain Save.
		/// </summary>
		private string fileName = "";
		/// <summary>
		/// Sheet currently shown; AddCellInfo passes it to the editor, and SetExcelGridView
		/// overwrites it with the name reported by the opened workbook.
		/// </summary>
		private string sheetName = "Sheet1";
		private Cells cells = new Cells();
		/// <summary>
		/// Folder used as the initial directory of the file dialogs; the open dialogs fall back to
		/// the Personal folder when it is empty, but the save dialog uses it as it is.
		/// </summary>
		private string currentPath = "";
		/// <summary>
		/// Merged ranges of the rendered sheet, with Width and Height holding the last column and
		/// row index rather than sizes; null when the view data has none. Lookups use BinarySearch
		/// with RectangleComparer, which expects the list ordered by Y and then X.
		/// </summary>
		private List<Rectangle> mergeRectArray;
        /// <summary>
        /// Extra modified flag alongside the editor's undo state: set after a design file is opened
        /// and cleared by SaveFile and SaveModified.
        /// </summary>
        private bool isModify = false;

		/// <summary>
		/// 構築
		/// </summary>
		public DesignerForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// CellInfo を取得 / 設定
		/// </summary>
		public Cells Cells
		{
			get
			{
				// Every read pulls a fresh copy from the editor, so the field and the caller both
				// see the edited tree rather than the value last assigned.
				cells = this.cellInfoEditor.GetCellInfos();
				return cells;
			}
			set
			{
				// The setter stores the model and pushes it into the editor at once; MainForm_Load
				// later clears the editor and re-applies the stored model.
				cells = value;
				this.cellInfoEditor.SetCellInfos(cells);
			}
		}

		/// <summary>
		/// フォームがアクティブかどうかを取得
		/// </summary>
		public bool IsShow
		{
			get
			{
				return isShow;
			}
		}

		#region ExcelGridViewを初期化
		/// <summary>
		/// ExcelGridViewを初期化
		/// </summary>
		private void InitExcelGridView()
		{
			// Resets sizing with these arguments before clearing both drawing lists; ReflectLayout
			// then applies the empty state, which is what an empty Excel file name shows.
			excelGridView.ClearColumnWidthInfo(71);
			excelGridView.ClearRowHeightInfo(24);

			//描画情報をクリア
			excelGridView.RangeInfoList.Clear();

			//セルの表示情報をクリア
			excelGridView.CellInfoList.Clear();

			excelGridView.ReflectLayout();
		}
		#endregion

		/// <summary>
		/// ExcelGridView のファイル名が変わったらシートを表示し直す
		/// </summary>
		private void excelGridView_FileNameChanged(object sender, EventArgs e)
		{
			// isSelect is false here, so the sheet comes from cells.BookInfo.SheetName without
			// prompting, and no variable or range names are imported.
			SetExcelGridView(excelGridView.FileName, false);
		}

		#region ExcelGridViewにデータを表示するメソッド
		/// <summary>
		/// ExcelGridViewにデータを表示するメソッド
		/// </summary>
		/// <param name="excelFileName">Excel file name</param>
		/// <param name="isSelect">シートを選択するかどうか</param>
		private void SetExcelGridView(string excelFileName, bool isSelect)
		{
			// A null or empty name only clears the grid; newFileMenu_Click relies on this by
			// assigning an empty FileName.
			if(string.IsNullOrEmpty(excelFileName))
			{
				InitExcelGridView();
				return;
			}

			CoreComponent cc = new CoreComponent();
			string ext = Path.GetExtension(excelFileName);
			// Compares only the first ext.Length characters. ".xls" gives 0 and selects Xls.
			// ".xlsx" is one character longer than ".xls", so it differs and selects Xlsx. An
			// empty extension compares zero characters, gives 0 and selects Xls.
			if(string.Compare(ext, 0, ".xls", 0, ext.Length) == 0)
				cc.ExcelFileType = ExcelFileType.Xls;
			else
				cc.ExcelFileType = ExcelFileType.Xlsx;
			cc.OpenBook(excelFileName, null);
			int cnt = cc.SheetCount;
			List<string> sheetNames = new List<string>();
			// Selecting each index in turn is how the sheet names are read; the sheet number is
			// set again from the chosen name afterwards.
			for(int i = 0;i < cnt;i ++)
			{
				cc.SheetNo = i;
				sheetNames.Add(cc.SheetName);
			}
			sheetName = cells.BookInfo.SheetName;

			//シート名選択ダイアログBOX
			SelectSheetDialog dlg = new SelectSheetDialog();
			// The dialog object is created in both modes, but only shown when isSelect is true;
			// its IsVarName and IsCellName checks later are guarded by the same flag. Cancelling
			// closes the book and leaves the grid as it was.
			if(isSelect == true)
			{
				dlg.SheetNames = sheetNames.ToArray();
				if(dlg.ShowDialog() != DialogResult.OK)
				{
					cc.CloseBook(false);
					return;
				}
				sheetName = dlg.SheetName;
			}

			// Resolves the chosen name to an index so the core works on that sheet when the view
			// data is built.
			int sheetIndex = cc.SheetNo2(sheetName);
			cc.SheetNo = sheetIndex;

			//ドキュメントを生成
			Document document = new Document("CellDesigner", StreamMode.HEADER);
			document.ExcelFileType = cc.ExcelFileType;

			View view = new View();
			view.SetDpi(96, 96);
			view.Document = document;

			int sheetCount = 0;
			// Xlsx and Xls are read by different cores. sheetName is replaced with the core's own
			// sheet name so that the ViewData match below uses the name the workbook reports.
			if(document.ExcelFileType == ExcelFileType.Xlsx)
			{
				sheetName = cc.XlsxCore.SheetName;
				sheetCount = document.SetViewData(cc.XlsxCore);			//ビューデータをセット
			}
			else
			{
				sheetName = cc.XlsCore.SheetName;
				sheetCount = document.SetViewData(cc.XlsCore);				//ビューデータをセット
			}
            document.Close();

			// With no sheets the method returns before InitExcelGridView, so the previous
			// rendering stays on screen.
			if(sheetCount == 0) 
			{
				cc.CloseBook(false);
				return;
			}

			List<PageData> pageData = null;	//issue:#151 pageData配列なしに変更
			ViewData vdata = null;
			for(int i = 0;i < sheetCount;i ++)
			{
				// Case-insensitive match. Only the matching sheet's items are built, and the loop
				// stops at the first hit.
				if(string.Compare(sheetName, document.ViewData[i].sheetName, true) == 0)
				{
					vdata = document.ViewData[i];
					view.MakeItem(vdata, i, ref pageData);	//issue:#151 MakePaged呼出しなしに変更
					break;
				}
			}

			// No matching sheet also leaves the current grid untouched; the grid is reset only
			// once a sheet has been found.
			if(vdata == null)
			{
				cc.CloseBook(false);
				return;
			}

			cc.GetVarNames();	//issue:#151 VarNameをセットするために実行

			InitExcelGridView();

			// Width and Height here are the last column and row index, not sizes. For example, 10
			// entries in cellWidth give Width 9 and the loop runs from 0 to 9 inclusive. X and Y
			// are 0, so the later shifts by rect.X and rect.Y leave coordinates unchanged.
			Rectangle rect = new Rectangle(0, 0, vdata.cellWidth.Length - 1, vdata.cellHeight.Length - 1);
			for (int x = rect.X; x <= rect.Width; ++x)
			{
				int width = (int)vdata.cellWidth[x];
				excelGridView.SetColumnWidthInfo(x, width);
			}

			// 行ヘッダ(ピクセル単位)
			for (int y = rect.Y; y <= rect.Height; ++y)
			{
				int height = (int)vdata.cellHeight[y];
				excelGridView.SetRowHeightInfo(y, height);
			}

			//マージンセル情報を取得
            mergeRectArray = null;
			// Merged ranges lying wholly outside the bounds are skipped and the rest are clipped
			// to them. Their Width and Height are inclusive end indices, so a range at X 2 with
			// Width 4 covers columns 2 to 4, a span of 3.
			if(vdata.mergeRectArray != null)
			{
				mergeRectArray = new List<Rectangle>();
				foreach(Rectangle rect1 in vdata.mergeRectArray)
				{
					if(rect1.X > rect.Width ||
						rect1.Y > rect.Height ||
						rect1.Width < rect.X ||
						rect1.Height < rect.Y) 
						continue;

					Rectangle rect2 = new Rectangle(rect1.X, rect1.Y, rect1.Width, rect1.Height);
					if(rect2.X < rect.X) rect2.X = rect.X;
					if(rect2.Y < rect.Y) rect2.Y = rect.Y;
					if(rect2.Width > rect.Width) rect2.Width = rect.Width;
					if(rect2.Height > rect.Height) rect2.Height = rect.Height;
					rect2.X -= rect.X;
					rect2.Width -= rect.X;
					rect2.Y -= rect.Y;
					rect2.Height -= rect.Y;

					mergeRectArray.Add(rect2);
				}
			}

			//属性情報・フォント情報・セル情報を取得
			CellAttrInfo info = new CellAttrInfo();
			CellAttrInfo lastDrawnInfo = new CellAttrInfo();
			bool bDrawn = false;
			// Each entry of cellData is one source cell or merged block whose start rectangle also
			// stores end indices in Width and Height. Entries starting outside the width and
			// height tables or the bounds, or at negative indices, are skipped.
			int len = vdata.cellData.Count;
			Dictionary<string, Bitmap> dicBitmap = new Dictionary<string,Bitmap>();
			for(int i = 0;i < len;i ++)
			{
				int index = 0;
				int type = 0;	//issue:#151 type読み込み追加
				CellData data = vdata.cellData[i];
				if(data.start.X >= vdata.cellWidth.Length || data.start.X > rect.Width ||
					data.start.Y >= vdata.cellHeight.Length || data.start.Y > rect.Height ||
					data.start.Width < rect.X || data.start.Height < rect.Y ||
					data.start.X < 0 || data.start.Y < 0)
					continue;
				
				// A cell counts as hidden when every column it spans has width 0; if any column is
				// visible, the rows are checked the same way. Only visible cells are drawn.
				bool bHidden = true;
				for(int j = data.start.X;j <= data.start.Width && j < vdata.cellWidth.Length;j ++)
				{
					if(vdata.cellWidth[j] != 0)
					{
						bHidden = false;
						break;
					}
				}
				if(bHidden == false)
				{
					bHidden = true;
					for(int j = data.start.Y;j <= data.start.Height && j < vdata.cellHeight.Length;j ++)
					{
						if(vdata.cellHeight[j] != 0)
						{
							bHidden = false;
							break;
						}
					}

					// A negative pos means there is no record to read. After one Seek, the
					// attribute index and then the type are read in this order, and the text info
					// later in this iteration is read with no new Seek, so the order of these
					// reads must be kept.
					if(bHidden == false && data.pos >= 0)
					{
						document.Seek(data.pos, SeekOrigin.Begin);
						document.Read(ref index);
						document.Read(ref type);	//issue:#151 type読み込み追加
						info = vdata.attrInfo[index];
						data.start.X -= rect.X;
						data.start.Y -= rect.Y;
						data.start.Width -= rect.X;
						data.start.Height -= rect.Y;
						// Negative indices after the shift are clamped to 0, so no cell is placed
						// before the first row or column.
						if(data.start.X < 0) data.start.X = 0;
						if(data.start.Y < 0) data.start.Y = 0;
						if(data.start.Width < 0) data.start.Width = 0;
						if(data.start.Height < 0) data.start.Height = 0;

						Brush brush = null;
						ExcelGridView.Border borderTop = null;
						ExcelGridView.Border borderLeft = null;
						ExcelGridView.Border borderRight = null;
						ExcelGridView.Border borderBottom = null;
						ExcelGridView.Border borderDiag1 = null;
						ExcelGridView.Border borderDiag2 = null;

						// fls 0 means no fill and 1 a solid back colour; any other value is drawn
						// as a pattern bitmap. For Xlsx the colour is packed with red in the low
						// byte: 0x00336699 gives red 0x99, green 0x66 and blue 0x33. For Xls the
						// value is a palette index.
						if(info.fls != 0)
						{
							if(info.fls == 1)
							{
								if(document.ExcelFileType == ExcelFileType.Xls)
									brush = new SolidBrush(document.GetPalette(info.icvBack));
								else
									brush = new SolidBrush(Color.FromArgb(
										(int)(info.icvBack & 0x000000ff), 
										(int)(info.icvBack & 0x0000ff00) >> 8, 
										(int)(info.icvBack & 0x00ff0000) >> 16));
							}
							else
							{
								//issue:#153
								Bitmap bitmap = null;
								// Pattern bitmaps are cached per fill/foreground/background
								// combination, so cells with identical patterns share one bitmap.
								// A null pattern is not cached, and the cell is left unfilled.
								string key = info.fls.ToString() + "-" + info.icvFore.ToString("X6") + "-" + info.icvBack.ToString("X6");
								if(dicBitmap.ContainsKey(key) == false)
								{
									bitmap = view.GetPattern(info.fls, info.icvFore, info.icvBack);
									if(bitmap != null)
										dicBitmap.Add(key, bitmap);
								}
								else
								{
									bitmap = dicBitmap[key];
								}

								if(bitmap != null)
									brush = new TextureBrush(bitmap);
							}
						}
						// Each side gets a Border only when its style code is above 0; the line
						// style and weight both come from the same code, and the colour follows
						// the same Xls palette or Xlsx packed rule as the fill.
						if(info.dgTop > 0)
						{									
							borderTop = new ExcelGridView.Border(GetLineStyle(info.dgTop), GetBorderWeight(info.dgTop), 
								document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvTop) :
									Color.FromArgb(
									(int)(info.icvTop & 0x000000ff), 
									(int)(info.icvTop & 0x0000ff00) >> 8, 
									(int)(info.icvTop & 0x00ff0000) >> 16));
						}
						if(info.dgBottom > 0)
						{
							borderBottom = new ExcelGridView.Border(GetLineStyle(info.dgBottom), GetBorderWeight(info.dgBottom), 
								document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvBottom) :
								Color.FromArgb(
								(int)(info.icvBottom & 0x000000ff), 
								(int)(info.icvBottom & 0x0000ff00) >> 8, 
								(int)(info.icvBottom & 0x00ff0000) >> 16));
						}
						// The left border is left out when the previous list entry covers the same
						// rows, ends in the column just before this one, has a visible first
						// column, and the last drawn cell's right style equals this left style, so
						// a shared edge is drawn only once. bDrawn is true only after an earlier
						// iteration, so i - 1 is a valid index.
						if(info.dgLeft > 0)
						{
							bool bDrawLeft = true;
							if(bDrawn == true)
							{
								// lastDrawnInfo and bDrawn refer to the last cell that was actually
								// drawn, while prevData is simply the previous entry in the list.
								CellData prevData = vdata.cellData[i - 1];
								if(data.start.Y == prevData.start.Y && data.start.Height == prevData.start.Height &&
									data.start.X - 1 == prevData.start.Width && vdata.cellWidth[prevData.start.X] != 0 &&
									lastDrawnInfo.dgRight == info.dgLeft)
								{
									bDrawLeft = false;
								}
							}

							if(bDrawLeft == true)
							{
								borderLeft = new ExcelGridView.Border(GetLineStyle(info.dgLeft), GetBorderWeight(info.dgLeft), 
									document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvLeft) :
									Color.FromArgb(
									(int)(info.icvLeft & 0x000000ff), 
									(int)(info.icvLeft & 0x0000ff00) >> 8, 
									(int)(info.icvLeft & 0x00ff0000) >> 16));
							}
						}
						if(info.dgRight > 0)
						{
							borderRight = new ExcelGridView.Border(GetLineStyle(info.dgRight), GetBorderWeight(info.dgRight), 
								document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvRight) :
								Color.FromArgb(
								(int)(info.icvRight & 0x000000ff), 
								(int)(info.icvRight & 0x0000ff00) >> 8, 
								(int)(info.icvRight & 0x00ff0000) >> 16));
						}
						// grbitDiag 1 sets the first diagonal, 2 the second, and 3 both, sharing a
						// single Border object; any other value draws no diagonal.
						if(info.dgDiag > 0)
						{
							if(info.grbitDiag == 1)
							{
								borderDiag1 = new ExcelGridView.Border(GetLineStyle(info.dgDiag), GetBorderWeight(info.dgDiag),
									document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvDiag) :
									Color.FromArgb(
									(int)(info.icvDiag & 0x000000ff), 
									(int)(info.icvDiag & 0x0000ff00) >> 8, 
									(int)(info.icvDiag & 0x00ff0000) >> 16));
							}
							else if(info.grbitDiag == 2)
							{
								borderDiag2 = new ExcelGridView.Border(GetLineStyle(info.dgDiag), GetBorderWeight(info.dgDiag), 
									document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvDiag) :
									Color.FromArgb(
									(int)(info.icvDiag & 0x000000ff), 
									(int)(info.icvDiag & 0x0000ff00) >> 8, 
									(int)(info.icvDiag & 0x00ff0000) >> 16));
							}
							else if(info.grbitDiag == 3)
							{
								borderDiag1 = borderDiag2 = new ExcelGridView.Border(GetLineStyle(info.dgDiag), GetBorderWeight(info.dgDiag),
									document.ExcelFileType == ExcelFileType.Xls ? document.GetPalette(info.icvDiag) :
									Color.FromArgb(
									(int)(info.icvDiag & 0x000000ff), 
									(int)(info.icvDiag & 0x0000ff00) >> 8, 
									(int)(info.icvDiag & 0x00ff0000) >> 16));
							}
						}

						// The span defaults to 1 by 1. The probe rectangle has zero size because
						// RectangleComparer compares only Y and X, so a hit is the merged range
						// that starts exactly at this cell. A range with X 2, Width 4, Y 5 and
						// Height 5 gives a span of 3 by 1.
						int x = 1;
						int y = 1;
						if(mergeRectArray != null)
						{
                            Rectangle rect1 = new Rectangle(data.start.X, data.start.Y, 0, 0);
							//2014/10/06 #97 マージセル情報が壊れていた場合にExceptionが発生する問題
							int ret = mergeRectArray.BinarySearch(rect1, new RectangleComparer());
							if(ret >= 0)
							{
								rect1 = mergeRectArray[ret];
								x = rect1.Width - rect1.X + 1;
								y = rect1.Height - rect1.Y + 1;
							}
						}
						// Every visible cell with a record gets a RangeInfo for its fill and
						// borders whatever its type, and it becomes the reference for the
						// left-border check of the next entry.
						excelGridView.RangeInfoList.Add(
							new ExcelGridView.RangeInfo(data.start.X, data.start.Y, x, y,
								brush, borderLeft, borderTop, borderRight, borderBottom, 
								borderDiag1, borderDiag2, null, null));
						lastDrawnInfo = info;
						bDrawn = true;

                        // For type 0 no text is read: only a merged start cell gets a CellInfo,
                        // with null text, covering the merged span; a type 0 cell that is not
                        // merged adds nothing to CellInfoList.
                        if (type == 0)
                        {
                            if (mergeRectArray != null)
                            {
                                Rectangle rect1 = new Rectangle(data.start.X, data.start.Y, 0, 0);
                                //2014/10/06 #97 マージセル情報が壊れていた場合にExceptionが発生する問題
                                int ret = mergeRectArray.BinarySearch(rect1, new RectangleComparer());
                                if (ret >= 0)
                                {
                                    rect1 = mergeRectArray[ret];
                                    excelGridView.CellInfoList.Add(new ExcelGridView.CellInfo(rect1.X, rect1.Y,
                                        rect1.Width - rect1.X + 1, rect1.Height - rect1.Y + 1, null));
                                }
                            }
                        }
                        else
                        {
                            //フォント情報をセット
                            Font font = null;
                            FontInfo fontInfo = vdata.fontInfo[info.ifnt];
                            Color fontColor = document.ExcelFileType == ExcelFileType.Xls ?
                                document.GetPalette(fontInfo.fontColor) :
                                Color.FromArgb((int)(fontInfo.fontColor & 0x000000ff),
                                (int)(fontInfo.fontColor & 0x0000ff00) >> 8,
                                (int)(fontInfo.fontColor & 0x00ff0000) >> 16);
                            // Font index 0 leaves font null, while the colour is still taken from
                            // entry 0. Style bits are 1 bold, 2 italic and 4 strikeout, so a value
                            // of 5 gives Bold and Strikeout.
                            if(info.ifnt != 0)
                            {
								//#178 fontStyle情報に合わせて調整
								FontStyle fontStyle = System.Drawing.FontStyle.Regular;
								if ((fontInfo.fontStyle & 1) != 0)
									fontStyle |= (System.Drawing.FontStyle.Bold);
								if ((fontInfo.fontStyle & 2) != 0)
									fontStyle |= (System.Drawing.FontStyle.Italic);
								if ((fontInfo.fontStyle & 4) != 0)
									fontStyle |= (System.Drawing.FontStyle.Strikeout);
                                font = new Font(fontInfo.fontName, (float)fontInfo.fontPoint, fontStyle);
                            }

							// i counts every entry of cellData, drawn or not, so the
							// one-millisecond pause happens on every 50th entry index.
							if (i % 50 == 0)//issue:#151
								System.Threading.Thread.Sleep(1);

                            //テキスト情報をセット
                            int cnt1 = document.GetTextInfoCount();	//issue:#151
                            // The array is sized from the document's count and filled before
                            // reading, but only the first entry's text is displayed, with
                            // backslashes shown as the yen sign.
                            TextInfo[] textInfoEx = new TextInfo[cnt1];	//issue:#151
                            for (int j = 0; j < cnt1; j++)	//issue:#151
                                textInfoEx[j] = new TextInfo();	//issue:#151
                            document.ReadTextInfo(textInfoEx);	//issue:#151
                            string str = textInfoEx[0].text.Replace("\\", "¥");//issue:#151 #157

                            //issue:#129 制御文字削除
							if(str.IndexOf("\x0004") >= 0)
								str = str.Replace("\x0004" ,"");
							if(str.IndexOf("\x0001") >= 0)
								str = str.Replace("\x0001" ,"");
							if(str.IndexOf("\x0002") >= 0)
								str = str.Replace("\x0002" ,"");
							if(str.IndexOf("\x0003") >= 0)
								str = str.Replace("\x0003" ,"");
							//issue:#172 制御文字削除
							if (str.IndexOf("\x000B") >= 0)
								str = str.Replace("\x000B", "");

							//issue:#176
							x = y = 1;
							if (mergeRectArray != null)
							{
								Rectangle rect1 = new Rectangle(data.start.X, data.start.Y, 0, 0);
								int ret = mergeRectArray.BinarySearch(rect1, new RectangleComparer());
								if (ret >= 0)
								{
									rect1 = mergeRectArray[ret];
									x = rect1.Width - rect1.X + 1;
									y = rect1.Height - rect1.Y + 1;
								}
							}
							// Horizontal alignment also depends on the cell's data type through
							// GetTextAlign; the span computed just above makes merged text cover
							// the whole merged area.
							excelGridView.CellInfoList.Add(new ExcelGridView.CellInfo(
								data.start.X, data.start.Y,
								x, y, str,
								font, fontColor, GetTextAlign((int)info.alc, data.type),
								GetVerticalAlign((int)info.alcV), false, null));
                        }
					}
				}
			}

			//変数名・セル名の情報を取得
			List<DropData> datas = new List<DropData>();
			// Names are imported only when the sheet dialog was shown and its option was ticked.
			// The core's indices are 0-based and are stored 1-based; an end equal to its start
			// becomes -1. For example, sx 2 and ex 2 give sx 3 and ex -1.
			if(isSelect == true && dlg.IsVarName == true)
			{
				CellPosition[] cellPositions = cc.GetVarNames();
				if(cellPositions != null && cellPositions.Length > 0)
				{
					foreach(CellPosition cellPosition in cellPositions)
					{
						DropData dropData = new DropData(cc.ExcelFileType, CellType.VARNAME);
						dropData.sx = cellPosition.sx + 1;
						dropData.sy = cellPosition.sy + 1;
						dropData.ex = cellPosition.ex == cellPosition.sx ? -1 : cellPosition.ex + 1;
						dropData.ey = cellPosition.ey == cellPosition.sy ? -1 : cellPosition.ey + 1;
						dropData.cell = cellPosition.VarName;
						datas.Add(dropData);
					}
				}
			}
			if(isSelect == true && dlg.IsCellName == true)
			{
				// Empty names are skipped, and a name can yield several rectangles, each added as
				// its own entry. Width and Height are end indices here, converted the same way as
				// the variable names.
				string[] names = cc.RangeNames();
				if(names != null && names.Length > 0)
				{
					foreach(string name in names)
					{
						if(string.IsNullOrEmpty(name))
							continue;

						foreach(Rectangle rect1 in cc.NameRangePos(name))
						{
							DropData dropData = new DropData(cc.ExcelFileType, CellType.CELLNAME);
							dropData.sx = rect1.X + 1;
							dropData.sy = rect1.Y + 1;
							dropData.ex = rect1.Width == rect1.X ? -1 : rect1.Width + 1;
							dropData.ey = rect1.Height == rect1.Y ? -1 : rect1.Height + 1;
							dropData.cell = name;
							datas.Add(dropData);
						}
					}
				}
			}
			// The editor is called only when at least one name was collected.
			if(datas.Count > 0)
			{
				cellInfoEditor.SetData(datas.ToArray());
			}

			// The book is closed only after the names have been read; ReflectLayout then applies
			// the lists filled above.
			cc.CloseBook(false);
			excelGridView.ReflectLayout();
		}
		#endregion

		#region ExcelGridView用の変換メソッド
		/// <summary>
		/// 線のスタイルを取得
		/// </summary>
		/// <param name="style">int</param>
		/// <returns>LineStyle</returns>
		private ExcelGridView.LineStyle GetLineStyle(short style)
		{
			// Maps the border style code to a dash pattern only; thickness comes from
			// GetBorderWeight with the same code. Borders are built only for codes above 0, so
			// case 0 is not reached from this file. For example, 10 gives DashDot here and Middle
			// there. Unknown codes draw Solid.
			switch (style)
			{
				case 0: //なし
					return LineStyle.None;

				case 1: //細線
				case 2: //中線
					return LineStyle.Solid;

				case 3: //破線
					return LineStyle.Dash;

				case 4: //点線
					return LineStyle.Dot;

				case 5: //太線
					return LineStyle.Solid;

				case 6: //二重線
					return LineStyle.Double;

				case 7:	//極細線
					return LineStyle.Solid;

				case 8:	//中破線
					return LineStyle.Dash;

				case 9: //一点鎖線
					return LineStyle.DashDot;

				case 10: //中一点鎖線
					return LineStyle.DashDot;

				case 11: //二点鎖線
					return LineStyle.DashDotDot;

				case 12: //中二点鎖線
					return LineStyle.DashDotDot;

				case 13: //斜め一点鎖線
					return LineStyle.SlantDashDot;

				default:
					return LineStyle.Solid;
			}
		}
		
		/// <summary>
		/// 線の太さを取得
		/// </summary>
		/// <param name="style">int</param>
		/// <returns>BorderWeight</returns>
		private BorderWeight GetBorderWeight(short style)
		{
			// There is no case 0, so it falls to the default of Thin along with any unknown code;
			// codes 5 and 13 are the only ones that are not Thin or Middle, and 5 is the only
			// Thick.
			switch (style)
			{
				case 1: //細線
					return BorderWeight.Thin;

				case 2: //中線
					return BorderWeight.Middle;

				case 3: //破線
					return BorderWeight.Thin;

				case 4: //点線
					return BorderWeight.Thin;

				case 5: //太線
					return BorderWeight.Thick;

				case 6:	//二重線
					return BorderWeight.Thin;

				case 7:	//極細線
					return BorderWeight.Thin;

				case 8:	//中破線
					return BorderWeight.Middle;

				case 9: //一点鎖線
					return BorderWeight.Thin;

				case 10: //中一点鎖線
					return BorderWeight.Middle;

				case 11: //二点鎖線
					return BorderWeight.Thin;

				case 12: //中二点鎖線
					return BorderWeight.Middle;

				case 13: //斜め一点鎖線
					return BorderWeight.Middle;

				default:
					return BorderWeight.Thin;

			}
		}
		
		/// <summary>
		/// 横方向の配置情報を取得
		/// </summary>
		/// <param name="textAlign">int</param>
		/// <param name="type">int</param>
		/// <returns>HAlign</returns>
		private ExcelGridView.HAlign GetTextAlign(int textAlign, int type)
		{
			// Code 0 depends on the cell's data type: types 0 and 1 align left and higher types
			// align right. Code 4 is drawn as Left, code 6 as Center, and unknown codes as Left.
			switch (textAlign)
			{
				case 0:	//種類によって異なる
					if (type <= 1)
						return HAlign.Left;
					else
						return HAlign.Right;

				case 1:	//左詰め
					return HAlign.Left;

				case 2:	//センタリング
					return HAlign.Center;

				case 3:	//右詰め
					return HAlign.Right;

				case 4:	//繰り返し
					return HAlign.Left;

				case 5:	//両端揃え
					return HAlign.Justified;

				case 6:	//選択範囲内で中央揃え
					return HAlign.Center;

				case 7:	//均等配置
					return HAlign.Distributed;

				default:
					return HAlign.Left;
			}
		}

		/// <summary>
		/// 縦の配置情報を取得
		/// </summary>
		/// <param name="verticalAlign">int</param>
		/// <returns>VAlign</returns>
		private ExcelGridView.VAlign GetVerticalAlign(int verticalAlign)
		{
			switch (verticalAlign)
			{
				// The codes are 0 top, 1 centre, 2 bottom, 3 justify and 4 distributed. Unknown
				// codes give Top.
				case 0:
					return VAlign.Top;

				case 1:
					return VAlign.Center;

				case 2:
					return VAlign.Bottom;

				case 3:
					return VAlign.Justified;

				case 4:
					return VAlign.Distributed;

				default:
					return VAlign.Top;
			}
		}
		#endregion

		#region 修正されているかどうかを取得
		/// <summary>
		/// 修正されているかどうかを取得
		/// </summary>
		/// <returns></returns>
		private bool IsModify()
		{
			//issue26309 セルの位置情報の設定でExcelファイルから表示したseq番号の修正が保存されない
			if(this.cellInfoEditor.CanUndo == false && isModify == false)
				return false;

			// Reached when the editor can undo or isModify is set; both must be cleared, as
			// SaveFile and SaveModified do, for the form to count as unchanged.
			return true;
		}
		#endregion

		#region フォーム イベント

		/// <summary>
		/// The editor is cleared first, so a model assigned through the Cells property before
		/// showing is applied again below rather than merged.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			this.cellInfoEditor.Clear();
			this.cellInfoEditor.Keyword = cells.Keyword;

			if(!string.IsNullOrEmpty(cells.FileName))
			{
				cells.LoadFile(cells.FileName);
				fileName = cells.FileName;
				currentPath = Path.GetDirectoryName(fileName);
			}

			// An empty model asks for the report type, and cancelling closes the form at once.
			// Type 1 selects SectionReport and anything else PageReport. The model is then
			// replaced with the editor's fresh contents.
			if(cells.BookInfo.CellInfoes.Count == 0)
			{
				ReportTypeDialog dlg = new ReportTypeDialog();
				if (dlg.ShowDialog() == DialogResult.Cancel)
				{
					this.Close();
					return;
				}
				if (dlg.ReportType == 1)
					cells.ReportType = ReportType.SectionReport;
				else
					cells.ReportType = ReportType.PageReport;

				this.cellInfoEditor.Clear();
				SetTitle();
				cells = this.cellInfoEditor.GetCellInfos();
			}
			else
			{
				this.cellInfoEditor.SetCellInfos(cells);
			}

			this.cellInfoEditor.SetDataset(cells.DataSource);

			// SheetName is assigned before FileName, because assigning FileName is what reloads
			// the sheet through excelGridView_FileNameChanged.
			if(!string.IsNullOrEmpty(cells.ExcelFileName))
			{
				this.excelGridView.SheetName = cells.BookInfo.SheetName;
				this.excelGridView.FileName = cells.ExcelFileName;
			}
			this.excelGridView.ActiveCellPoint = new Point(0, 0);

			// Set last so that tree selection events raised during loading are ignored.
			isShow = true;
		}

		/// <summary>
		/// Closing with changes asks through SaveModified, and answering No cancels the close.
		/// After a Yes, DialogResult is Cancel only if the form still reports changes; an
		/// unmodified form always closes with OK.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IsModify() == true)
			{
				if(SaveModified() == false)
				{
					e.Cancel = true;
					return;
				}

				DialogResult = IsModify() ? DialogResult.Cancel : DialogResult.OK;
			}
			else
			{
				DialogResult = DialogResult.OK;
			}
			isShow = false;
		}

		//issue:#151
		private void cellInfoEditor_EditModified(object sender, System.EventArgs e)
		{
			// Keeps Save, Undo and Redo enablement in step with the editor after each edit. The
			// title is rebuilt only when the asterisk no longer matches the modified state.
			saveFileMenu.Enabled = saveFileButton.Enabled = this.IsModify();	//issue:#151 ステータスに一緒に表示
			undoMenu.Enabled = undoButton.Enabled = this.cellInfoEditor.CanUndo;
			redoMenu.Enabled = redoButton.Enabled = this.cellInfoEditor.CanRedo;

			if(this.Text.IndexOf("*") != -1 && this.IsModify() == false ||
				this.Text.IndexOf("*") == -1 && this.IsModify() == true)
			{
				SetTitle();
			}
		}
		
		/// <summary>
		/// The button shares this handler. Discarding changes needs a Yes, and cancelling the
		/// report-type dialog also aborts with nothing reset.
		/// </summary>
		private void newFileMenu_Click(object sender, EventArgs e)
		{
			if(this.IsModify() == true)
			{
				if (MessageBox.Show("変更内容は破棄されます。\n続行しますか？", "確認",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			ReportTypeDialog dlg = new ReportTypeDialog();
			if (dlg.ShowDialog() == DialogResult.Cancel)
				return;

			if (dlg.ReportType == 1)
				cells.ReportType = ReportType.SectionReport;
			else
				cells.ReportType = ReportType.PageReport;

            //issue:26950 初った時に新規作成の場合はExcelファイルを読込まないように修正
			excelGridView.FileName = "";
			// The new design has no file yet, so Save asks for one.
			fileName = "";
			sheetName = "Sheet1";
			this.cellInfoEditor.Clear();
			SetTitle();
		}

		private void openFileMenu_Click(object sender, EventArgs e)
		{
			if(this.IsModify() == true)
			{
				if (MessageBox.Show("変更内容は破棄されます。\n続行しますか？", "確認",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			// Opening a design file replaces the model. The grid lines after the try block run
			// even when LoadFile throws, so the grid is re-pointed at whatever Excel file and
			// sheet cells then holds.
			openFileDialog.Filter = "セル デザイナファイル(*.dsnx)|*.dsnx";
			openFileDialog.Title = "開くファイルを選択してください";
			openFileDialog.RestoreDirectory = true;
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.InitialDirectory = currentPath.Length == 0 ? 
				Environment.GetFolderPath(Environment.SpecialFolder.Personal) : currentPath;
			openFileDialog.FileName = "";

			if (openFileDialog.ShowDialog() != DialogResult.OK)
				return;

			try
			{
				cells.LoadFile(openFileDialog.FileName);
				fileName = openFileDialog.FileName;
				currentPath = Path.GetDirectoryName(fileName);
				cells.FileName = fileName;
				this.cellInfoEditor.SetCellInfos(cells);
                //issue#150 item削除の時にModifyの比較情報がクリアされない
                isModify = true;
				SetTitle();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "セル デザイナ",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			excelGridView.SheetName = cells.BookInfo.SheetName;
			excelGridView.FileName = cells.ExcelFileName;
		}

		/// <summary>
		/// Save and Save As share SaveFile, which tells them apart by comparing sender with
		/// saveAsFileMenu; the toolbar button passes itself and so behaves as plain Save.
		/// </summary>
		private void saveFileMenu_Click(object sender, EventArgs e)
		{
			SaveFile(sender, e);
		}

		private void saveAsFileMenu_Click(object sender, EventArgs e)
		{
			SaveFile(sender, e);
		}

		private void exitMenu_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void undoMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.Undo();
		}

		private void redoMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.Redo();
		}

		private void delMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.Delete();
		}

		/// <summary>
		/// Paint handlers recompute enablement each time the item is drawn; Delete stays disabled
		/// while the tree's root node is selected.
		/// </summary>
		private void delMenu_Paint(object sender, PaintEventArgs e)
		{
			//issue26338 #99 ルート要素が削除できない
			if(!this.cellInfoEditor.IsRootSelected)
			{
				delMenu.Enabled = true;
			}
			else
				delMenu.Enabled = false;
		}
		#endregion
		
		#region 修正されたデータを保存
		/// <summary>
		/// 修正されたデータを保存
		/// </summary>
		/// <returns>bool</returns>
		private bool SaveModified()
		{
			// Only copies the editor's tree into cells and clears the undo state; it writes no
			// file, so the caller receives the edits through the Cells property.
			if (IsModify() == false)
				return true;

			if (MessageBox.Show("変更を適用して終了しますか？", "変更",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
			{
				return false;
			}

			cells = this.cellInfoEditor.GetCellInfos();
			this.cellInfoEditor.ClearUndo();
            //issue#150
            isModify = false;

			return true;
		}
        #endregion

		#region タイトルを設定
		/// <summary>
		/// タイトルを設定
		/// </summary>
		private void SetTitle()
		{
			// The asterisk after the fixed title reflects IsModify at the moment of the call.
			this.Text = string.Format("{0}{1}", title, IsModify() ? "*" : "");
		}
		#endregion

		#region ファイルに保存
		/// <summary>
		/// ファイルに保存
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		/// <returns>bool</returns>
		private bool SaveFile(object sender, EventArgs e)
		{
			// The dialog appears for Save As or while no design file exists. Cancelling returns
			// false with nothing written, and a write error is reported and also returns false,
			// leaving the undo state intact.
			if (sender == saveAsFileMenu || (fileName == ""))
			{
				saveFileDialog.FileName = fileName.Length == 0 ? 
					"新しいセルデザイナファイル.dsnx" : fileName;
				saveFileDialog.Filter = "セル デザイナファイル(*.dsnx)|*.dsnx";
				saveFileDialog.Title = "保存先のファイルを選択してください";
				saveFileDialog.InitialDirectory = currentPath;
				saveFileDialog.RestoreDirectory = true;
				saveFileDialog.OverwritePrompt = true;
				saveFileDialog.DefaultExt = "dsnx";
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
					return false;

				fileName = saveFileDialog.FileName;
				currentPath = Path.GetDirectoryName(fileName);
			}
			try
			{
				cells = this.cellInfoEditor.GetCellInfos();
				cells.SaveFile(fileName);
                // Undo history and the flag are cleared only after a successful write, so the
                // title loses its asterisk only then.
                this.cellInfoEditor.ClearUndo();
                isModify = false;
				SetTitle();
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セル デザイナ",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Add, Up and Down forward to the editor, and their Paint handlers mirror the editor's own
		/// button states.
		/// </summary>
		private void addCellMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.AddChild();
		}

		private void addCellMenu_Paint(object sender, PaintEventArgs e)
		{
			addCellMenu.Enabled = this.cellInfoEditor.IsAddChildButtonEnabled;
		}

		private void upMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.MoveUp();
		}

		private void upMenu_Paint(object sender, PaintEventArgs e)
		{
			upMenu.Enabled = this.cellInfoEditor.IsMoveUpButtonEnabled;
		}

		private void downMenu_Click(object sender, EventArgs e)
		{
			this.cellInfoEditor.MoveDown();
		}

		private void downMenu_Paint(object sender, PaintEventArgs e)
		{
			downMenu.Enabled = this.cellInfoEditor.IsMoveDownButtonEnabled;
		}

		/// <summary>
		/// The file is started through the shell only when a ".xls" key exists under
		/// HKEY_CLASSES_ROOT; without it the click does nothing. A start failure shows the file
		/// name in an error box.
		/// </summary>
		private void excelMenu_Click(object sender, EventArgs e)
		{
			//issue:#151 ファイル名が空の時には開かない
			if(string.IsNullOrEmpty(cells.ExcelFileName))
				return;

			//Excelが登録されているかどうか
            if (Registry.ClassesRoot.OpenSubKey(".xls") != null)
			{
				try
				{
					System.Diagnostics.Process.Start(cells.ExcelFileName);
				}
				catch
				{
					MessageBox.Show("Excel ファイルのオープンに失敗しました。\r\nファイル名：[" + 
						cells.ExcelFileName + "]", "オープン エラー",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void excelMenu_Paint(object sender, PaintEventArgs e)
		{
            //issue:#151 ファイル名が空の時にはボタンを不活性にする
            excelMenu.Enabled = !string.IsNullOrEmpty(cells.ExcelFileName);
		}

		/// <summary>
		/// Re-assigns the stored sheet and file name to the grid so the view is rebuilt from the
		/// current Excel file.
		/// </summary>
		private void reloadMenu_Click(object sender, EventArgs e)
		{
			excelGridView.SheetName = cells.BookInfo.SheetName;
			excelGridView.FileName = cells.ExcelFileName;
		}

		private void reloadMenu_Paint(object sender, PaintEventArgs e)
		{
            //issue:#151 ファイル名が空の時にはボタンを不活性にする
            reloadMenu.Enabled = !string.IsNullOrEmpty(cells.ExcelFileName);
		}

		/// <summary>
		/// The model is refreshed from the editor only when there are changes. The dialog is filled
		/// from the model and, on OK, its values are written back before the code is generated and
		/// copied to the clipboard; the VB flag is true only when Language is VB.
		/// </summary>
		private void sourceMenu_Click(object sender, EventArgs e)
		{
			if(IsModify() == true)
			{
				cells = this.cellInfoEditor.GetCellInfos();
			}
			DesignInfoDialog dlg = new DesignInfoDialog();
			
			dlg.Language = cells.Language;
			dlg.DataSetName = cells.DataSetName;
			dlg.ComponentName = cells.ComponentName;
			dlg.FileType = cells.FileType;
			dlg.CounterName = cells.CounterName;
			dlg.OpenType = cells.OpenType;
			dlg.Version = cells.Version;
			dlg.SheetCount = cells.SheetCount;
			dlg.FileName = cells.OpenFileName;
			dlg.TemplateName = cells.TemplateName;
			dlg.EmbedVariableName = cells.EmbedVariableName;
			dlg.CloseBook = cells.CloseBook;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				cells.Language = dlg.Language;
				cells.DataSetName = dlg.DataSetName;
				cells.ComponentName = dlg.ComponentName;
				cells.FileType = dlg.FileType;
				cells.CounterName = dlg.CounterName;
				cells.OpenType = dlg.OpenType;
				cells.Version = dlg.Version;
				cells.SheetCount = dlg.SheetCount;
				cells.OpenFileName = dlg.FileName;
				cells.TemplateName = dlg.TemplateName;
				cells.EmbedVariableName = dlg.EmbedVariableName;
				cells.CloseBook = dlg.CloseBook;
				string source = cells.GetCode(dlg.ComponentName, dlg.DataSetName, dlg.CounterName, dlg.Language == Language.VB);
				source = dlg.SetDesignInfo(source);

				Clipboard.SetText(source);
				MessageBox.Show("ソースコードをクリップボードに転送しました。", 
					"VBReport 10",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The status bar shows the cell reference and the grid's raw column and row indices of the
		/// active cell.
		/// </summary>
		private void excelGridView_ActiveCellChanged(object sender, EventArgs e)
		{
			ExcelGridView.CellInfo cell = this.excelGridView.ActiveCellInfo;
			
			CellPosition pos = new CellPosition(cell.Column, cell.Row);
			toolStripStatusLabel.Text = string.Format("{0} ({1}, {2})",
				pos.CellString, cell.Column, cell.Row);
		}

		/// <summary>
		/// The three context items choose the mode: 2 adds plain cell information, 0 a vertical
		/// repeat and 1 a horizontal repeat; AddCellInfo turns 2 into 3 for a single cell.
		/// </summary>
		private void toolStripAddMenuItem_Click(object sender, System.EventArgs e)
		{
			AddCellInfo(2);
		}

		private void toolStripAddRepeatVMenuItem_Click(object sender, System.EventArgs e)
		{
			AddCellInfo(0);
		}

		private void toolStripAddRepeatHMenuItem_Click(object sender, System.EventArgs e)
		{
			AddCellInfo(1);
		}

		/// <summary>
		/// セル情報を追加
		/// </summary>
		/// <param name="mode">int</param>
		private void AddCellInfo(int mode)
		{
			// The grid selection has 0-based X and Y and a size in cells, while DropData is
			// 1-based with inclusive ends. A selection at X 2 with Width 3 gives sx 3 and ex 5; a
			// width of 1 gives ex equal to sx.
			Rectangle rect = this.excelGridView.SelectedCellRegion;

			List<DropData> datas = new List<DropData>();
			DropData dropData = new DropData(cells.FileType, CellType.CELL);

			dropData.sx = rect.X + 1;
			dropData.sy = rect.Y + 1;
			dropData.ex = rect.Width == 1 ? rect.X + 1 : rect.X + rect.Width;
			dropData.ey = rect.Height == 1 ? rect.Y + 1 : rect.Y + rect.Height;
			CellPosition cellPosition;
            if(rect.Width == 1 && rect.Height == 1)
			{
				cellPosition = new CellPosition(rect.X, rect.Y);
				// A single cell in mode 2 is stored with -1 ends and becomes mode 3.
				if (mode == 2)
				{
					dropData.ex = dropData.ey = -1;
					mode = 3;
				}
			}
			else
			{
				cellPosition = new CellPosition(rect.X, rect.Y, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);

				List<Rectangle> mergeCells = this.excelGridView.MergeCells;
				if(mergeCells != null)
				{
					// Every selected cell is probed for a merged range starting there; the
					// comparer ignores the -1 size. A hit is stored 1-based with its cell counts,
					// and x jumps to the range's last column so the loop resumes after it. A merge
					// over columns 2 to 4 found at x 2 sets x to 4, and the increment moves on to
					// 5.
					for (int y = rect.Y; y < rect.Y + rect.Height; ++y)
					{
						for (int x = rect.X; x < rect.X + rect.Width; ++x)
						{
							Rectangle rect1 = new Rectangle(x, y, -1, -1);
							int ret = mergeCells.BinarySearch(rect1, new RectangleComparer());
							if (ret >= 0)
							{
								rect1 = mergeCells[ret];
								dropData.mergeCell.Add(new MergeCell(rect1.X + 1, rect1.Y + 1, 
									rect1.Width - rect1.X + 1, rect1.Height - rect1.Y + 1));
								x += rect1.Width - rect1.X;
							}
						}
					}
				}
                if(dropData.mergeCell.Count == 1)
                {
                    //2014/09/22 #89 マージされていないセルの位置でＵＩ情報がおかしくなる
                    MergeCell mergeCell = dropData.mergeCell[0];
                    // When the selection is exactly one merged range, it is treated like a single
                    // cell, so the reference names only the start cell and mode 2 becomes 3 as
                    // above.
                    if(rect.X == mergeCell.posX - 1 && rect.Y == mergeCell.posY - 1
                        && rect.Width == mergeCell.countX && rect.Height == mergeCell.countY)
                    {
				        cellPosition = new CellPosition(rect.X, rect.Y);
				        if (mode == 2)
				        {
					        dropData.ex = dropData.ey = -1;
					        mode = 3;
				        }
                    }
                }
			}
			dropData.cell = cellPosition.CellString;
			datas.Add(dropData);

			if(datas.Count > 0)
			{
				// Without an Excel file name the editor is given "Book1"; the current sheetName
				// goes with it.
				this.cellInfoEditor.ExcelFileName = 
					string.IsNullOrEmpty(Path.GetFileName(cells.ExcelFileName)) ?
					"Book1" : Path.GetFileName(cells.ExcelFileName);
				this.cellInfoEditor.ExcelSheetName = sheetName;
				this.cellInfoEditor.SetData(datas.ToArray(), mode);
			}
		}
		
		private void openExcelFileMenu_Click(object sender, EventArgs e)
		{
			//Excelファイルを開くダイアログのオプション設定
			openFileDialog.Filter = "Excel ファイル(*.xls;*.xlsx)|*.xls;*.xlsx|すべてのファイル (*.*)|*.*";
			// The file need not exist. Extension handling follows the same rule as
			// SetExcelGridView, and the sheet dialog is always shown; cancelling closes the book
			// and leaves the model unchanged.
			openFileDialog.CheckFileExists = false;
			openFileDialog.DefaultExt = "xlsx";
			openFileDialog.FileName = "";
			openFileDialog.InitialDirectory = currentPath.Length == 0 ? 
				Environment.GetFolderPath(Environment.SpecialFolder.Personal) : currentPath;


			//Excelファイルを選択する。
			if (openFileDialog.ShowDialog() != DialogResult.OK)
				return;

			CoreComponent cc = new CoreComponent();
			string ext = Path.GetExtension(openFileDialog.FileName);
			if(string.Compare(ext, 0, ".xls", 0, ext.Length) == 0)
				cc.ExcelFileType = ExcelFileType.Xls;
			else
				cc.ExcelFileType = ExcelFileType.Xlsx;
				
			cc.OpenBook(openFileDialog.FileName, null);
			int cnt = cc.SheetCount;
			List<string> sheetNames = new List<string>();
			for(int i = 0;i < cnt;i ++)
			{
				cc.SheetNo = i;
				sheetNames.Add(cc.SheetName);
			}
			sheetName = cells.BookInfo.SheetName;
			SelectSheetDialog dlg = new SelectSheetDialog();
			dlg.SheetNames = sheetNames.ToArray();
			if(dlg.ShowDialog() != DialogResult.OK)
			{
				cc.CloseBook(false);
				return;
			}
			sheetName = dlg.SheetName;

			int sheetIndex = cc.SheetNo2(sheetName);
			cc.SheetNo = sheetIndex;

            List<DropData> datas = new List<DropData>();
			// Variable and range names are read while the book is open and converted 1-based with
			// -1 for single cells, exactly as in SetExcelGridView.
			if(dlg.IsVarName == true)
			{
				CellPosition[] cellPositions = cc.GetVarNames();
				if(cellPositions != null && cellPositions.Length > 0)
				{
					foreach(CellPosition cellPosition in cellPositions)
					{
						DropData dropData = new DropData(cc.ExcelFileType, CellType.VARNAME);
						dropData.sx = cellPosition.sx + 1;
						dropData.sy = cellPosition.sy + 1;
						dropData.ex = cellPosition.ex == cellPosition.sx ? -1 : cellPosition.ex + 1;
						dropData.ey = cellPosition.ey == cellPosition.sy ? -1 : cellPosition.ey + 1;
						dropData.cell = cellPosition.VarName;
						datas.Add(dropData);
					}
				}
			}
			if(dlg.IsCellName == true)
			{
				string[] names = cc.RangeNames();
				if(names != null && names.Length > 0)
				{
					foreach(string name in names)
					{
						if(string.IsNullOrEmpty(name))
							continue;

						foreach(Rectangle rect in cc.NameRangePos(name))
						{
							DropData dropData = new DropData(cc.ExcelFileType, CellType.CELLNAME);
							dropData.sx = rect.X + 1;
							dropData.sy = rect.Y + 1;
							dropData.ex = rect.Width == rect.X ? -1 : rect.Width + 1;
							dropData.ey = rect.Height == rect.Y ? -1 : rect.Height + 1;
							dropData.cell = name;
							datas.Add(dropData);
						}
					}
				}
			}

			cc.CloseBook(false);
			cells.ExcelFileName = openFileDialog.FileName;
			// BookInfo.SheetName must be set before the grid's FileName, because the reload that
			// follows takes the sheet from cells.BookInfo.SheetName and not from the grid.
			cells.BookInfo.SheetName = sheetName;
			excelGridView.SheetName = sheetName;
			excelGridView.FileName = cells.ExcelFileName;
			this.cellInfoEditor.ExcelFileName = Path.GetFileName(cells.ExcelFileName);
			this.cellInfoEditor.ExcelSheetName = sheetName;
			// The Excel file's folder becomes the starting folder for later file dialogs.
			currentPath = Path.GetDirectoryName(cells.ExcelFileName);
			if(datas.Count > 0)
			{
				this.cellInfoEditor.SetData(datas.ToArray());
			}
			this.cellInfoEditor.SetExcelInfo();
		}

		#region CellInfoEditorのツリービューでノードを選択
		/// <summary>
		/// CellInfoEditorのツリービューでノードを選択
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void cellInfoEditor_TreeViewAfterSelect(object sender, EventArgs e)
		{
			// Ignored until loading has finished. Only entries with InfoKind 2 and non-negative
			// end indices move the grid.
			if(isShow == false)
				return;

			TreeNode node = cellInfoEditor.SelectedNode;
			if(node == null)
				return;
			
			CellInfo info = (CellInfo)node.Tag;
			if(info.InfoKind != 2)	//通常
				return;

			if(info.CellPosition.EndColumnIndex < 0 || info.CellPosition.EndRowIndex < 0)
				return;
			// Equal start and end only move the active cell. Otherwise the selection covers the
			// inclusive range, so start column 1 to end column 3 gives a width of 3.
			if(info.CellPosition.StartColumnIndex == info.CellPosition.EndColumnIndex
				&& info.CellPosition.StartRowIndex == info.CellPosition.EndRowIndex)
			{
				excelGridView.ActiveCellPoint = new Point(info.CellPosition.StartColumnIndex, info.CellPosition.StartRowIndex);
			}
			else
			{
				excelGridView.SelectedCellRegion = new Rectangle(info.CellPosition.StartColumnIndex,
					info.CellPosition.StartRowIndex, info.CellPosition.EndColumnIndex - info.CellPosition.StartColumnIndex + 1,
					info.CellPosition.EndRowIndex - info.CellPosition.StartRowIndex + 1);
			}
		}
		#endregion
	}
}
