/*
 * Holds the designer settings and the CellInfo tree under BookInfo, saves and loads them as XML
 * with XmlSerializer, and turns the tree into source code. LoadFile reads into a temporary
 * instance and copies over every writable property that is not marked XmlIgnore, so this instance
 * keeps its DataSource and FileName. GetCode walks the sheets in order and writes a sheet-select
 * statement for each. It then passes each top-level item to the nested CodeWriter, which
 * recursively adds VB or C# loops and assignments to one StringBuilder.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// セル デザイナの設定とセル情報のツリー。.dsnx ファイル (XML) に保存する。
	/// DataSource と FileName は保存しない。
	/// </summary>
	public class Cells
	{
		public Cells()
		{
			// XmlSerializer also runs this constructor and then replaces BookInfo when the file
			// has one.
			BookInfo = new CellInfo();
			BookInfo.ID = "新しいブック";
		}

		public ReportType ReportType { get; set; }

		[XmlIgnore]
		public DataSet DataSource { get; set; }

		/// <summary>
		/// 開いている .dsnx ファイル名
		/// </summary>
		[XmlIgnore]
		public string FileName { get; set; } = "";

		/// <summary>
		/// 表示している Excel ファイル名
		/// </summary>
		public string ExcelFileName { get; set; } = "";

		public string Keyword { get; set; } = "**";

		public CellInfo BookInfo { get; set; }

		public Language Language { get; set; } = Language.VBNet;

		public ExcelFileType FileType { get; set; } = ExcelFileType.xlsx;

		public string ComponentName { get; set; } = "";

		public string DataSetName { get; set; } = "";

		public string CounterName { get; set; } = "row";

		public OpenType OpenType { get; set; } = OpenType.Overlay;

		public Version Version { get; set; } = Version.ver2010;

		public int SheetCount { get; set; } = 3;

		public string OpenFileName { get; set; } = "";

		public string TemplateName { get; set; } = "";

		public string EmbedVariableName { get; set; } = "";

		public bool CloseBook { get; set; } = true;

		/// <summary>
		/// .dsnx ファイルを読み込み、このインスタンスに設定する
		/// </summary>
		public void LoadFile(string fileName)
		{
			Cells cells;
			using (FileStream stream = File.OpenRead(fileName))
			{
				cells = (Cells)new XmlSerializer(typeof(Cells)).Deserialize(stream);
			}
			foreach (PropertyInfo property in typeof(Cells).GetProperties())
			{
				// Skipping XmlIgnore properties keeps this instance's DataSource and FileName,
				// which the file never holds. Skipping read-only ones avoids a SetValue that would
				// throw.
				if (property.CanWrite && !property.IsDefined(typeof(XmlIgnoreAttribute), false))
					property.SetValue(this, property.GetValue(cells, null), null);
			}
		}

		/// <summary>
		/// .dsnx ファイルに保存する
		/// </summary>
		public void SaveFile(string fileName)
		{
			// UTF8Encoding(false) writes no byte order mark, and append false replaces any
			// existing file.
			using (StreamWriter writer = new StreamWriter(fileName, false, new UTF8Encoding(false)))
			{
				new XmlSerializer(typeof(Cells)).Serialize(writer, this);
			}
		}

		/// <summary>
		/// シートごとにシートを選択し、各項目にデータセットの値を設定するソースコードを生成する
		/// (ファイルのオープンとクローズは DesignInfoDialog.SetDesignInfo が付ける)
		/// </summary>
		public string GetCode(string component, string dataSet, string counter, bool isVB)
		{
			CodeWriter writer = new CodeWriter(component, dataSet, counter, isVB);
			foreach (CellInfo sheet in BookInfo.CellInfoes)
			{
				// An empty SheetName falls back to the ID. The table for the sheet's items stays
				// sheet.ID.
				string name = string.IsNullOrEmpty(sheet.SheetName) ? sheet.ID : sheet.SheetName;
				// For example, component "vbr" and sheet "Sheet1" give vbr.SheetNo =
				// vbr.SheetNo2("Sheet1"), with ";" added for C#.
				writer.Statement(0, string.Format("{0}.SheetNo = {0}.SheetNo2(\"{1}\")", component, name));
				foreach (CellInfo cellInfo in sheet.CellInfoes)
					writer.Write(cellInfo, sheet.ID, null, 0);
			}
			return writer.ToString();
		}

		/// <summary>
		/// GetCode の 1 行ずつの書き出し
		/// </summary>
		private class CodeWriter
		{
			private readonly StringBuilder code = new StringBuilder();
			private readonly string component;
			private readonly string dataSet;
			private readonly string counter;
			private readonly bool isVB;

			public CodeWriter(string component, string dataSet, string counter, bool isVB)
			{
				this.component = component;
				this.dataSet = dataSet;
				this.counter = counter;
				this.isVB = isVB;
			}

			/// <summary>
			/// 項目を書き出す。table はその値の表、loop は囲んでいる繰返しの範囲 (なければ null)
			/// </summary>
			public void Write(CellInfo cellInfo, string table, CellInfo loop, int level)
			{
				// Only the outermost repeating node opens a loop. Inside a loop, loop is not null,
				// so a nested repeating node is walked as a plain group. For example, ID "Detail"
				// and counter "row" give the C# line for (int row = 0; row <
				// ds.Tables["Detail"].Rows.Count; row++).
				if (loop == null && cellInfo.RepeatInfo.RepeatType != RepeatType.None)
				{
					string rows = Table(cellInfo.ID) + ".Rows.Count";
					Line(level, isVB ? string.Format("For {0} As Integer = 0 To {1} - 1", counter, rows) :
						string.Format("for (int {0} = 0; {0} < {1}; {0}++)", counter, rows));
					if (!isVB)
						Line(level, "{");
					// A repeating node with no children is itself the value and reads from its own
					// table inside the loop.
					if (cellInfo.CellInfoes.Count == 0)
						Value(cellInfo, cellInfo.ID, cellInfo, level + 1);
					foreach (CellInfo child in cellInfo.CellInfoes)
						Write(child, cellInfo.ID, cellInfo, level + 1);
					Line(level, isVB ? "Next" : "}");
				}
				else if (cellInfo.CellInfoes.Count > 0)
				{
					// Outside a loop, a group's children read from the group's own table. Inside a
					// loop, they keep the loop's table so they index the same rows.
					foreach (CellInfo child in cellInfo.CellInfoes)
						Write(child, loop == null ? cellInfo.ID : table, loop, level);
				}
				else
				{
					Value(cellInfo, table, loop, level);
				}
			}

			private void Value(CellInfo cellInfo, string table, CellInfo loop, int level)
			{
				CellPosition position = cellInfo.CellPosition;
				string cell;
				string row;
				// Outside a loop, the cell is a fixed address and the value comes from row 0.
				if (loop == null)
				{
					cell = string.Format("Cell(\"{0}\")", position.CellString);
					row = "0";
				}
				else
				{
					// The counter times RepeatLength moves the cell along the repeat axis. For
					// example, with Row repeat, length 2 and sx 1, sy 3, the cell is Pos(1, 3 +
					// row * 2); with Column repeat it is Pos(1 + row * 2, 3).
					string offset = string.Format(" + {0} * {1}", counter, loop.RepeatInfo.RepeatLength);
					cell = loop.RepeatInfo.RepeatType == RepeatType.Row ?
						string.Format("Pos({0}, {1}{2})", position.sx, position.sy, offset) :
						string.Format("Pos({0}{2}, {1})", position.sx, position.sy, offset);
					row = counter;
				}
				// VB indexes with parentheses and C# with brackets, e.g.
				// ds.Tables["Detail"].Rows[row]["Price"].
				string value = isVB ? string.Format("{0}.Rows({1})(\"{2}\")", Table(table), row, cellInfo.ID) :
					string.Format("{0}.Rows[{1}][\"{2}\"]", Table(table), row, cellInfo.ID);
				Statement(level, string.Format("{0}.{1}.Value = {2}", component, cell, value));
			}

			private string Table(string table)
			{
				return string.Format(isVB ? "{0}.Tables(\"{1}\")" : "{0}.Tables[\"{1}\"]", dataSet, table);
			}

			public void Statement(int level, string text)
			{
				// Only statements get ";" in C#. Loop headers and braces go straight to Line, so
				// they get none.
				Line(level, isVB ? text : text + ";");
			}

			private void Line(int level, string text)
			{
				// Each level adds one tab, and every line ends in CRLF.
				code.Append('\t', level).Append(text).Append("\r\n");
			}

			public override string ToString()
			{
				return code.ToString();
			}
		}
	}
}
