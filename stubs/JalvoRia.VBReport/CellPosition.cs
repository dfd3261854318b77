// Replacement for the core workbook library (JalvoRia.VBReport): cell positions.
using System.ComponentModel;
using System.Xml.Serialization;

namespace JalvoRia.VBReport
{
	/// <summary>
	/// Excel のファイル形式。小文字と Excel97_03 は同じ値の別名。
	/// </summary>
	public enum ExcelFileType
	{
		Xls,
		Xlsx,
		xls = Xls,
		xlsx = Xlsx,
		Excel97_03 = Xls
	}

	/// <summary>
	/// セル位置 (0 から始まる開始 / 終了の列・行、終了を含む)
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CellPosition
	{
		public int sx;
		public int sy;
		public int ex;
		public int ey;
		public string VarName;
		private bool rangeCell;

		public CellPosition()
		{
		}

		public CellPosition(int col, int row) : this(col, row, col, row)
		{
		}

		public CellPosition(int sx, int sy, int ex, int ey)
		{
			this.sx = sx;
			this.sy = sy;
			this.ex = ex;
			this.ey = ey;
		}

		[XmlIgnore, DisplayName("開始列番号")]
		public int StartColumnIndex
		{
			get { return sx; }
			set { sx = value; }
		}

		[XmlIgnore, DisplayName("開始行番号")]
		public int StartRowIndex
		{
			get { return sy; }
			set { sy = value; }
		}

		[XmlIgnore, DisplayName("終了列番号")]
		public int EndColumnIndex
		{
			get { return ex; }
			set { ex = value; }
		}

		[XmlIgnore, DisplayName("終了行番号")]
		public int EndRowIndex
		{
			get { return ey; }
			set { ey = value; }
		}

		[DisplayName("範囲")]
		public bool RangeCell
		{
			get { return rangeCell; }
			set { rangeCell = value; }
		}

		/// <summary>
		/// A1 形式のセル位置 ((1, 2) は B3、範囲は B3:D5)
		/// </summary>
		[Browsable(false)]
		public string CellString
		{
			get
			{
				string start = ColumnName(sx) + (sy + 1).ToString();
				if (sx == ex && sy == ey)
					return start;
				return start + ":" + ColumnName(ex) + (ey + 1).ToString();
			}
		}

		public override string ToString()
		{
			return CellString;
		}

		private static string ColumnName(int col)
		{
			string name = "";
			for (int n = col + 1; n > 0; n = (n - 1) / 26)
				name = (char)('A' + (n - 1) % 26) + name;
			return name;
		}
	}
}
