/*
 * Starts the WinForms designer: stores the first argument, if any, as the Cells FileName and runs
 * DesignerForm with those Cells.
 */
using System;
using System.Windows.Forms;

namespace JalvoRia.VBReport.Design
{
	/// <summary>
	/// セル デザイナの起動
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// 第 1 引数に .dsnx ファイルを指定すると、起動時にそのファイルを開く
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Cells cells = new Cells();
			if (args.Length > 0)
				cells.FileName = args[0];

			DesignerForm form = new DesignerForm();
			form.Cells = cells;
			Application.Run(form);
		}
	}
}
