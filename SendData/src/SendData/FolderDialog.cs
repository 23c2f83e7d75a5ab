using System;
using System.Windows.Forms;

namespace SendData
{
	/// <summary>
	/// 选择目录对话框
	/// </summary>
	public class FolderDialog
	{
		private FolderBrowserDialog dialog=new FolderBrowserDialog();

		public DialogResult DisplayDialog()
		{
			return dialog.ShowDialog();
		}
		public string Path
		{
			// Meaningful only after DisplayDialog returned OK.
			get{return dialog.SelectedPath;}
		}
	}
}
