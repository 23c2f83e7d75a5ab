// Stand-in for the document viewer COM component WordOCR.SendDataClass (not the real viewer):
// it shows the file's name, and a text file's text, in the window whose handle it is given.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WordOCR
{
	public class SendDataClassClass
	{
		private TextBox view;

		public void OpenWordFile(int hwnd, string file, int width, int height)
		{
			OpenOtherFile(hwnd,file);
		}

		public void OpenOtherFile(int hwnd, string file)
		{
			Disponse();
			view=new TextBox();
			view.Multiline=true;
			view.ReadOnly=true;
			view.ScrollBars=ScrollBars.Both;
			view.Dock=DockStyle.Fill;
			view.Text=Path.GetFileName(file.Replace('\\','/'));
			if(Path.GetExtension(file).ToUpper()==".TXT")
				view.Text+="\r\n\r\n"+File.ReadAllText(file,Encoding.Default);
			Control.FromHandle(new IntPtr(hwnd)).Controls.Add(view);
		}

		public void Disponse()
		{
			if(view!=null)
				view.Dispose();
			view=null;
		}
	}
}
