/*
 * Reads the "Link" and "DataInterchangeFormat" formats of a drag from Excel. GetDropData splits
 * the Link text on NUL characters. It takes the book and sheet from the second part and the R1C1
 * range from the third, and stores them as 1-based positions in a DropData. GetVariableData calls
 * GetDropData to find the top-left cell, then walks the DIF cells from there. ReadText turns
 * string, byte array or stream data into text with the system default encoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using JalvoRia.VBReport;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// Excel からドラッグされたセルのデータ (Link 形式と DataInterchangeFormat 形式) を読む
	/// </summary>
	public static class ExcelDrop
	{
		/// <summary>
		/// Link 形式 (アプリケーション、[ブック]シート、R1C1 形式の範囲) からドロップ位置を取得する
		/// </summary>
		public static DropData GetDropData(DragEventArgs e)
		{
			string link = ReadText(e.Data, "Link");
			// With no Link data, parts is empty, so the topic, file name and sheet name all end up
			// "".
			string[] parts = link == null ? new string[0] : link.Split('\0');
			string topic = parts.Length > 1 ? parts[1] : "";
			Match book = Regex.Match(topic, @"\[([^\]]*)\]");
			// A topic such as "[Book1.xlsx]Sheet1" gives file "Book1.xlsx" and sheet "Sheet1". A
			// topic with no brackets is used whole as the file name, and the sheet is "".
			string fileName = book.Success ? book.Groups[1].Value : topic;
			DropData dropData = new DropData(
				string.Compare(Path.GetExtension(fileName), ".xls", true) == 0 ? ExcelFileType.Xls : ExcelFileType.Xlsx,
				CellType.CELL);
			dropData.fileName = fileName;
			int bracket = topic.IndexOf(']');
			dropData.sheetName = bracket < 0 ? "" : topic.Substring(bracket + 1);

			Match match = Regex.Match(parts.Length > 2 ? parts[2] : "",
				@"^(?:R(\d+))?(?:C(\d+))?(?::(?:R(\d+))?(?:C(\d+))?)?$");
			if (!match.Success || (!match.Groups[1].Success && !match.Groups[2].Success))
				return dropData;

			// A missing column means whole rows and a missing row means whole columns. Number
			// gives 0 for the missing axis, which is the DropData convention.
			bool wholeRow = !match.Groups[2].Success;
			bool wholeColumn = !match.Groups[1].Success;
			int sy = Number(match.Groups[1]), sx = Number(match.Groups[2]);
			int ey = match.Groups[3].Success ? Number(match.Groups[3]) : sy;
			int ex = match.Groups[4].Success ? Number(match.Groups[4]) : sx;
			dropData.sx = sx;
			dropData.sy = sy;
			if (wholeRow || wholeColumn)
			{
				dropData.ex = ex;
				dropData.ey = ey;
				// For example, "R3:R5" gives sy 3, ey 5, sx = ex = 0 and cell "3:5". A lone "R3"
				// gives "3:3".
				dropData.cell = wholeRow ? sy + ":" + ey : ColumnName(sx) + ":" + ColumnName(ex);
			}
			else if (sx == ex && sy == ey)
			{
				// A single cell keeps ex and ey at -1. CellPosition is 0-based, hence the minus 1.
				dropData.cell = new CellPosition(sx - 1, sy - 1).CellString;
			}
			else
			{
				dropData.ex = ex;
				dropData.ey = ey;
				dropData.cell = new CellPosition(sx - 1, sy - 1, ex - 1, ey - 1).CellString;
			}
			return dropData;
		}

		/// <summary>
		/// DataInterchangeFormat のセルのうち keyword で始まるものを、Link の開始位置からの位置で返す
		/// </summary>
		public static VariableData[] GetVariableData(DragEventArgs e, string keyword, bool deleteKeyword)
		{
			List<VariableData> list = new List<VariableData>();
			string dif = ReadText(e.Data, "DataInterchangeFormat");
			if (dif == null)
				return list.ToArray();
			DropData dropData = GetDropData(e);
			// A missing position is -1, so it is clamped to 1.
			int left = Math.Max(dropData.sx, 1), top = Math.Max(dropData.sy, 1);

			string[] lines = dif.Replace("\r\n", "\n").Split('\n');
			// DIF entries are pairs of lines: a type line, then a value line. If there is no
			// "DATA" line, IndexOf gives -1, i is 2 and the loop never runs. Otherwise i lands on
			// the first "-1," pair, which moves row from -1 to 0.
			int i = Array.IndexOf(lines, "DATA") + 3;
			int row = -1, col = 0;
			for (; i > 2 && i + 1 < lines.Length; i += 2)
			{
				string value = lines[i + 1];
				// A "-1," pair is either BOT, which starts a new row, or EOD, which ends the data.
				if (lines[i].StartsWith("-1,"))
				{
					if (value == "EOD")
						break;
					row++;
					col = 0;
					continue;
				}
				// Only quoted string cells ("1,") are checked. Their outer quotes are removed and
				// doubled quotes are undoubled. Other cells still move col on.
				if (lines[i].StartsWith("1,") && value.Length >= 2 && value[0] == '"')
				{
					string text = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
					if (text.StartsWith(keyword))
					{
						VariableData data = new VariableData();
						// For example, keyword "**" and "**Price" in the third cell of the second
						// row, with left 2 and top 5, give name "Price" (when deleteKeyword is
						// true), x 4 and y 6.
						data.name = deleteKeyword ? text.Substring(keyword.Length) : text;
						data.x = left + col;
						data.y = top + row;
						list.Add(data);
					}
				}
				col++;
			}
			return list.ToArray();
		}

		private static string ReadText(IDataObject data, string format)
		{
			if (!data.GetDataPresent(format))
				return null;
			object value = data.GetData(format);
			if (value is string)
				return (string)value;
			byte[] bytes = value as byte[];
			Stream stream = value as Stream;
			if (stream != null)
			{
				// Rewinding when possible makes the stream read from its start even if it was read
				// before.
				if (stream.CanSeek)
					stream.Position = 0;
				using (MemoryStream memory = new MemoryStream())
				{
					stream.CopyTo(memory);
					bytes = memory.ToArray();
				}
			}
			// Trailing NUL characters from the clipboard buffer are removed.
			return bytes == null ? null : Encoding.Default.GetString(bytes).TrimEnd('\0');
		}

		private static int Number(Group group)
		{
			return group.Success ? int.Parse(group.Value) : 0;
		}

		private static string ColumnName(int column)
		{
			// Removes the digits from the address of row index 0, which leaves only the column
			// letters.
			return Regex.Replace(new CellPosition(column - 1, 0).CellString, @"\d", "");
		}
	}
}
