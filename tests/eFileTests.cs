/*
 * Tests eFile.eFileClass end to end: Record fills a record with fields and a main file plus two
 * linked files, WriteToXml saves it, and ReadFromXml loads it into a new object and restores the
 * files into a target folder. Each test gets fresh temp folders from NewFolder. The tests cover
 * the round trip, the required-field check and its waiver, the dropping of linked paths that don't
 * exist, and reads that fail.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
	public class eFileTests
	{
		static string NewFolder()
		{
			// The "N" format gives 32 hex digits with no hyphens, so each call gets its own folder
			// and runs don't collide.
			string dir=Path.Combine(Path.GetTempPath(),"efile-"+Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static eFile.eFileClass Record(string dir)
		{
			File.WriteAllText(dir+"\\main.txt","主文件内容");
			File.WriteAllBytes(dir+"\\a.bin",new byte[]{0,1,2,255});
			File.WriteAllText(dir+"\\b.txt","b");
			eFile.eFileClass e=new eFile.eFileClass();
			e.FLH="F1";e.QZH="Q1";e.WJH="W1";e.WJXCDW="单位";e.WJZRZ="张三";
			e.WJXCSJ=new DateTime(2005,12,3);e.CZSJ=new DateTime(2006,1,2);
			e.WJBT="标题";e.ZTC="主题";e.BGQX="长期";e.ZTGG="其他";e.SJGS="txt";e.JMFS="无密";
			e.setMJ(eFile.eFileClass.MJType.MM);
			e.setZT(eFile.eFileClass.ZTType.HDISK);
			e.setSJLX(eFile.eFileClass.SJLXType.TEXT);
			Assert.True(e.SetWJName(dir+"\\main.txt"));
			// The paths are joined with ';'. SetLinkWJ returns how many it accepted, here both.
			Assert.Equal(2,e.SetLinkWJ(dir+"\\a.bin;"+dir+"\\b.txt"));
			return e;
		}

		[Fact]
		public void WrittenRecordReadsBackWithItsFiles()
		{
			string dir=NewFolder(),to=NewFolder();
			Assert.True(Record(dir).WriteToXml(dir+"\\r.xml",true));

			eFile.eFileClass r=new eFile.eFileClass();
			Assert.True(r.ReadFromXml(dir+"\\r.xml",to+"\\"));
			Assert.Equal("Q1",r.QZH);
			Assert.Equal("标题",r.WJBT);
			Assert.Equal(new DateTime(2005,12,3),r.WJXCSJ);
			Assert.Equal(new DateTime(2006,1,2),r.CZSJ);
			// Record never sets JSSJ, so after the round trip it holds DateTime.MinValue.
			Assert.Equal(DateTime.MinValue,r.JSSJ);
			Assert.Equal("秘密",r.getMJ());
			Assert.Equal("硬磁盘",r.getZT());
			Assert.Equal("文本",r.getSJLX());
			Assert.Equal("main.txt",r.getWJName());
			Assert.Equal("a.bin;b.txt",r.getLinkWJM());
			// The main file plus two linked files gives 3.
			Assert.Equal(3,r.getWJShu());
			Assert.Equal(File.ReadAllBytes(dir+"\\main.txt"),File.ReadAllBytes(to+"\\main.txt"));
			Assert.Equal(new byte[]{0,1,2,255},File.ReadAllBytes(to+"\\a.bin"));
			Assert.Equal("b",File.ReadAllText(to+"\\b.txt"));
			// the record read back can be written again, files included
			Assert.True(r.WriteToXml(to+"\\again.xml",true));
			// Matching the full XML text shows that a record read back writes out the same file.
			Assert.Equal(File.ReadAllText(dir+"\\r.xml"),File.ReadAllText(to+"\\again.xml"));
		}

		[Fact]
		public void MandatoryFieldsAreRequiredUnlessWaived()
		{
			string dir=NewFolder();
			eFile.eFileClass e=Record(dir);
			e.WJBT="";
			Assert.False(e.WriteToXml(dir+"\\r.xml",true));
			// A failed write leaves no file behind.
			Assert.False(File.Exists(dir+"\\r.xml"));
			// Passing false as the third argument lets the same incomplete record be written.
			Assert.True(e.WriteToXml(dir+"\\r.xml",false,false));

			eFile.eFileClass empty=new eFile.eFileClass();
			Assert.Equal("",empty.getLinkWJM());
			Assert.Equal(0,empty.getWJShu());
			Assert.False(empty.WriteToXml(dir+"\\e.xml",false));
		}

		[Fact]
		public void SetLinkWJDropsMissingPaths()
		{
			string dir=NewFolder();
			eFile.eFileClass e=Record(dir);
			// Three entries with spaces around ';' are given. The missing one is dropped, and the
			// rest keep their order, giving 2.
			Assert.Equal(2,e.SetLinkWJ(dir+"\\b.txt; "+dir+"\\missing.txt ;"+dir+"\\a.bin"));
			Assert.Equal("b.txt;a.bin",e.getLinkWJM());
			// When no path exists, the result is 0 and the previous link list stays.
			Assert.Equal(0,e.SetLinkWJ(dir+"\\missing.txt"));
			Assert.Equal("b.txt;a.bin",e.getLinkWJM());
		}

		[Fact]
		public void BrokenOrUnvalidatedFilesAreNotRead()
		{
			string dir=NewFolder();
			File.WriteAllText(dir+"\\bad.xml","<EFile><BSF>");
			eFile.eFileClass r=new eFile.eFileClass();
			Assert.False(r.ReadFromXml(dir+"\\bad.xml",dir+"\\"));
			Assert.False(r.ReadFromXml(dir+"\\none.xml",dir+"\\"));
			// with validation asked for, a missing schema fails the read
			Assert.True(Record(dir).WriteToXml(dir+"\\r.xml",true));
			// This overload takes a schema path. Because none.xsd doesn't exist, the read fails.
			Assert.False(r.ReadFromXml(dir+"\\r.xml",dir+"\\none.xsd",dir+"\\"));
		}
	}
}
