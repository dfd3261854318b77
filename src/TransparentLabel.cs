/*
 * Enables transparent back colors before assigning Color.Transparent, which a WinForms Label
 * otherwise rejects, so whatever lies behind the label shows through.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// ドラッグ中にポインタの横に表示する、背景の透けるラベル
	/// </summary>
	public class TransparentLabel : Label
	{
		public TransparentLabel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}
	}
}
