using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Xml;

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
			// 程序目录（SendData用"\"拼接路径启动本程序，非Windows系统上先换成本机的分隔符）
			string dir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.Replace('\\',Path.DirectorySeparatorChar));
			// Mono takes the "\" out of the arguments it is started with; the package is then the one
			// SendData downloads into the Update folder of the program
			string package=File.Exists(args[0])?args[0]:Path.Combine(Path.Combine(dir,"Update"),"Update.zip");
			using(ZipArchive zip=ZipFile.OpenRead(package))
			{
				foreach(ZipArchiveEntry entry in zip.Entries)
				{
					string file=Path.Combine(dir,entry.FullName);
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					if(entry.Name!="")
						entry.ExtractToFile(file,true);
				}
			}
			XmlDocument doc=new XmlDocument();
			doc.Load(Path.Combine(dir,"DataPath.xml"));
			doc.DocumentElement["vSersion"].InnerText=args[1];
			doc.Save(Path.Combine(dir,"DataPath.xml"));
			return 0;
		}
	}
}
