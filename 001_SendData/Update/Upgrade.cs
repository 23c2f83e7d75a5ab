using System;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace Upgrade
{
	/// <summary>
	/// 升级程序：Update.exe 升级包 版本号
	/// 等SendData退出后把升级包中的文件解压到程序目录，并把版本号写入DataPath.xml。
	/// </summary>
	class Upgrade
	{
		[STAThread]
		static int Main(string[] args)
		{
			if(args.Length<2)
			{
				Console.WriteLine("Update.exe <Update.zip> <version>");
				return 1;
			}
			for(int i=0;i<600 && Process.GetProcessesByName("SendData").Length>0;i++)
				Thread.Sleep(100);
			string dir=AppDomain.CurrentDomain.BaseDirectory;
			new FastZip().ExtractZip(args[0],dir,null);
			XmlDocument doc=new XmlDocument();
			doc.Load(dir+"DataPath.xml");
			doc.DocumentElement["vSersion"].InnerText=args[1];
			doc.Save(dir+"DataPath.xml");
			return 0;
		}
	}
}
