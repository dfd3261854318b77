using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// シートに追加するセクション (ヘッダ、明細、フッタ) を選ぶダイアログ
	/// </summary>
	public partial class SectionTypeDialog : Form
	{
		public SectionTypeDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 2: 明細、3: レポートヘッダ、4: レポートフッタ
		/// </summary>
		public int SectionType
		{
			get { return radioButtonHeader.Checked ? 3 : radioButtonFooter.Checked ? 4 : 2; }
		}

		/// <summary>
		/// 既にあるセクションの種類 (0 はなし) を選べなくし、選べる最初の種類を選ぶ
		/// </summary>
		public void SetEnable(int infoKind)
		{
			radioButtonHeader.Enabled = infoKind != 3;
			radioButtonDetail.Enabled = infoKind != 2;
			radioButtonFooter.Enabled = infoKind != 4;
			RadioButton first = radioButtonHeader.Enabled ? radioButtonHeader : radioButtonDetail;
			first.Checked = true;
		}
	}
}
