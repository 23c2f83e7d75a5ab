/*
 * Runs the real main window with the test output folder as the program folder, driving it through
 * its private handlers and reading its private fields by reflection. ProgramFolder resets the data
 * folders and DataPack.ini, saves DataPath.xml and writes it back afterwards, writes a key file
 * into a temp folder, and starts a Dialogs watcher that records and answers message boxes. Its
 * helpers repeat what a user does: list the source files, add them to the package, mark a main
 * file, fill in the required fields and create the package. Tests run one at a time because they
 * share this folder and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The main window as the program runs it, in the test output folder as program folder
	/// (the runner is copied there, so Application.StartupPath is that folder).
	/// </summary>
	public class ProgramFolder : IDisposable
	{
		/// <summary>
		/// StartupPath is the program folder, so every path the tests build here is the same path
		/// the program reads and writes.
		/// </summary>
		protected static readonly string Dir=Application.StartupPath;
		protected readonly string Key=Ui.NewFolder();
		protected readonly Dialogs dialogs;
		protected SendData.frmMain main;
		readonly string settings;

		public ProgramFolder()
		{
			// Deleting these folders means no package, source file, mail or update is left over
			// from an earlier test.
			foreach(string d in new[]{"DataPackage","FileDocument","TempFile","Document","Update","MailData","MailInfo"})
				if(Directory.Exists(Dir+"/"+d))
					Directory.Delete(Dir+"/"+d,true);
			// Only TempFile and Document are made ahead of time; FileDocument stays absent, and
			// the start test expects the window to create it.
			Directory.CreateDirectory(Dir+"/TempFile");
			Directory.CreateDirectory(Dir+"/Document");
			// DataPack.ini holds the sent marks, so deleting it makes every package start out as
			// unsent.
			File.Delete(Dir+"/DataPack.ini");
			// Tests rewrite DataPath.xml, so its text is saved here and written back in Dispose.
			settings=File.ReadAllText(Dir+"/DataPath.xml");
			// The key gives QZH = Q001 and UserName, and at start these fill the QZH, ZRZ and XCDW
			// fields.
			File.WriteAllText(Key+"/UserKey.ini","[Titans]\r\nQZH=Q001\r\nUserName=档案室\r\n");
			// The window finds the key folder through this variable, so deleting UserKey.ini from
			// it acts like pulling the key out.
			Environment.SetEnvironmentVariable("QUASAREX_KEY",Key);
			// Forms that are already open when the watcher starts are not passed to OnForm.
			dialogs=new Dialogs();
		}
		public void Dispose()
		{
			// Disposing the watcher also disposes every open form, the main window included.
			dialogs.Dispose();
			File.WriteAllText(Dir+"/DataPath.xml",settings);
		}

		protected void Start()
		{
			// Each call makes a new window; a test that restarts disposes the old window first.
			main=new SendData.frmMain();
			main.Show();
		}
		protected T C<T>(string name)
		{
			return Ui.Get<T>(main,name);
		}
		protected string Text(string name)
		{
			return C<Control>(name).Text;
		}
		protected void Toolbar(string button)
		{
			// Every toolbar click goes through the one ButtonClick handler, with the named button
			// passed in the event args.
			Ui.Call(main,"toolBar1_ButtonClick",C<ToolBar>("toolBar1"),new ToolBarButtonClickEventArgs(C<ToolBarButton>(button)));
		}
		protected static string[] Texts(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(i=>i.Text).ToArray();
		}
		// source files in the default folder, listed as ButtonSelect lists them
		protected void Sources(params string[] names)
		{
			foreach(string name in names)
				File.WriteAllText(Dir+"/FileDocument/"+name,"内容 "+name);
			// InitFile is called on the folder shown in FilePath (by default FileDocument), so the
			// list picks up the files just written.
			Ui.Call(main,"InitFile",Text("FilePath"));
		}
		protected void AddToPackage(string name)
		{
			ListView list=C<ListView>("listView1");
			// Clearing first leaves the named file as the only selection, so button2 adds just
			// that file.
			list.SelectedItems.Clear();
			list.Items.Cast<ListViewItem>().First(i=>i.Text==name).Selected=true;
			Ui.Click(main,"button2_Click");
		}
		protected void SelectInPackage(string name)
		{
			ListView list=C<ListView>("FileNameList");
			list.SelectedItems.Clear();
			list.Items.Cast<ListViewItem>().First(i=>i.Text==name).Selected=true;
		}
		/// <summary>
		/// With these set, Create still needs a package name and a main file.
		/// </summary>
		protected void FillRequired()
		{
			C<TextBox>("WJBT").Text="年度报告";
			C<ComboBox>("BGQX").Text="长期";
			C<ComboBox>("ZT").Text="硬磁盘";
			C<ComboBox>("ZTGG").Text="其他";
			C<ComboBox>("SJLX").Text="文本";
			C<ComboBox>("SJGS").Text="txt";
			C<ComboBox>("JMFS").Text="无密";
			C<ComboBox>("MJ").Text="秘密";
		}
		// a package "报告" from report.txt (main file) and a.txt
		protected void CreatePackage(string name)
		{
			Sources("report.txt","a.txt");
			AddToPackage("report.txt");
			AddToPackage("a.txt");
			SelectInPackage("report.txt");
			// menuItem1 makes the selected row the main file, which Create requires.
			Ui.Click(main,"menuItem1_Click");
			FillRequired();
			C<TextBox>("PackageName").Text=name;
			Toolbar("Create");
		}
		protected void Check(string package)
		{
			// Checking a package row loads that package into the fields and lists, so no other
			// click is needed.
			C<ListView>("ListPackage").Items.Cast<ListViewItem>().First(i=>i.Text==package).Checked=true;
		}

	}

	public class MainWindowTests : ProgramFolder
	{
		[Fact]
		public void StartsWithTheKeysValuesAndThePackageList()
		{
			// Any existing subfolder of DataPackage is listed as a package.
			Directory.CreateDirectory(Dir+"/DataPackage/旧数据包");
			Start();
			Assert.Equal("Q001",Text("QZH"));
			Assert.Equal("档案室",Text("ZRZ"));
			Assert.Equal("档案室",Text("XCDW"));
			Assert.Equal(new[]{"旧数据包"},Texts(C<ListView>("ListPackage")));
			// The source folder defaults to FileDocument, joined to the program folder with a
			// backslash.
			Assert.Equal(Dir+"\\FileDocument",Text("FilePath"));
			Assert.True(Directory.Exists(Dir+"/FileDocument"));
			Assert.Empty(dialogs.Messages);
		}

		[Fact]
		public void PullingTheKeyOutIsReported()
		{
			Start();
			// The window notices the key is gone while it runs, so the test pumps events for up to
			// 3 s until the message appears.
			File.Delete(Key+"/UserKey.ini");
			dialogs.Wait(()=>dialogs.Messages.Count>0,3000);
			Assert.Equal(new[]{"身份认证盘被拔出，系统将退出！"},dialogs.Messages);
		}

		[Fact]
		public void ChosenFolderIsListed()
		{
			string folder=Ui.NewFolder();
			File.WriteAllText(folder+"/x.doc","x");
			// The folder dialog runs as a modal form whose owner field is the FolderBrowserDialog;
			// setting its private selectedPath and closing with OK stands for the user's choice.
			dialogs.OnForm=delegate(Form f)
			{
				FolderBrowserDialog d=Ui.Get<FolderBrowserDialog>(f,"owner");
				d.GetType().GetField("selectedPath",System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic).SetValue(d,folder);
				f.DialogResult=DialogResult.OK;
			};
			Start();
			Ui.Click(main,"ButtonSelect_Click");
			Assert.Equal(folder,Text("FilePath"));
			Assert.Equal(new[]{"x.doc"},Texts(C<ListView>("listView1")));
		}

		[Fact]
		public void FilesAreAddedOnceAndNeedASelection()
		{
			Start();
			Sources("a.txt","b.txt");
			// With nothing selected, button2 only reports that a file must be chosen.
			Ui.Click(main,"button2_Click");
			Assert.Equal(new[]{"请选择文件"},dialogs.Messages);
			AddToPackage("b.txt");
			// Adding b.txt twice still leaves one row.
			AddToPackage("b.txt");
			Assert.Equal(new[]{"b.txt"},Texts(C<ListView>("FileNameList")));
		}

		[Fact]
		public void MainFileIsSetAndRemoved()
		{
			Start();
			Sources("a.txt","b.txt");
			// With the package list empty, menuItem1 leaves MainFilename empty.
			Ui.Click(main,"menuItem1_Click");
			Assert.Equal("",C<string>("MainFilename"));
			AddToPackage("a.txt");
			AddToPackage("b.txt");
			SelectInPackage("b.txt");
			Ui.Click(main,"menuItem1_Click");
			// The main file is stored as the folder, a backslash and the name; its row turns red
			// while the others stay black.
			Assert.Equal(Text("FilePath")+"\\b.txt",C<string>("MainFilename"));
			ListView list=C<ListView>("FileNameList");
			Assert.Equal(System.Drawing.Color.Red,list.Items[1].ForeColor);
			Assert.Equal(System.Drawing.Color.Black,list.Items[0].ForeColor);

			SelectInPackage("a.txt");
			// Removing a file that is not the main file keeps MainFilename; removing the main file
			// clears it.
			Ui.Click(main,"menuItem2_Click");
			Assert.Equal(new[]{"b.txt"},Texts(list));
			Assert.Equal(Text("FilePath")+"\\b.txt",C<string>("MainFilename"));
			SelectInPackage("b.txt");
			Ui.Click(main,"menuItem2_Click");
			Assert.Empty(list.Items);
			Assert.Equal("",C<string>("MainFilename"));
		}

		[Fact]
		public void DoubleClickedFileIsShownAsMainFile()
		{
			Start();
			Sources("report.v2.txt");
			AddToPackage("report.v2.txt");
			SelectInPackage("report.v2.txt");
			// A double-click shows the file: SJGS takes the text after the last dot (report.v2.txt
			// gives txt, compared ignoring case), the second tab opens, and the viewer puts the
			// file's text into PicRight.
			Ui.Click(main,"FileNameList_DoubleClick");
			Assert.Equal("txt",Text("SJGS"),true);
			Assert.Equal(1,C<TabControl>("tabControl2").SelectedIndex);
			Assert.EndsWith("report.v2.txt",C<string>("MainFilename"));
			Assert.Contains("内容 report.v2.txt",C<PictureBox>("PicRight").Controls[0].Text);

			// a file without an extension, then the capture tab with it as main file
			Sources("说明");
			AddToPackage("说明");
			SelectInPackage("说明");
			Ui.Click(main,"FileNameList_DoubleClick");
			// A name with no dot leaves SJGS empty.
			Assert.Equal("",Text("SJGS"));
			C<TabControl>("tabControl2").SelectedIndex=0;
			// Marking the main file on the first tab and then opening the capture tab fills
			// PackageName with the name minus its extension, which here is the whole name.
			Ui.Click(main,"menuItem1_Click");
			C<TabControl>("tabControl2").SelectedIndex=1;
			Assert.Equal("说明",Text("PackageName"));
		}

		[Fact]
		public void CaptureTabIsPrefilledFromOutInfo()
		{
			Start();
			Sources("公文.doc");
			AddToPackage("公文.doc");
			SelectInPackage("公文.doc");
			Ui.Click(main,"menuItem1_Click");
			// Environment.SystemDirectory is "" under Mono, so the file is looked up by its bare name
			string ini=Path.Combine(Environment.CurrentDirectory,"公文.docOutInfo.ini");
			// The ini is written after the main file is set and before the tab switch, and the
			// switch reads it.
			File.WriteAllText(ini,"[数据]\r\n文件题名=关于年度工作的报告\r\n文件形成时间=二○○五年十二月十三日\r\n文件号=办[2005]12号\r\n主题词=工作 报告\r\n");
			C<TabControl>("tabControl2").SelectedIndex=1;
			Assert.Equal("公文",Text("PackageName"));
			Assert.Equal("关于年度工作的报告",Text("WJBT"));
			// The date 二○○五年十二月十三日 is read as 13 December 2005.
			Assert.Equal(new DateTime(2005,12,13),C<DateTimePicker>("XCSJ").Value.Date);
			Assert.Equal("办[2005]12号",Text("WJH"));
			Assert.Equal("工作 报告",Text("ZTC"));
			// The ini is deleted once it has been read.
			Assert.False(File.Exists(ini));
		}

		[Fact]
		public void ExtraFieldsAreShownAndHidden()
		{
			Start();
			Panel extra=C<Panel>("panel4");
			bool shown=extra.Visible;
			// button1 toggles panel4's visibility, so two clicks bring it back; panel3 is then as
			// tall as tabPage4.
			Ui.Click(main,"button1_Click");
			Assert.NotEqual(shown,extra.Visible);
			Ui.Click(main,"button1_Click");
			Assert.Equal(shown,extra.Visible);
			Assert.Equal(C<TabPage>("tabPage4").Height,C<Panel>("panel3").Height);
		}

		[Fact]
		public void PackageIsCreatedAsTitansArchive()
		{
			Start();
			CreatePackage("报告");
			Assert.Equal(new[]{"数据包创建成功！"},dialogs.Messages);
			// Creating writes DataPackage\<name>\<name>.Titans and adds the name to the package
			// list.
			Assert.True(File.Exists(Dir+"/DataPackage/报告/报告.Titans"));
			Assert.Equal(new[]{"报告"},Texts(C<ListView>("ListPackage")));
			// the form is reset for the next package
			Assert.Empty(C<ListView>("FileNameList").Items);
			Assert.Equal("",Text("WJBT"));
		}

		[Fact]
		public void CreatingNeedsTheFieldsAndAMainFile()
		{
			Start();
			Toolbar("Create");
			// With no title, the message has a numbered list with that one error, ending in CRLF.
			Assert.Equal("请注意：\r\n1、文件标题不能为空！\r\n",dialogs.Messages.Single());
			FillRequired();
			C<TextBox>("PackageName").Text="报告";
			Toolbar("Create");
			// A missing main file stops creation before any package folder is made.
			Assert.Equal("请设置数据包的主文件！",dialogs.Messages[1]);
			Assert.False(Directory.Exists(Dir+"/DataPackage/报告"));
		}

		[Fact]
		public void PackageIsViewedFromToolbarAndByChecking()
		{
			Start();
			CreatePackage("报告");
			Check("报告");
			// Checking fills the fields from the package and unpacks its files into TempFile.
			Assert.Equal("年度报告",Text("WJBT"));
			Assert.Equal("秘密",Text("MJ"));
			Assert.Equal(new[]{"a.txt","report.txt"},Texts(C<ListView>("FileNameList")).OrderBy(n=>n));
			Assert.Equal("内容 a.txt",File.ReadAllText(Dir+"/TempFile/a.txt"));

			// view loads the package into the capture fields and lists its files in listView1,
			// FlagFile.ini included, without showing a message.
			Toolbar("view");
			Assert.Equal("报告",Text("PackageName"));
			Assert.Equal("年度报告",Text("WJBT"));
			Assert.Equal("Q001",Text("QZH"));
			Assert.Equal(new[]{"FlagFile.ini","a.txt","report.txt"},Texts(C<ListView>("listView1")).OrderBy(n=>n,StringComparer.Ordinal));
			Assert.Equal(1,dialogs.Messages.Count);

			// the viewed package's files make a new package, with report.txt as its main file
			foreach(string f in Directory.GetFiles(Dir+"/FileDocument"))
				File.Delete(f);
			// FileDocument is now empty, so the files are added from the rows that view put in
			// listView1.
			AddToPackage("report.txt");
			AddToPackage("a.txt");
			SelectInPackage("report.txt");
			Ui.Click(main,"menuItem1_Click");
			FillRequired();
			C<TextBox>("PackageName").Text="副本";
			Toolbar("Create");
			Assert.Equal("数据包创建成功！",dialogs.Messages.Last());
			Check("副本");
			Assert.Equal(new[]{"a.txt","report.txt"},Texts(C<ListView>("FileNameList")).OrderBy(n=>n));
			// The new package's FlagFile.ini has a section for each of its files.
			string flags=File.ReadAllText(Dir+"/TempFile/FlagFile.ini");
			Assert.Contains("[a.txt]",flags);
			Assert.Contains("[report.txt]",flags);
		}

		[Fact]
		public void SplitPackageGivesItsFilesBack()
		{
			Start();
			CreatePackage("报告");
			// a.txt is removed from the sources, so only splitting the package can bring it back.
			File.Delete(Dir+"/FileDocument/a.txt");
			Check("报告");
			// CaiShan asks for confirmation (answered OK), removes the package folder and its row,
			// and copies the files back into FileDocument.
			Toolbar("CaiShan");
			Assert.Equal(new[]{"数据包创建成功！","您真的要拆散选中的这些数据包吗？","数据包被成功的拆散！"},dialogs.Messages);
			Assert.False(Directory.Exists(Dir+"/DataPackage/报告"));
			Assert.Empty(C<ListView>("ListPackage").Items);
			Assert.Equal("内容 a.txt",File.ReadAllText(Dir+"/FileDocument/a.txt"));
		}

		void Send(bool byMail,string folder)
		{
			// The send dialog is modal: rbDisk chooses copying to a folder instead of mail,
			// txtPath is the target, and btnOK runs the send.
			dialogs.OnForm=delegate(Form f)
			{
				Ui.Get<RadioButton>(f,"rbDisk").Checked=!byMail;
				Ui.Get<TextBox>(f,"txtPath").Text=folder;
				Ui.Click(f,"btnOK_Click");
			};
			Check("报告");
			Toolbar("SendData");
		}

		[Fact]
		public void PackageIsCopiedToDiskAndMarkedSent()
		{
			string dest=Ui.NewFolder();
			Start();
			CreatePackage("报告");
			Send(false,dest);
			// A package sent to disk is copied as <folder>\<name>\<name>.Titans, marked 已发送 under
			// its name in DataPack.ini, and drawn in red.
			Assert.True(File.Exists(dest+"/报告/报告.Titans"));
			Assert.Contains("报告=已发送",File.ReadAllText(Dir+"/DataPack.ini"));
			Assert.Equal(System.Drawing.Color.Red,C<ListView>("ListPackage").Items[0].ForeColor);
			// after a restart the package is still shown as sent
			Ui.Call(main,"InitListPackage");
			Assert.Equal("已发送",C<ListView>("ListPackage").Items[0].SubItems[1].Text);
		}

		[Fact]
		public void SettingsAreSavedAndReadBack()
		{
			string packages=Ui.NewFolder();
			Directory.CreateDirectory(packages+"/别处的数据包");
			dialogs.OnForm=delegate(Form f)
			{
				Ui.Get<TextBox>(f,"txtPath").Text=packages;
				Ui.Get<TextBox>(f,"txtSmtp").Text="smtp.example.org";
				Ui.Get<TextBox>(f,"txtPassWord").Text="pw";
				Ui.Click(f,"btnSave_Click");
			};
			Start();
			// Saving the settings updates vPath and SmtpServer in the window and lists the
			// packages from the new folder.
			Toolbar("toolBarButton1");
			Assert.Equal(packages,C<string>("vPath"));
			Assert.Equal("smtp.example.org",C<string>("SmtpServer"));
			Assert.Equal(new[]{"别处的数据包"},Texts(C<ListView>("ListPackage")));
			// Reading DataPath.xml back shows the saved values, while vSersion stays 1.0.
			SendData.DataPath saved=new SendData.DataPath();
			saved.LoadXML();
			Assert.Equal(packages,saved.vPath);
			Assert.Equal("pw",saved.eMailPassWord);
			Assert.Equal("1.0",saved.vSersion);
		}

		[Fact]
		public void ReportsShowTheFormAndTheCheckedPackages()
		{
			Start();
			CreatePackage("报告");
			// menuItem3 opens the report form with a table of ten columns.
			Ui.Click(main,"menuItem3_Click");
			SendData.frmReportview form=Application.OpenForms.OfType<SendData.frmReportview>().Single();
			Assert.Equal(10,((System.Data.DataTable)Ui.Get<DataGrid>(form,"dataGrid1").DataSource).Columns.Count);

			Check("报告");
			// menuItem4 opens a second report with one row for each checked package; its seventh
			// value is not compared.
			Ui.Click(main,"menuItem4_Click");
			form=Application.OpenForms.OfType<SendData.frmReportview>().Last();
			System.Data.DataRow row=((System.Data.DataTable)Ui.Get<DataGrid>(form,"dataGrid1").DataSource).Rows.Cast<System.Data.DataRow>().Single();
			Assert.Equal(new object[]{"Q001","","年度报告","  a","档案室","档案局"},row.ItemArray.Take(6));
			Assert.Equal(new object[]{"秘密","硬磁盘",""},row.ItemArray.Skip(7));
		}

		[Fact]
		public void AllPackagesAreSelectedAndDeselected()
		{
			Directory.CreateDirectory(Dir+"/DataPackage/一");
			Directory.CreateDirectory(Dir+"/DataPackage/二");
			Start();
			// menuItem5 checks every package row, and menuItem6 unchecks them all.
			Ui.Click(main,"menuItem5_Click");
			Assert.Equal(2,C<ListView>("ListPackage").CheckedItems.Count);
			Ui.Click(main,"menuItem6_Click");
			Assert.Empty(C<ListView>("ListPackage").CheckedItems);
		}

		[Fact]
		public void QuitAsksAndCloses()
		{
			Start();
			// Cancel keeps the window open and OK closes it; the same question is asked both
			// times.
			dialogs.Answer=DialogResult.Cancel;
			Toolbar("quit");
			Assert.False(main.IsDisposed);
			dialogs.Answer=DialogResult.OK;
			Toolbar("quit");
			Assert.Equal(new[]{"您确定要退出吗？","您确定要退出吗？"},dialogs.Messages);
			Assert.True(main.IsDisposed);
		}
	}
}
