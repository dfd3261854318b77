/*
 * Fills a combo box from SheetNames and returns the chosen sheet and the two check box choices;
 * setting SheetNames preselects the first name, and an empty array leaves SheetName null.
 */
using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// 表示するシートと、変数名・セル名を項目にするかを選ぶダイアログ
	/// </summary>
	public partial class SelectSheetDialog : Form
	{
		public SelectSheetDialog()
		{
			InitializeComponent();
		}

		public string[] SheetNames
		{
			set
			{
				comboBoxSheet.Items.Clear();
				comboBoxSheet.Items.AddRange(value);
				if (value.Length > 0)
					comboBoxSheet.SelectedIndex = 0;
			}
		}

		public string SheetName
		{
			get { return (string)comboBoxSheet.SelectedItem; }
		}

		/// <summary>
		/// 変数名 (キーワードで始まるセル) を項目にするかどうか
		/// </summary>
		public bool IsVarName
		{
			get { return checkBoxVarName.Checked; }
		}

		/// <summary>
		/// セル名 (名前の定義) を項目にするかどうか
		/// </summary>
		public bool IsCellName
		{
			get { return checkBoxCellName.Checked; }
		}
	}
}
