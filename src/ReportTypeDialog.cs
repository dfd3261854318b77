using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// 新しいデザインの帳票の種類を選ぶダイアログ
	/// </summary>
	public partial class ReportTypeDialog : Form
	{
		public ReportTypeDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 0: ページ レポート、1: セクション レポート
		/// </summary>
		public int ReportType
		{
			get { return radioButtonSection.Checked ? 1 : 0; }
		}
	}
}
