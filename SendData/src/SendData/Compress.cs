using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Compress
{
	/// <summary>
	/// 压缩：把目录（连同目录本身）压缩成一个zip文件。参数：{ 目录, zip文件 }
	/// </summary>
	public class ZipClass
	{
		public void ZipFileMain(string[] args)
		{
			DirectoryInfo dir=new DirectoryInfo(args[0]);
			using(ZipFile zip=ZipFile.Create(args[1]))
			{
				zip.BeginUpdate();
				foreach(FileInfo f in dir.GetFiles("*",SearchOption.AllDirectories))
					zip.Add(f.FullName,dir.Name+"/"+f.FullName.Substring(dir.FullName.Length+1));
				zip.CommitUpdate();
			}
		}
	}
	/// <summary>
	/// 解压：把zip文件解压到目标目录。参数：{ zip文件, 目标目录 }
	/// </summary>
	public class UnZipClass
	{
		public void UnZip(string[] args)
		{
			new FastZip().ExtractZip(args[0],new DirectoryInfo(args[1]).FullName,null);
		}
	}
}
