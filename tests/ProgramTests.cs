/*
 * Drives the main window against real outside programs: a local mail server, a local HTTP server
 * offering an upgrade, and the update program it hands over to. It also tests the INI, date and
 * zip helpers it relies on. Setting changes one element of DataPath.xml, which ProgramFolder
 * writes back after each test, and MailSettings points every mail setting at the test server
 * before Start reads them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
	/// <summary>The main window's jobs that reach outside the program, and the rules they rest on.</summary>
	public class ProgramTests : ProgramFolder
	{
		static void Setting(string name,string value)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(Dir+"/DataPath.xml");
			// Only existing elements can be set; a missing name gives null and InnerText throws.
			doc.DocumentElement[name].InnerText=value;
			doc.Save(Dir+"/DataPath.xml");
		}
		static void MailSettings()
		{
			Setting("eMail",MailServer.Address);
			Setting("eMailName",MailServer.User);
			Setting("eMailPassWord",MailServer.Password);
			Setting("SmtpServer",MailServer.Host);
			Setting("PopServer",MailServer.Host);
		}

		[Fact]
		public void WithoutAKeyItSaysSoAndExits()
		{
			File.Delete(Key+"/UserKey.ini");
			// Any exception from Start is swallowed so the message and the window's state can
			// still be checked.
			Record.Exception(()=>Start());
			Assert.Equal(new[]{"不能找到身份认证盘，请插入！"},dialogs.Messages);
			Assert.Empty(C<ListView>("ListPackage").Items);
			Assert.True(main.IsDisposed);
		}

		[Fact]
		public void PackageIsMailedAndMarkedSent()
		{
			using(MailServer server=new MailServer())
			{
				MailSettings();
				Start();
				CreatePackage("报告");
				// The send dialog is accepted as it opens, with its default choices, which here
				// send by mail.
				dialogs.OnForm=f=>Ui.Click(f,"btnOK_Click");
				Check("报告");
				Toolbar("SendData");
				Assert.Equal("数据包 发送成功！",dialogs.Messages.Last());
				Assert.Equal(1,server.Count(1));
				Assert.Contains("报告=已发送",File.ReadAllText(Dir+"/DataPack.ini"));
				Assert.Equal(System.Drawing.Color.Red,C<ListView>("ListPackage").Items[0].ForeColor);

				// A wrong password is saved and the window restarted to read it, so sending fails,
				// the package is named in the failure list, and nothing is delivered.
				Setting("eMailPassWord","wrong");
				main.Dispose();
				Start();
				Check("报告");
				Toolbar("SendData");
				Assert.Equal("下面数据包发送失败！\r\n1、报告\r\n",dialogs.Messages.Last());
				Assert.Equal(1,server.Count(1));
			}
		}

		[Fact]
		public void FeedbackMailIsReadIntoTheManageForm()
		{
			using(MailServer server=new MailServer())
			{
				// The feedback carries the key's ID Q001, so the window's receive takes it.
				new AutoMail.MailControl().AutoSend(MailServer.Address,MailServer.Address,"反馈信息","数据包已接收","",MailServer.User,MailServer.Password,MailServer.Host,"Q001");
				MailSettings();
				Start();
				// fankui receives the feedback, deletes it from the server and opens the manage
				// form listing it.
				Toolbar("fankui");
				Assert.Equal(0,server.Count(0));
				RealMail.frmManage form=Application.OpenForms.OfType<RealMail.frmManage>().Single();
				Assert.Equal(new[]{"数据包已接收"},Texts(Ui.Get<ListView>(form,"lisvInform")));
				Assert.Equal(new[]{"反馈信息|from|unit|Q001|数据包已接收|0"},File.ReadAllLines(Dir+"/MailInfo/Configue/FeedBack.txt"));
			}
		}

		[Fact]
		public void UpgradeDownloadsAndUpdateExeAppliesIt()
		{
			string site=Ui.NewFolder(),content=Ui.NewFolder();
			File.WriteAllText(content+"/readme-2.0.txt","2.0");
			// Update.zip holds readme-2.0.txt at its top level, and version.txt first offers the
			// current version, 1.0.
			new FastZip().CreateZip(site+"/Update.zip",content,false,null);
			File.WriteAllText(site+"/version.txt","1.0\n");
			// Binding to port 0 gets a free port, which is released at once for the HTTP server.
			TcpListener free=new TcpListener(IPAddress.Loopback,0);
			free.Start();
			int port=((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Process http=Process.Start(new ProcessStartInfo("python3","-m http.server "+port+" --bind 127.0.0.1 --directory "+site){UseShellExecute=false,RedirectStandardError=true});
			try
			{
				Setting("vUrl","http://localhost:"+port);
				// The upgrade form's update button is pressed, and if that leaves the dialog open,
				// it is cancelled so the test goes on.
				dialogs.OnForm=delegate(Form f)
				{
					Ui.Click(f,"btnUpdate_Click");
					if(f.DialogResult==DialogResult.None)
						f.DialogResult=DialogResult.Cancel;
				};
				Start();
				// Waits up to 5 s for the HTTP server to accept connections.
				dialogs.Wait(()=>{try{new TcpClient("localhost",port).Close();return true;}catch(SocketException){return false;}},5000);
				Toolbar("toolBarButton5");
				// With the same version, only a message is shown and nothing is downloaded.
				Assert.Equal(new[]{"当前已是最新版本！"},dialogs.Messages);
				Assert.False(File.Exists(Dir+"/Update/Update.zip"));

				File.WriteAllText(site+"/version.txt","2.0\n");
				// With 2.0 published, the window downloads Update.zip into Update and closes; the
				// update program then unpacks the archive into the program folder and writes
				// vSersion 2.0, which is waited for up to 20 s.
				Toolbar("toolBarButton5");
				Assert.True(main.IsDisposed);
				Assert.Equal(File.ReadAllBytes(site+"/Update.zip"),File.ReadAllBytes(Dir+"/Update/Update.zip"));
				dialogs.Wait(()=>File.ReadAllText(Dir+"/DataPath.xml").Contains("<vSersion>2.0</vSersion>"),20000);
				Assert.Equal("2.0",File.ReadAllText(Dir+"/readme-2.0.txt"));
				Assert.Contains("<vSersion>2.0</vSersion>",File.ReadAllText(Dir+"/DataPath.xml"));
			}
			finally
			{
				http.Kill();
				// readme-2.0.txt is outside the folders ProgramFolder cleans, so it is removed
				// here.
				File.Delete(Dir+"/readme-2.0.txt");
			}
		}

		[Fact]
		public void ChangeDataTurnsChineseDatesIntoDigits()
		{
			Start();
			// 三日 gives an unpadded 3, 十月 gives 10 and 二十日 gives 20, while a written zero such as
			// O1 or 零九 is kept, giving 01 and 09.
			Assert.Equal("2005-12-3",Ui.Call(main,"ChangeData","二○○五年十二月三日"));
			Assert.Equal("2005-01-09",Ui.Call(main,"ChangeData","2005年O1月零九日"));
			Assert.Equal("2005-10-20",Ui.Call(main,"ChangeData","二○○五年十月二十日"));
		}

		[Fact]
		public void LongPackageNamesCapTheRecordNameAt45()
		{
			string name=new string('长',50);
			Start();
			CreatePackage(name);
			// The 50-character name is kept for the folder and the archive, but the record file
			// inside is cut to its first 45 characters.
			using(ZipFile zip=new ZipFile(Dir+"/DataPackage/"+name+"/"+name+".Titans"))
				Assert.Equal(new[]{name+"/"+name.Substring(0,45)+".xml"},zip.Cast<ZipEntry>().Select(e=>e.Name));
		}

		[Fact]
		public void IniFilesBehaveAsWindowsOnes()
		{
			string ini=Ui.NewFolder()+"\\a.ini";
			SendData.LibWrap wrap=new SendData.LibWrap();
			StringBuilder buffer=new StringBuilder("old text");
			// For a missing key the default is copied and its length in characters, 3, is
			// returned.
			Assert.Equal(3,wrap.GetPrivateProfileStringC("DataPack","x","缺省值",buffer,1024,ini));
			Assert.Equal("缺省值",buffer.ToString());

			wrap.WritePrivateProfileStringC("DataPack","报告","已发送",ini);
			wrap.WritePrivateProfileStringC("其它","k","1",ini);
			wrap.WritePrivateProfileStringC("datapack","第二","已发送",ini);
			wrap.WritePrivateProfileStringC("DataPack","报告","重发",ini);
			// Section names match without regard to case, so datapack writes into DataPack;
			// rewriting a key replaces its value in place, and new sections go at the end.
			Assert.Equal(new[]{"[DataPack]","报告=重发","第二=已发送","[其它]","k=1"},File.ReadAllLines(ini));
			Assert.Equal(2,wrap.GetPrivateProfileStringC("DATAPACK","报告","",buffer,1024,ini));
			Assert.Equal("重发",buffer.ToString());
			// A missing key with an empty default returns 0 and empties the buffer.
			Assert.Equal(0,wrap.GetPrivateProfileStringC("其它","报告","",buffer,1024,ini));
			Assert.Equal("",buffer.ToString());
			// A size of 3 leaves room for two characters and the terminator, so 已发送 becomes 已发 and
			// 2 is returned.
			Assert.Equal(2,wrap.GetPrivateProfileStringC("DataPack","第二","",buffer,3,ini));
			Assert.Equal("已发",buffer.ToString());
			Assert.Equal(Environment.SystemDirectory.Length,wrap.GetSystemDirectoryC(buffer,1024));
		}

		[Fact]
		public void ZipKeepsTheFolderAsItsTopEntry()
		{
			string folder=Ui.NewFolder(),target=Ui.NewFolder();
			Directory.CreateDirectory(folder+"/sub");
			File.WriteAllBytes(folder+"/a.bin",new byte[]{0,1,2});
			File.WriteAllText(folder+"/sub/b.txt","b");
			// ZipFileMain takes the folder and the archive path; UnZip takes the archive and a
			// target ending in a backslash.
			new Compress.ZipClass().ZipFileMain(new[]{folder,target+"\\p.Titans"});
			new Compress.UnZipClass().UnZip(new[]{target+"\\p.Titans",target+"\\out\\"});
			// The folder's own name is the archive's top entry, so files come back under
			// out\<folder name>, subfolders included.
			string top=target+"/out/"+Path.GetFileName(folder);
			Assert.Equal(new byte[]{0,1,2},File.ReadAllBytes(top+"/a.bin"));
			Assert.Equal("b",File.ReadAllText(top+"/sub/b.txt"));
		}
	}
}
