/*
 * The caller disables choices through the setters before showing the dialog. On Load, the first
 * enabled option among vertical, horizontal, each and variable is checked, and RepeatKind maps the
 * checked button to 0 to 3.
 */
using System;
using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// ドロップされた範囲の繰返し方向を選ぶダイアログ
	/// </summary>
	public partial class RepeatTypeDialog : Form
	{
		public RepeatTypeDialog()
		{
			InitializeComponent();
		}

		public bool VerticalRadioButtonEnabled
		{
			set { radioButtonVertical.Enabled = value; }
		}

		public bool HorizontalRadioButtonEnabled
		{
			set { radioButtonHorizontal.Enabled = value; }
		}

		public bool EachRadioButtonEnabled
		{
			set { radioButtonEach.Enabled = value; }
		}

		/// <summary>
		/// 0: 縦に繰返す、1: 横に繰返す、2: 両方に繰返す、3: 変数指定
		/// </summary>
		public int RepeatKind
		{
			get
			{
				// If no button is checked, the result is 3 (variable).
				return radioButtonVertical.Checked ? 0 : radioButtonHorizontal.Checked ? 1 :
					radioButtonEach.Checked ? 2 : 3;
			}
		}

		private void RepeatTypeDialog_Load(object sender, EventArgs e)
		{
			// 選べる最初の方向を選ぶ
			foreach (RadioButton radioButton in new RadioButton[] {
				radioButtonVertical, radioButtonHorizontal, radioButtonEach, radioButtonVariable })
			{
				// The variable option has no Enabled setter here, so it is chosen when the other
				// three are disabled.
				if (radioButton.Enabled)
				{
					radioButton.Checked = true;
					break;
				}
			}
		}
	}
}
