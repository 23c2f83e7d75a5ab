using System;
using System.Collections;
using System.IO;
using System.Text;

namespace SendData
{
	/// <summary>
	/// INI文件与系统目录的读写，行为与Win32的WritePrivateProfileString、
	/// GetPrivateProfileString、GetSystemDirectory相同（托管代码实现）。
	/// </summary>
	public class LibWrap
	{
		//写INI文件：文件不存在时创建，段或键不存在时添加，存在时替换
		public bool WritePrivateProfileStringC(string section,string key,string val,string filePath)
		{
			ArrayList lines=new ArrayList();
			if(File.Exists(filePath))
				lines.AddRange(File.ReadAllLines(filePath,Encoding.Default));
			int start=FindSection(lines,section);
			if(start<0)
			{
				lines.Add("["+section+"]");
				lines.Add(key+"="+val);
			}
			else
			{
				int i=start+1;
				// The scan stops at the next section header, so a key under a later section is
				// never touched.
				for(;i<lines.Count && !IsSection((string)lines[i]);i++)
				{
					// Keys match case-insensitively; lines without '=' give a null key and never
					// match.
					if(KeyOf((string)lines[i])==key.ToLower())
					{
						lines[i]=key+"="+val;
						break;
					}
				}
				// Reached only when no key matched: the loop ran off the end of the file or
				// stopped at the next header.
				if(i==lines.Count || IsSection((string)lines[i]))
				{
					// 段末尾（跳过空行）添加新键
					while(i>start+1 && ((string)lines[i-1]).Trim()=="")
						i--;
					lines.Insert(i,key+"="+val);
				}
			}
			File.WriteAllLines(filePath,(string[])lines.ToArray(typeof(string)),Encoding.Default);
			return true;
		}
		//读INI文件：文件、段或键不存在时返回缺省值；返回复制到缓冲区的字符数
		public int GetPrivateProfileStringC(string section,string key,string def,StringBuilder retVal,int size,string filePath)
		{
			string val=def;
			if(File.Exists(filePath))
			{
				ArrayList lines=new ArrayList(File.ReadAllLines(filePath,Encoding.Default));
				int start=FindSection(lines,section);
				for(int i=start+1;start>=0 && i<lines.Count && !IsSection((string)lines[i]);i++)
				{
					string line=(string)lines[i];
					if(KeyOf(line)==key.ToLower())
					{
						val=line.Substring(line.IndexOf('=')+1).Trim();
						break;
					}
				}
			}
			// Keeps at most size-1 characters, like a C buffer that needs room for a terminator;
			// size 1024 keeps 1023, and size 0 or less gives "".
			if(val.Length>size-1)
				val=val.Substring(0,Math.Max(size-1,0));
			retVal.Length=0;
			retVal.Append(val);
			return val.Length;
		}
		//取系统目录
		public int GetSystemDirectoryC(StringBuilder buffer,int size)
		{
			buffer.Length=0;
			buffer.Append(Environment.SystemDirectory);
			return buffer.Length;
		}

		private static bool IsSection(string line)
		{
			line=line.Trim();
			return line.StartsWith("[") && line.EndsWith("]");
		}
		private static int FindSection(ArrayList lines,string section)
		{
			for(int i=0;i<lines.Count;i++)
			{
				string line=((string)lines[i]).Trim();
				// Section names match case-insensitively and ignore spaces inside the brackets, so
				// "[ Data ]" matches "data".
				if(IsSection(line) && line.Substring(1,line.Length-2).Trim().ToLower()==section.ToLower())
					return i;
			}
			return -1;
		}
		private static string KeyOf(string line)
		{
			int i=line.IndexOf('=');
			return i<0?null:line.Substring(0,i).Trim().ToLower();
		}
	}
}
