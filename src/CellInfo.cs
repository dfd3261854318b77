/*
 * Defines the report settings enums and CellInfo, a node whose CellInfoes list builds the book,
 * sheet and item tree edited in the designer. CellValue and RepeatInfo are expandable in a
 * property grid, and their ToString gives the summary text shown there. Clone gives each copy its
 * own position, repeat and value objects and a new child list, but that list holds the same child
 * nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// 帳票の種類
	/// </summary>
	public enum ReportType
	{
		PageReport,
		SectionReport
	}

	/// <summary>
	/// 生成するソースコードの言語
	/// </summary>
	public enum Language
	{
		VBNet,
		CSharp,
		/// <summary>
		/// VB has the same underlying value as VBNet, so the two compare equal.
		/// </summary>
		VB = VBNet
	}

	/// <summary>
	/// ファイル処理 (DesignInfoDialog のコンボの順)
	/// </summary>
	public enum OpenType
	{
		Create,
		Overlay,
		Embed,
		OverWrite,
		Read
	}

	/// <summary>
	/// 作成する Excel のバージョン (DesignInfoDialog のコンボの順、インデックス + 2)
	/// </summary>
	public enum Version
	{
		/// <summary>
		/// Starting at 2 makes each value the combo index plus 2, e.g. ver2010 is 4 and sits at
		/// index 2.
		/// </summary>
		ver2003 = 2,
		ver2007,
		ver2010,
		ver2013,
		ver2013S,
		ver2016,
		ver2016S
	}

	/// <summary>
	/// 繰返しの方向
	/// </summary>
	public enum RepeatType
	{
		None,
		Row,
		Column
	}

	/// <summary>
	/// セル情報の元になったもの (セル、変数名、セル名、明細)
	/// </summary>
	public enum CellType
	{
		CELL,
		VARNAME,
		CELLNAME,
		Detail
	}

	/// <summary>
	/// 値の種類 (Value は単一の値、Object は子のセルが値になる範囲)
	/// </summary>
	public enum DataType
	{
		Value,
		Object
	}

	/// <summary>
	/// 値の設定
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CellValue
	{
		[DisplayName("値の種類")]
		public DataType DataType { get; set; }

		/// <summary>
		/// Kept out of the XML and hidden in the property grid, so only DataType is saved and
		/// shown.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public DataSet DataSource { get; set; }

		public override string ToString()
		{
			return DataType.ToString();
		}
	}

	/// <summary>
	/// 繰返しの設定
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RepeatInfo
	{
		[DisplayName("繰返し方向")]
		public RepeatType RepeatType { get; set; }

		[DisplayName("繰返し間隔")]
		public int RepeatLength { get; set; }

		public override string ToString()
		{
			// For example, None gives "None", and Row with length 3 gives "Row, 3".
			return RepeatType == RepeatType.None ? RepeatType.ToString() : RepeatType + ", " + RepeatLength;
		}
	}

	/// <summary>
	/// ツリーの 1 ノード分のセル情報 (ブック、シート、セクション、項目)。
	/// InfoKind: -1 / 0 ブック、1 シート、2 項目 / 明細、3 ヘッダ、4 フッタ
	/// </summary>
	public class CellInfo : ICloneable
	{
		[DisplayName("ID")]
		public string ID { get; set; } = "";

		[Browsable(false)]
		public int InfoKind { get; set; }

		[DisplayName("シート名")]
		public string SheetName { get; set; } = "";

		[DisplayName("セル位置")]
		public CellPosition CellPosition { get; set; } = new CellPosition();

		[DisplayName("繰返し")]
		public RepeatInfo RepeatInfo { get; set; } = new RepeatInfo();

		[DisplayName("値")]
		public CellValue CellValue { get; set; } = new CellValue();

		[DisplayName("種類")]
		public CellType CellType { get; set; }

		[Browsable(false)]
		public List<CellInfo> CellInfoes { get; set; } = new List<CellInfo>();

		public object Clone()
		{
			// MemberwiseClone copies the strings and enums. The reference members are then
			// replaced, so editing the copy's position, repeat or value leaves the original alone.
			CellInfo cellInfo = (CellInfo)MemberwiseClone();
			CellPosition p = CellPosition;
			cellInfo.CellPosition = new CellPosition(p.sx, p.sy, p.ex, p.ey) { RangeCell = p.RangeCell, VarName = p.VarName };
			cellInfo.RepeatInfo = new RepeatInfo { RepeatType = RepeatInfo.RepeatType, RepeatLength = RepeatInfo.RepeatLength };
			// DataSource is still the same DataSet object in both.
			cellInfo.CellValue = new CellValue { DataType = CellValue.DataType, DataSource = CellValue.DataSource };
			// The list is new, so adding or removing children affects only one tree, but each
			// child is shared, so editing a child is seen through both.
			cellInfo.CellInfoes = new List<CellInfo>(CellInfoes);
			return cellInfo;
		}
	}
}
