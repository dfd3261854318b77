namespace JalvoRia.VBReport.Design.Properties
{
	using System.Drawing;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// ツール ボタンとメニューの画像リソース
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("JalvoRia.VBReport.Design.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static Bitmap addchild
		{
			get { return (Bitmap)ResourceManager.GetObject("addchild", Culture); }
		}

		internal static Bitmap movedown
		{
			get { return (Bitmap)ResourceManager.GetObject("movedown", Culture); }
		}

		internal static Bitmap moveup
		{
			get { return (Bitmap)ResourceManager.GetObject("moveup", Culture); }
		}

		internal static Bitmap remove
		{
			get { return (Bitmap)ResourceManager.GetObject("remove", Culture); }
		}
	}
}
