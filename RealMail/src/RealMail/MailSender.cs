using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace RealMail
{
	/// <summary>
	/// MailSender 的摘要说明：用SMTP协议（AUTH LOGIN）发送带附件的邮件，
	/// 邮件格式与MailReceiver读取的格式一致。发送失败时抛出异常。
	/// </summary>
	public class MailSender
	{
		private String CRLF = "\r\n";
		private int port=25;
		public string From="";
		public string To="";
		public string Subject="";
		public string Body="";
		public string UserName="";
		public string Password="";
		public string Server="";
		public ArrayList Attachments=new ArrayList();
		private NetworkStream nsStream;
		private StreamReader rdStream;

		public class AttachmentInfo
		{
			private string fileName;
			public AttachmentInfo(string strPath)
			{
				fileName=strPath;
			}
			public string FileName
			{
				get
				{
					return fileName;
				}
			}
		}

		/// <summary>
		/// Each reply must carry the expected code or CheckReply throws. The client is closed on
		/// both success and failure.
		/// </summary>
		public void SendMail()
		{
			TcpClient tpServer=new TcpClient(Server,port);
			try
			{
				nsStream=tpServer.GetStream();
				rdStream=new StreamReader(nsStream,Encoding.ASCII);
				CheckReply("220");
				SendCommand("HELO "+System.Net.Dns.GetHostName(),"250");
				SendCommand("AUTH LOGIN","334");
				SendCommand(Convert.ToBase64String(Encoding.Default.GetBytes(UserName)),"334");
				SendCommand(Convert.ToBase64String(Encoding.Default.GetBytes(Password)),"235");
				SendCommand("MAIL FROM:<"+From+">","250");
				SendCommand("RCPT TO:<"+To+">","250");
				SendCommand("DATA","354");
				byte[] byData=Encoding.Default.GetBytes(GetMessage());
				// The message ends with CRLF, so the "." sent next stands alone on its line and
				// ends DATA.
				nsStream.Write(byData,0,byData.Length);
				SendCommand(".","250");
				SendCommand("QUIT","221");
			}
			finally
			{
				tpServer.Close();
			}
		}

		//生成邮件内容（已按SMTP要求把以"."开头的行加倍"."）
		private string GetMessage()
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("From: "+From+CRLF);
			sb.Append("To: "+To+CRLF);
			sb.Append("Subject: "+Subject+CRLF);
			sb.Append("Date: "+DateTime.UtcNow.ToString("r",CultureInfo.InvariantCulture)+CRLF);
			sb.Append("MIME-Version: 1.0"+CRLF);
			sb.Append("Content-Type: multipart/mixed; boundary=\"unique-boundary-1\""+CRLF+CRLF);
			sb.Append("--unique-boundary-1"+CRLF);
			sb.Append("Content-Type: multipart/alternative; boundary=\"unique-boundary-2\""+CRLF+CRLF);
			// MailReceiver takes the fourth line after this boundary as content, so these three
			// header lines must stay as they are.
			sb.Append("--unique-boundary-2"+CRLF);
			sb.Append("Content-Type: text/plain; charset="+Encoding.Default.WebName+CRLF);
			sb.Append("Content-Transfer-Encoding: 8bit"+CRLF+CRLF);
			sb.Append(Body+CRLF);
			sb.Append("--unique-boundary-2--"+CRLF);
			foreach(AttachmentInfo att in Attachments)
			{
				string strName=Path.GetFileName(att.FileName);
				sb.Append("--unique-boundary-1"+CRLF);
				sb.Append("Content-Type: application/octet-stream; name=\""+strName+"\""+CRLF);
				sb.Append("Content-Transfer-Encoding: base64"+CRLF);
				sb.Append("Content-Disposition: attachment; filename=\""+strName+"\""+CRLF+CRLF);
				sb.Append(Convert.ToBase64String(File.ReadAllBytes(att.FileName))+CRLF);
			}
			sb.Append("--unique-boundary-1--"+CRLF);
			// Splitting and joining on CRLF keeps every line. ".x" becomes "..x" and the trailing
			// CRLF survives.
			string[] lines=sb.ToString().Split(new string[]{CRLF},StringSplitOptions.None);
			for(int i=0;i<lines.Length;i++)
			{
				if(lines[i].StartsWith("."))
					lines[i]="."+lines[i];
			}
			return String.Join(CRLF,lines);
		}

		private void SendCommand(string strCommand,string strCode)
		{
			byte[] byData=Encoding.ASCII.GetBytes(strCommand+CRLF);
			nsStream.Write(byData,0,byData.Length);
			CheckReply(strCode);
		}

		//读取服务器应答（可能有多行），应答码不符时抛出异常
		private void CheckReply(string strCode)
		{
			string sRec=rdStream.ReadLine();
			// A fourth character of '-' marks a continuation, as in "250-SIZE" followed by "250
			// OK". Only the last line's code is checked.
			while(sRec!=null && sRec.Length>3 && sRec[3]=='-')
				sRec=rdStream.ReadLine();
			if(sRec==null || !sRec.StartsWith(strCode))
				throw new Exception("SMTP: "+sRec);
		}
	}
}
