// Replacement for the core workbook library (JalvoRia.VBReport): workbook reading.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace JalvoRia.VBReport
{
	public enum StreamMode
	{
		HEADER
	}

	public class BookCore
	{
		public string SheetName { get { throw new NotImplementedException(); } }
	}

	public class XlsxCore : BookCore
	{
	}

	public class XlsCore : BookCore
	{
	}

	public class CoreComponent
	{
		public ExcelFileType ExcelFileType { get; set; }
		public XlsxCore XlsxCore { get { throw new NotImplementedException(); } }
		public XlsCore XlsCore { get { throw new NotImplementedException(); } }
		public int SheetCount { get { throw new NotImplementedException(); } }
		public int SheetNo { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
		public string SheetName { get { throw new NotImplementedException(); } }
		public void OpenBook(string fileName, string password) { throw new NotImplementedException(); }
		public void CloseBook(bool save) { throw new NotImplementedException(); }
		public int SheetNo2(string name) { throw new NotImplementedException(); }
		public CellPosition[] GetVarNames() { throw new NotImplementedException(); }
		public string[] RangeNames() { throw new NotImplementedException(); }
		public Rectangle[] NameRangePos(string name) { throw new NotImplementedException(); }
	}

	public class TextInfo
	{
		public string text;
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

	public class Document
	{
		public Document(string name, StreamMode mode) { }
		public ExcelFileType ExcelFileType { get; set; }
		public List<ViewData> ViewData { get; } = new List<ViewData>();
		public int SetViewData(BookCore core) { throw new NotImplementedException(); }
		public void Close() { throw new NotImplementedException(); }
		public long Seek(long offset, SeekOrigin origin) { throw new NotImplementedException(); }
		public void Read(ref int value) { throw new NotImplementedException(); }
		public int GetTextInfoCount() { throw new NotImplementedException(); }
		public void ReadTextInfo(TextInfo[] textInfo) { throw new NotImplementedException(); }
		public Color GetPalette(int index) { throw new NotImplementedException(); }
	}

	public class View
	{
		public Document Document { get; set; }
		public void SetDpi(int x, int y) { }
		public void MakeItem(ViewData viewData, int sheetIndex, ref List<PageData> pageData) { }
		public Bitmap GetPattern(short fls, int fore, int back) { throw new NotImplementedException(); }
	}
}
