using System.Collections.Generic;

using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// ドロップ (または選択) されたセル範囲。位置は 1 から始まり、単一セルは ex = ey = -1、
	/// 行 / 列全体はその軸が 0、位置がなければ sx / sy が -1。
	/// </summary>
	public class DropData
	{
		public string fileName = "";
		public string sheetName = "";
		public string cell = "";
		public int sx = -1;
		public int sy = -1;
		public int ex = -1;
		public int ey = -1;
		public ExcelFileType fileType;
		public CellType cellType;
		public DataType dataType;
		public List<MergeCell> mergeCell = new List<MergeCell>();

		public DropData(ExcelFileType fileType, CellType cellType)
		{
			this.fileType = fileType;
			this.cellType = cellType;
		}
	}

	/// <summary>
	/// マージ範囲 (1 から始まる開始位置とセル数)
	/// </summary>
	public class MergeCell
	{
		public int posX;
		public int posY;
		public int countX;
		public int countY;

		public MergeCell(int posX, int posY, int countX, int countY)
		{
			this.posX = posX;
			this.posY = posY;
			this.countX = countX;
			this.countY = countY;
		}
	}

	/// <summary>
	/// 変数名のセル (1 から始まる位置)
	/// </summary>
	public class VariableData
	{
		public string name;
		public int x;
		public int y;
	}
}
