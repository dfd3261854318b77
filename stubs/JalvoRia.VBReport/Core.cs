// Replacement for the core workbook library (JalvoRia.VBReport): opens a workbook for reading
// and turns its sheets into view data (sizes, merges, cell styles, fonts, texts) for the
// designer's grid. The reading itself is handed to NPOI.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace JalvoRia.VBReport
{
	public enum StreamMode
	{
		HEADER
	}

	/// <summary>
	/// 開いているブックと現在のシート
	/// </summary>
	public class BookCore
	{
		internal readonly CoreComponent Component;

		internal BookCore(CoreComponent component)
		{
			Component = component;
		}

		internal IWorkbook Workbook
		{
			get { return Component.Workbook; }
		}

		public string SheetName
		{
			get { return Component.SheetName; }
		}
	}

	/// <summary>
	/// xlsx のブック (色は 0x00BBGGRR)
	/// </summary>
	public class XlsxCore : BookCore
	{
		internal XlsxCore(CoreComponent component) : base(component)
		{
		}
	}

	/// <summary>
	/// xls のブック (色はパレットのインデックス)
	/// </summary>
	public class XlsCore : BookCore
	{
		internal XlsCore(CoreComponent component) : base(component)
		{
		}
	}

	public class CoreComponent
	{
		internal IWorkbook Workbook;

		public ExcelFileType ExcelFileType { get; set; }

		public XlsxCore XlsxCore { get; private set; }

		public XlsCore XlsCore { get; private set; }

		public void OpenBook(string fileName, string password)
		{
			using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				MemoryStream stream = new MemoryStream();
				file.CopyTo(stream);
				stream.Position = 0;
				Workbook = ExcelFileType == ExcelFileType.Xls ? (IWorkbook)new HSSFWorkbook(stream) : new XSSFWorkbook(stream);
			}
			XlsxCore = new XlsxCore(this);
			XlsCore = new XlsCore(this);
			SheetNo = 0;
		}

		public void CloseBook(bool save)
		{
			if (Workbook != null)
				Workbook.Close();
			Workbook = null;
		}

		public int SheetCount
		{
			get { return Workbook.NumberOfSheets; }
		}

		public int SheetNo { get; set; }

		public string SheetName
		{
			get { return SheetNo >= 0 && SheetNo < SheetCount ? Workbook.GetSheetName(SheetNo) : ""; }
		}

		/// <summary>
		/// シート名のインデックス (なければ -1)
		/// </summary>
		public int SheetNo2(string name)
		{
			return Workbook.GetSheetIndex(name);
		}

		/// <summary>
		/// 現在のシートで ** で始まるセル (終了はマージ範囲の終わり)
		/// </summary>
		public CellPosition[] GetVarNames()
		{
			ISheet sheet = Workbook.GetSheetAt(SheetNo);
			List<CellPosition> list = new List<CellPosition>();
			for (int r = 0; r <= sheet.LastRowNum; r++)
			{
				IRow row = sheet.GetRow(r);
				if (row == null)
					continue;
				foreach (ICell cell in row.Cells)
				{
					if (cell.CellType != CellType.String || !cell.StringCellValue.StartsWith("**"))
						continue;
					CellRangeAddress merge = sheet.MergedRegions.FirstOrDefault(m => m.FirstRow == r && m.FirstColumn == cell.ColumnIndex);
					CellPosition position = merge == null ? new CellPosition(cell.ColumnIndex, r) :
						new CellPosition(merge.FirstColumn, merge.FirstRow, merge.LastColumn, merge.LastRow);
					position.VarName = cell.StringCellValue;
					list.Add(position);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// ブックの名前の定義
		/// </summary>
		public string[] RangeNames()
		{
			return Workbook.GetAllNames().Where(n => !n.IsFunctionName).Select(n => n.NameName).ToArray();
		}

		/// <summary>
		/// 名前が現在のシートで指す範囲 (X / Y は開始列 / 行、Width / Height は終了列 / 行)
		/// </summary>
		public Rectangle[] NameRangePos(string name)
		{
			List<Rectangle> list = new List<Rectangle>();
			SpreadsheetVersion version = ExcelFileType == ExcelFileType.Xls ? SpreadsheetVersion.EXCEL97 : SpreadsheetVersion.EXCEL2007;
			foreach (IName definedName in Workbook.GetNames(name))
			{
				try
				{
					foreach (string part in definedName.RefersToFormula.Split(','))
					{
						AreaReference area = new AreaReference(part, version);
						string sheetName = area.FirstCell.SheetName ?? definedName.SheetName;
						if (string.Compare(sheetName, SheetName, true) != 0)
							continue;
						list.Add(new Rectangle(area.FirstCell.Col, area.FirstCell.Row, area.LastCell.Col, area.LastCell.Row));
					}
				}
				catch (Exception)
				{
					// #REF! などの範囲を指さない名前
				}
			}
			return list.ToArray();
		}
	}

	public class TextInfo
	{
		public string text = "";
	}

	public class PageData
	{
	}

	public class FontInfo
	{
		public string fontName;
		public double fontPoint;
		public int fontStyle;
		public int fontColor;
	}

	/// <summary>
	/// セルの書式 (コードは BIFF のレコードの値)
	/// </summary>
	public class CellAttrInfo
	{
		public short alc;
		public short alcV;
		public short dgLeft;
		public short dgRight;
		public short dgTop;
		public short dgBottom;
		public short dgDiag;
		public short grbitDiag;
		public int icvLeft;
		public int icvRight;
		public int icvTop;
		public int icvBottom;
		public int icvDiag;
		public short fls;
		public int icvFore;
		public int icvBack;
		public int ifnt;
	}

	/// <summary>
	/// セル 1 つ分 (start は X / Y が開始列 / 行、Width / Height が終了列 / 行)
	/// </summary>
	public class CellData
	{
		public Rectangle start;
		public int type;
		public int pos;
	}

	public class ViewData
	{
		public string sheetName;
		public double[] cellWidth;
		public double[] cellHeight;
		public List<Rectangle> mergeRectArray;
		public List<CellData> cellData = new List<CellData>();
		public List<CellAttrInfo> attrInfo = new List<CellAttrInfo>();
		public List<FontInfo> fontInfo = new List<FontInfo>();
	}

	/// <summary>
	/// シートごとの ViewData と、セルごとのレコード (書式番号、種類、テキスト数、テキスト) のストリーム
	/// </summary>
	public class Document
	{
		private readonly MemoryStream stream = new MemoryStream();
		private readonly BinaryWriter writer;
		private readonly BinaryReader reader;
		private readonly Dictionary<int, Color> palette = new Dictionary<int, Color>();

		public Document(string name, StreamMode mode)
		{
			writer = new BinaryWriter(stream);
			reader = new BinaryReader(stream);
		}

		public ExcelFileType ExcelFileType { get; set; }

		public List<ViewData> ViewData { get; } = new List<ViewData>();

		/// <summary>
		/// 開いているブックの全シートの ViewData を作り、シート数を返す
		/// </summary>
		public int SetViewData(BookCore core)
		{
			IWorkbook workbook = core.Workbook;
			bool xls = workbook is HSSFWorkbook;
			if (xls)
			{
				HSSFPalette custom = ((HSSFWorkbook)workbook).GetCustomPalette();
				for (short i = 8; i < 64; i++)
				{
					NPOI.HSSF.Util.HSSFColor color = custom.GetColor(i);
					if (color != null)
					{
						byte[] rgb = color.GetTriplet();
						palette[i] = Color.FromArgb(rgb[0], rgb[1], rgb[2]);
					}
				}
			}
			List<CellAttrInfo> attrInfo = new List<CellAttrInfo>();
			for (int i = 0; i < workbook.NumCellStyles; i++)
				attrInfo.Add(Attr(workbook.GetCellStyleAt(i), xls));
			List<FontInfo> fontInfo = new List<FontInfo>();
			for (int i = 0; i <= workbook.NumberOfFonts; i++)
			{
				try
				{
					fontInfo.Add(Font(workbook.GetFontAt((short)i), xls));
				}
				catch (Exception)
				{
					fontInfo.Add(fontInfo.Count > 0 ? fontInfo[0] : new FontInfo { fontName = "Arial", fontPoint = 10 });
				}
			}

			DataFormatter formatter = new DataFormatter();
			for (int s = 0; s < workbook.NumberOfSheets; s++)
			{
				ISheet sheet = workbook.GetSheetAt(s);
				ViewData data = new ViewData { sheetName = sheet.SheetName, attrInfo = attrInfo, fontInfo = fontInfo };
				data.mergeRectArray = sheet.MergedRegions
					.Select(m => new Rectangle(m.FirstColumn, m.FirstRow, m.LastColumn, m.LastRow))
					.OrderBy(r => r.Y).ThenBy(r => r.X).ToList();
				int lastColumn = -1;
				for (int r = 0; r <= sheet.LastRowNum; r++)
				{
					IRow row = sheet.GetRow(r);
					if (row != null)
						lastColumn = Math.Max(lastColumn, row.LastCellNum - 1);
				}
				foreach (Rectangle merge in data.mergeRectArray)
					lastColumn = Math.Max(lastColumn, merge.Width);
				int lastRow = sheet.PhysicalNumberOfRows == 0 && data.mergeRectArray.Count == 0 ? -1 :
					Math.Max(sheet.LastRowNum, data.mergeRectArray.Select(m => m.Height).DefaultIfEmpty(0).Max());

				data.cellWidth = new double[lastColumn + 1];
				for (int c = 0; c <= lastColumn; c++)
					data.cellWidth[c] = sheet.IsColumnHidden(c) ? 0 : Math.Round(sheet.GetColumnWidthInPixels(c));
				data.cellHeight = new double[lastRow + 1];
				for (int r = 0; r <= lastRow; r++)
				{
					IRow row = sheet.GetRow(r);
					float points = row == null ? sheet.DefaultRowHeightInPoints : row.HeightInPoints;
					data.cellHeight[r] = row != null && row.ZeroHeight ? 0 : Math.Round(points * 96 / 72);
				}

				for (int r = 0; r <= sheet.LastRowNum; r++)
				{
					IRow row = sheet.GetRow(r);
					if (row == null)
						continue;
					foreach (ICell cell in row.Cells.OrderBy(c => c.ColumnIndex))
					{
						int merge = data.mergeRectArray.FindIndex(m => m.X == cell.ColumnIndex && m.Y == r);
						Rectangle start = merge >= 0 ? data.mergeRectArray[merge] : new Rectangle(cell.ColumnIndex, r, cell.ColumnIndex, r);
						int type;
						string text = Text(cell, formatter, out type);
						data.cellData.Add(new CellData { start = start, type = type, pos = (int)stream.Position });
						writer.Write((int)cell.CellStyle.Index);
						writer.Write(type);
						writer.Write(type == 0 ? 0 : 1);
						if (type != 0)
							writer.Write(text);
					}
				}
				ViewData.Add(data);
			}
			return ViewData.Count;
		}

		private static string Text(ICell cell, DataFormatter formatter, out int type)
		{
			CellType cellType = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
			switch (cellType)
			{
				case CellType.String:
					type = 1;
					return cell.StringCellValue;
				case CellType.Numeric:
					type = 2;
					return formatter.FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
				case CellType.Boolean:
					type = 3;
					return cell.BooleanCellValue ? "TRUE" : "FALSE";
				case CellType.Error:
					type = 4;
					return FormulaError.ForInt(cell.ErrorCellValue).String;
				default:
					type = 0;
					return "";
			}
		}

		private static CellAttrInfo Attr(ICellStyle style, bool xls)
		{
			CellAttrInfo info = new CellAttrInfo();
			XSSFCellStyle x = style as XSSFCellStyle;
			// 罫線は applyBorder がなくても書式の罫線 (borderId) で引く
			if (x != null)
				x.GetCoreXf().applyBorder = true;
			info.alc = (short)style.Alignment;
			info.alcV = (short)Math.Max(0, (int)style.VerticalAlignment);
			info.dgLeft = (short)style.BorderLeft;
			info.dgRight = (short)style.BorderRight;
			info.dgTop = (short)style.BorderTop;
			info.dgBottom = (short)style.BorderBottom;
			info.dgDiag = (short)style.BorderDiagonalLineStyle;
			info.grbitDiag = (short)style.BorderDiagonal;
			// 種類のないパターン (<patternFill/>) は塗りつぶしなし
			info.fls = x != null && x.GetCTFill().patternFill?.patternType == null ? (short)0 : (short)style.FillPattern;
			info.ifnt = style.FontIndex;
			info.icvLeft = xls ? style.LeftBorderColor : Rgb(x.LeftBorderXSSFColor, 0);
			info.icvRight = xls ? style.RightBorderColor : Rgb(x.RightBorderXSSFColor, 0);
			info.icvTop = xls ? style.TopBorderColor : Rgb(x.TopBorderXSSFColor, 0);
			info.icvBottom = xls ? style.BottomBorderColor : Rgb(x.BottomBorderXSSFColor, 0);
			info.icvDiag = xls ? style.BorderDiagonalColor : Rgb(x.DiagonalBorderXSSFColor, 0);
			info.icvFore = xls ? style.FillForegroundColor : Rgb(x.FillForegroundXSSFColor, 0);
			info.icvBack = xls ? style.FillBackgroundColor : Rgb(x.FillBackgroundXSSFColor, 0xFFFFFF);
			// 単色の塗りつぶしは前景色で塗られる
			if (info.fls == 1)
				info.icvBack = info.icvFore;
			return info;
		}

		private static FontInfo Font(IFont font, bool xls)
		{
			FontInfo info = new FontInfo();
			info.fontName = font.FontName;
			info.fontPoint = font.FontHeightInPoints;
			info.fontStyle = (font.IsBold ? 1 : 0) | (font.IsItalic ? 2 : 0) | (font.IsStrikeout ? 4 : 0);
			info.fontColor = xls ? font.Color : Rgb(((XSSFFont)font).GetXSSFColor(), 0);
			return info;
		}

		/// <summary>
		/// xlsx の色を 0x00BBGGRR にする (自動や指定なしは automatic)
		/// </summary>
		private static int Rgb(XSSFColor color, int automatic)
		{
			if (color == null || color.IsAuto)
				return automatic;
			byte[] rgb = color.GetRgbWithTint() ?? color.RGB;
			if (rgb == null)
				return automatic;
			int offset = rgb.Length == 4 ? 1 : 0;
			return rgb[offset] | rgb[offset + 1] << 8 | rgb[offset + 2] << 16;
		}

		/// <summary>
		/// 書き込みを終え、読み出しに移る
		/// </summary>
		public void Close()
		{
			writer.Flush();
			stream.Position = 0;
		}

		public long Seek(long offset, SeekOrigin origin)
		{
			return stream.Seek(offset, origin);
		}

		public void Read(ref int value)
		{
			value = reader.ReadInt32();
		}

		public int GetTextInfoCount()
		{
			return reader.ReadInt32();
		}

		public void ReadTextInfo(TextInfo[] textInfo)
		{
			foreach (TextInfo info in textInfo)
				info.text = reader.ReadString();
		}

		/// <summary>
		/// xls のパレットの色 (64 以上は自動の色)
		/// </summary>
		public Color GetPalette(int index)
		{
			Color color;
			if (palette.TryGetValue(index, out color))
				return color;
			switch (index)
			{
				case 1: return Color.White;
				case 2: return Color.Red;
				case 3: return Color.Lime;
				case 4: return Color.Blue;
				case 5: return Color.Yellow;
				case 6: return Color.Magenta;
				case 7: return Color.Cyan;
				case 65: return Color.White;
				default: return Color.Black;
			}
		}
	}

	/// <summary>
	/// 描画の補助。パターンの塗りつぶしの画像を作る。SetDpi と MakeItem はページの組み立てに使う
	/// もので、ここでは何もしない。
	/// </summary>
	public class View
	{
		// パターン (fls 2..18) の 8x8 のビット (1 が前景色)
		private static readonly byte[][] patterns =
		{
			new byte[] { 0xAA, 0x55, 0xAA, 0x55, 0xAA, 0x55, 0xAA, 0x55 },
			new byte[] { 0x77, 0xDD, 0x77, 0xDD, 0x77, 0xDD, 0x77, 0xDD },
			new byte[] { 0x88, 0x22, 0x88, 0x22, 0x88, 0x22, 0x88, 0x22 },
			new byte[] { 0xFF, 0xFF, 0x00, 0x00, 0xFF, 0xFF, 0x00, 0x00 },
			new byte[] { 0xCC, 0xCC, 0xCC, 0xCC, 0xCC, 0xCC, 0xCC, 0xCC },
			new byte[] { 0xCC, 0x66, 0x33, 0x99, 0xCC, 0x66, 0x33, 0x99 },
			new byte[] { 0x33, 0x66, 0xCC, 0x99, 0x33, 0x66, 0xCC, 0x99 },
			new byte[] { 0x99, 0x66, 0x66, 0x99, 0x99, 0x66, 0x66, 0x99 },
			new byte[] { 0x99, 0xFF, 0x66, 0xFF, 0x99, 0xFF, 0x66, 0xFF },
			new byte[] { 0xFF, 0x00, 0x00, 0x00, 0xFF, 0x00, 0x00, 0x00 },
			new byte[] { 0x88, 0x88, 0x88, 0x88, 0x88, 0x88, 0x88, 0x88 },
			new byte[] { 0x88, 0x44, 0x22, 0x11, 0x88, 0x44, 0x22, 0x11 },
			new byte[] { 0x11, 0x22, 0x44, 0x88, 0x11, 0x22, 0x44, 0x88 },
			new byte[] { 0xFF, 0x88, 0x88, 0x88, 0xFF, 0x88, 0x88, 0x88 },
			new byte[] { 0x81, 0x42, 0x24, 0x18, 0x18, 0x24, 0x42, 0x81 },
			new byte[] { 0x80, 0x00, 0x08, 0x00, 0x80, 0x00, 0x08, 0x00 },
			new byte[] { 0x80, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00, 0x00 },
		};

		public Document Document { get; set; }

		public void SetDpi(int x, int y)
		{
		}

		public void MakeItem(ViewData viewData, int sheetIndex, ref List<PageData> pageData)
		{
		}

		/// <summary>
		/// パターン fls を前景色 fore と背景色 back で描いた 8x8 の画像
		/// </summary>
		public Bitmap GetPattern(short fls, int fore, int back)
		{
			if (fls < 2 || fls - 2 >= patterns.Length)
				return null;
			Color foreColor = ToColor(fore), backColor = ToColor(back);
			byte[] bits = patterns[fls - 2];
			Bitmap bitmap = new Bitmap(8, 8);
			for (int y = 0; y < 8; y++)
				for (int x = 0; x < 8; x++)
					bitmap.SetPixel(x, y, (bits[y] & (0x80 >> x)) != 0 ? foreColor : backColor);
			return bitmap;
		}

		private Color ToColor(int value)
		{
			if (Document != null && Document.ExcelFileType == ExcelFileType.Xls)
				return Document.GetPalette(value);
			return Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
		}
	}
}
