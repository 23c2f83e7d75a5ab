/*
 * Tests MailControl's AutoSend and AutoReceive against a local mail server, and the ManageMail
 * window through its private handlers and fields. xUnit builds a new instance for each test, so
 * every test gets its own server process, mailbox folder, control and work folder. Received
 * packages and feedback are recorded as '|'-separated lines in files under MailInfo\Configue, and
 * the assertions read those lines back. ManageMail tests write those record files by hand and then
 * check the list, the record states and the files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoMail;
using Xunit;

namespace Tests
{
	public class MailTests : IDisposable
	{
		/// <summary>
		/// The constructor blocks until the server's POP3 (110) and SMTP (25) ports accept
		/// connections, and throws if they never do.
		/// </summary>
		readonly MailServer server=new MailServer();
		readonly MailControl mail=new MailControl();
		readonly string work=Ui.NewFolder();

		public void Dispose()
		{
			server.Dispose();
			// ManageMail leaves its window open, so disposing every form here keeps a later test's
			// OpenManage from finding a window left over from this one.
			foreach(Form f in Application.OpenForms.Cast<Form>().ToArray())
				f.Dispose();
		}

		bool Send(string title,string text,string folder,string password,string id)
		{
			// Sender and recipient are the same address, so every sent message lands in the test
			// account's one mailbox.
			return mail.AutoSend(MailServer.Address,MailServer.Address,title,text,folder,MailServer.User,password,MailServer.Host,id);
		}
		bool Receive(string password,string id)
		{
			// Received package files go under work\MailData, and the record files go under
			// work\MailInfo\Configue.
			return mail.AutoReceive(MailServer.User,password,MailServer.Host,work+"\\MailData",id,work+"\\MailInfo");
		}
		string[] Records(string name)
		{
			return File.ReadAllLines(work+"\\MailInfo\\Configue\\"+name);
		}
		// a message written by another mail program, put last in the mailbox
		void Deliver(params string[] lines)
		{
			// Lines are joined with CRLF and end with one, as in a raw message file; a second
			// Deliver in the same test replaces this file.
			File.WriteAllText(server.Folder+"/"+MailServer.Address+"/z.eml",string.Join("\r\n",lines)+"\r\n");
		}

		[Fact]
		public void PackagesSentAreReceivedWithTheirBytes()
		{
			string pack=Ui.NewFolder();
			File.WriteAllBytes(pack+"/p1.Titans",new byte[]{1,2,3,0,46,13,10,46});
			// Under SMTP, a line holding only a dot would end the DATA block unless it is escaped,
			// so this text checks that such lines survive the round trip.
			File.WriteAllText(pack+"/notes.txt",".leading dot\r\n.\r\nend");
			// Both files go in one message; Count polls for up to about 2.5 s (50 tries 50 ms
			// apart) until the mailbox holds it.
			Assert.True(Send("数据包","",pack,MailServer.Password,"Q01"));
			Assert.Equal(1,server.Count(1));

			// Receiving without an ID takes the package mail and deletes it from the server, so
			// the count falls to zero.
			Assert.True(Receive(MailServer.Password,""));
			Assert.Equal(0,server.Count(0));
			string[] lines=Records("DataPackage.txt");
			// Each attachment gets its own record, so two files give two lines.
			Assert.Equal(2,lines.Length);
			foreach(string line in lines)
			{
				string[] f=line.Split('|');
				// The seven fields are the four subject fields, the saved path, a size field and
				// the state, which starts at 0.
				Assert.Equal(7,f.Length);
				Assert.Equal(new[]{"数据包","from",MailServer.User,"Q01"},f.Take(4));
				// The folder under MailData is named after the ID in the subject (Q01 here).
				Assert.StartsWith(work+"\\MailData\\Q01\\",f[4]);
				Assert.Equal("0",f[6]);
				// The received file is matched to its source by file name, and the bytes must be
				// identical.
				Assert.Equal(File.ReadAllBytes(pack+"/"+Path.GetFileName(f[4].Replace('\\','/'))),File.ReadAllBytes(f[4]));
			}

			// base64 broken into lines of 76, as most mail programs write it
			byte[] big=new byte[300];
			new Random(1).NextBytes(big);
			// The subject holds the title, "from", the user and the ID separated by '|', and these
			// become the record's first four fields.
			Deliver("Subject: 数据包|from|unit|Q02","","--unique-boundary-1",
				"Content-Disposition: attachment; filename=\"p2.Titans\"","",
				Convert.ToBase64String(big,Base64FormattingOptions.InsertLineBreaks),"--unique-boundary-1--");
			Assert.True(Receive(MailServer.Password,""));
			// The new record is appended as the third line, after the two written by the first
			// receive.
			Assert.Equal(big,File.ReadAllBytes(Records("DataPackage.txt")[2].Split('|')[4]));
		}

		[Fact]
		public void FeedbackIsTakenOnlyForItsOwnID()
		{
			// Feedback carries no folder, so only the text is sent; the ID Q01 or Q02 tells the
			// two mails apart.
			Assert.True(Send("反馈信息","数据包已接收","","secret","Q01"));
			Assert.True(Send("反馈信息","别的单位","","secret","Q02"));
			// With ID Q01 the receive takes only the matching feedback, so the Q02 mail stays and
			// the server count is 1.
			Assert.True(Receive(MailServer.Password,"Q01"));
			// A feedback record has six fields: the four subject fields, the text and a state of
			// 0.
			Assert.Equal(new[]{"反馈信息|from|unit|Q01|数据包已接收|0"},Records("FeedBack.txt"));
			Assert.Equal(1,server.Count(1));
			// packages are not taken when an ID is given, nor a mail without a subject
			Deliver("From: unit@example.org","","--unique-boundary-2","","","","其他邮件");
			Assert.True(Receive(MailServer.Password,"Q02"));
			// The Q02 feedback is appended as the second record, while the subjectless mail stays
			// on the server, so the count is still 1.
			Assert.Equal(2,Records("FeedBack.txt").Length);
			Assert.Equal(1,server.Count(1));
		}

		[Fact]
		public void WrongPasswordSendsAndReceivesNothing()
		{
			string pack=Ui.NewFolder();
			File.WriteAllText(pack+"/p.Titans","x");
			// A rejected login makes AutoSend return false, and nothing reaches the mailbox.
			Assert.False(Send("数据包","",pack,"wrong",""));
			Assert.Equal(0,server.Count(0));
			Assert.True(Send("数据包","",pack,MailServer.Password,"Q01"));
			// A failed receive returns false before any MailInfo folder is created, and the
			// message stays on the server.
			Assert.False(Receive("wrong",""));
			Assert.False(Directory.Exists(work+"\\MailInfo"));
			Assert.Equal(1,server.Count(1));
		}

		static RealMail.frmManage OpenManage()
		{
			// Last() picks the window that ManageMail has just opened.
			return Application.OpenForms.OfType<RealMail.frmManage>().Last();
		}

		[Fact]
		public void ManagedPackagesGetTheStatesHandedBack()
		{
			File.WriteAllText(work+"/p1.Titans","1");
			File.WriteAllText(work+"/p2.Titans","22");
			File.WriteAllText(work+"/p3.Titans","333");
			Directory.CreateDirectory(work+"/Configue");
			// Records are title|from|user|ID|path|size|state; p4 is in state 1 and has no file,
			// and the list below leaves it out.
			File.WriteAllLines(work+"/Configue/DataPackage.txt",new[]{
				"数据包|from|a|Q1|"+work+"\\p1.Titans|1字节|0",
				"数据包|from|b|Q2|"+work+"\\p2.Titans|2字节|0",
				"数据包|from|c|Q3|"+work+"\\p3.Titans|3字节|2",
				"数据包|from|d|Q4|"+work+"\\p4.Titans|4字节|1"});
			string handed=null;
			// The handler gets the checked paths joined by '*' and returns one state for each
			// path, separated by spaces.
			mail.OnMailManaged+=delegate(string paths){handed=paths;return "1 2";};
			mail.ManageMail(work,"");
			RealMail.frmManage frm=OpenManage();
			ListView list=Ui.Get<ListView>(frm,"lisvInform");
			Assert.Equal(new[]{"p1.Titans","p2.Titans","p3.Titans"},list.Items.Cast<ListViewItem>().Select(i=>i.Text));

			// Rows are checked in reverse order, which shows that the paths are handed over in
			// list order and not in the order they were checked.
			list.Items[2].Checked=true;
			list.Items[0].Checked=true;
			Ui.Click(frm,"btnOK_Click");
			// The returned "1 2" pairs with these paths in order, so p1 gets state 1 and p3 gets
			// state 2, while p2 keeps 0.
			Assert.Equal(work+"\\p1.Titans*"+work+"\\p3.Titans",handed);
			// states are written in file order
			Assert.Equal(new[]{"1","0","2","1"},File.ReadAllLines(work+"/Configue/DataPackage.txt").Select(l=>l.Split('|')[6]));
		}

		[Fact]
		public void ManageFormShowsHistorySelectsAndDeletes()
		{
			File.WriteAllText(work+"/p1.Titans","1");
			File.WriteAllText(work+"/p2.Titans","2");
			Directory.CreateDirectory(work+"/Configue");
			File.WriteAllLines(work+"/Configue/DataPackage.txt",new[]{
				"数据包|from|a|Q1|"+work+"\\p1.Titans|1字节|0",
				"数据包|from|b|Q2|"+work+"\\p2.Titans|1字节|1",
				"数据包|from|a|Q1|"+work+"\\p1.Titans|1字节|1"});
			mail.ManageMail(work,"");
			RealMail.frmManage frm=OpenManage();
			ListView list=Ui.Get<ListView>(frm,"lisvInform");
			// At first only the p1 record in state 0 is listed; the two records in state 1 are
			// left out.
			Assert.Single(list.Items);

			// The first btnShow click lists the state-1 records in file order (p2, then p1), and
			// the second click goes back to the single row.
			Ui.Click(frm,"btnShow_Click");
			Assert.Equal(new[]{"p2.Titans","p1.Titans"},list.Items.Cast<ListViewItem>().Select(i=>i.Text));
			Ui.Click(frm,"btnShow_Click");
			Assert.Single(list.Items);

			// menuItem2 flips the check on the row at each click; menuItem1 then checks it, and
			// menuItem4 deletes what is checked.
			Ui.Click(frm,"menuItem2_Click");
			Assert.True(list.Items[0].Checked);
			Ui.Click(frm,"menuItem2_Click");
			Assert.False(list.Items[0].Checked);
			Ui.Click(frm,"menuItem1_Click");
			Ui.Click(frm,"menuItem4_Click");
			// Deleting p1 removes its file and both of its records, including the unlisted state-1
			// record, so only p2's line remains.
			Assert.False(File.Exists(work+"/p1.Titans"));
			Assert.Equal(new[]{"数据包|from|b|Q2|"+work+"\\p2.Titans|1字节|1"},File.ReadAllLines(work+"/Configue/DataPackage.txt"));
			Assert.Empty(list.Items);
		}

		[Fact]
		public void FeedbackIsReadByCheckingAndDeleted()
		{
			Directory.CreateDirectory(work+"/Configue");
			File.WriteAllLines(work+"/Configue/FeedBack.txt",new[]{
				"反馈信息|from|a|Q1|收到|0",
				"反馈信息|from|a|Q2|收到|0",
				"反馈信息|from|a|Q1|格式错误信息|0",
				"反馈信息|from|a|Q1|已读|1"});
			mail.ManageMail(work,"Q1");
			RealMail.frmManage frm=OpenManage();
			ListView list=Ui.Get<ListView>(frm,"lisvInform");
			// With ID Q1, only the three Q1 records are listed, in file order.
			Assert.Equal(new[]{"收到","格式错误信息","已读"},list.Items.Cast<ListViewItem>().Select(i=>i.Text));
			// a row already read is shown checked, and opening reads nothing
			Assert.True(list.Items[2].Checked);
			Assert.Equal("",Ui.Get<TextBox>(frm,"txbInform").Text);

			// Checking a row shows its text and writes state 1 into that record alone, so the Q2
			// line with the same text stays at 0.
			list.Items[0].Checked=true;
			Assert.Equal("收到",Ui.Get<TextBox>(frm,"txbInform").Text);
			Assert.Equal(new[]{"1","0","0","1"},File.ReadAllLines(work+"/Configue/FeedBack.txt").Select(l=>l.Split('|')[5]));

			// the same text under another ID stays
			Ui.Click(frm,"menuItem4_Click");
			// menuItem4 deletes the two checked rows, the newly read one and the one already read,
			// from both the file and the list.
			Assert.Equal(new[]{"反馈信息|from|a|Q2|收到|0","反馈信息|from|a|Q1|格式错误信息|0"},File.ReadAllLines(work+"/Configue/FeedBack.txt"));
			Assert.Equal(new[]{"格式错误信息"},list.Items.Cast<ListViewItem>().Select(i=>i.Text));
		}
	}
}
