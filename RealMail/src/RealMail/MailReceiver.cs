/*
 * POP3 mail client over a shared TCP connection, plus helpers that save decoded attachments and
 * append record lines to text files. Connect opens the socket, logs in with USER and PASS, and
 * reads the message count and size from STAT. ReceiveMail, DeleteMail and Disconnect all reuse the
 * stream and reader that Connect sets, so Connect must succeed first. ReceiveMail reads one
 * message line by line into body, date, subject, content and AttachList. SaveAttatch, WriteToTxt
 * and WriteToTxtEx check their target paths with IsUnderFolder before writing.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;

namespace RealMail
{
	/// <summary>
	/// MailReceiver 的摘要说明。
	/// </summary>
	public class MailReceiver
	{
		private String CRLF = "\r\n";
		/// <summary>
		/// Static, so every MailReceiver instance shares it, and a later Connect replaces it.
		/// </summary>
		private static TcpClient	tpServer;
		private byte[] byData;
		private string host="", sRec;
		private int port=110;
		private string username = "";
		private string password = "";
		private int numofmails=0;
		private double totalsize = 0;
		private string body = "";
		private string date = "";
		private string subject = "";
		private string content = "";
		private int attnumber = 0;
		private NetworkStream		nsStream;
		private StreamReader rdStream;

		public string Host
		{
			get
			{
				return host; 
			}
			set
			{ 
				if ( value == null || value.Trim().Length == 0)
				{
					throw new System.ArgumentException ( "Invalid host name.");
				}
				host = value; 
			}
		}
		public int Port 
		{
			get 
			{ 
				return port; 
			}
			set 
			{ 
				if ( value <= 0 ) 
				{
					throw new ArgumentException ( "Invalid port.");
				}
				port = value; 
			}
		}

		public string UserName 
		{
			get 
			{ 
				return username; 
			}
			set
			{ 
				if ( value == null || value.Trim().Length == 0)
				{
					throw new ArgumentException ( "Invalid user name.");
				}
				username = value; 
			}
		}

		public string PassWord 
		{
			get 
			{ 
				return password; 
			}
			set 
			{ 
				if ( value == null ) 
				{
					throw new ArgumentException ( "Invalid password.");
				}
				password = value; 
			}
		}

		public int NumOfMails 
		{
			get
			{
				return numofmails;
			}
		}

		public double TotalSize 
		{
			get 
			{ 
				return totalsize; 
			}
		}
		public string Body 
		{
			get 
			{ 
				return body;
			} 
		}
		public string Date 
		{
			get
			{ 
				return date;
			} 
		}
		
		public string Subject 
		{
			get 
			{ 
				return subject;
			} 
		}

		public string Content 
		{
			get
			{
				return content; 
			} 
		}

		public int AttNumber 
		{
			get 
			{ 
				return attnumber;
			} 
		}

		public MailReceiver()
		{
		}

		public struct AttachmentInfo
		{
			private string fileName;
			private string bytes;
			public string FileName
			{
				get 
				{ 
					return fileName;
				}
				set 
				{ 
					fileName = value;
				}
			}
			public string Bytes
			{
				get 
				{ 
					return bytes;
				}
				set 
				{ 
					bytes = value;
				}
			}
		}

		/// <summary>
		/// Starts with 20 slots; ReceiveMail doubles it when the attachment index reaches its
		/// length.
		/// </summary>
		public AttachmentInfo[] AttachList = new AttachmentInfo[20];

		public bool Connect()
		{
			try
			{
				tpServer = new TcpClient ( host, port );
				nsStream = tpServer.GetStream ();
				// Writes go straight to nsStream and replies are read through this reader; both
				// sit on the same socket stream.
				rdStream = new StreamReader ( tpServer.GetStream (), System.Text.Encoding.Default, true );
				// The greeting, USER and PASS replies are read but not inspected; a failure only
				// shows when parsing the STAT reply throws, which the catch turns into false.
				sRec = rdStream.ReadLine();
				String sUser = "USER " + username + CRLF;
				byData = System.Text.Encoding.ASCII.GetBytes( sUser.ToCharArray() );
				nsStream.Write ( byData, 0 ,byData.Length );
				sRec = rdStream.ReadLine();

				String sPass = "PASS " + password + CRLF;
				byData = System.Text.Encoding.ASCII.GetBytes( sPass.ToCharArray() );
				nsStream.Write ( byData, 0 ,byData.Length );
				sRec = rdStream.ReadLine();

				String sState = "STAT" + CRLF;
				byData = System.Text.Encoding.ASCII.GetBytes( sState.ToCharArray() );
				nsStream.Write ( byData, 0 ,byData.Length );
				sRec = rdStream.ReadLine();
				// With no comma in the reply, "+OK 3 4567" gives 3 mails and 4567 as size; "+OK 3
				// messages (4567 octets)" has more than three tokens, so "(4567" loses its first
				// character. A reply with a comma takes the count from the fourth token and leaves
				// totalsize unchanged.
				String[]  splits = sRec.Split( new Char[] { ',' });
				String[]  split = sRec.Split( new Char[] { ' ' });
				if(splits.Length == 1)
				{
					numofmails = int.Parse(split[1]);
					totalsize = split.Length > 3 ? int.Parse(split[3].Remove(0,1)) : int.Parse(split[2]);
				}
				else
					numofmails = int.Parse(split[3]);

				return true;
			}
			catch(Exception)
			{
				// Any exception, including host lookup or parse errors, closes the client and
				// reports false.
				if ( tpServer != null )
					tpServer.Close();
				return false;
			}
		}

		/// <summary>
		/// Sends QUIT without reading the reply, then closes the stream and reader that Connect
		/// opened.
		/// </summary>
		public void Disconnect ()
		{
			// 关闭连接
		    String sQuit = "QUIT" + CRLF;
		    byData = System.Text.Encoding.ASCII.GetBytes( sQuit.ToCharArray() );
		    nsStream.Write ( byData, 0, byData.Length );

		    nsStream.Close();
		    rdStream.Close();
		}

		public bool ReceiveMail( int iOrder )
		{
			String sReceive = "RETR " + iOrder.ToString() + CRLF;
			byData = System.Text.Encoding.ASCII.GetBytes ( sReceive.ToCharArray() );
			nsStream.Write ( byData, 0, byData.Length );
			sRec = rdStream.ReadLine();
			//接收一封邮件
			bool bAttach = false;
			// j indexes the current attachment. i counts lines since a "--unique-boundary-2" line;
			// starting at 5 keeps the i == 4 check from matching before one is seen.
			int j = 0;
			int i = 5;
			attnumber = 0;
			body = "";
			date = "";
			subject = "";
			content = "";
			// A reply starting with '-' is a POP3 error, so nothing is parsed.
			if(sRec[0] != '-')
			{
				// Reads until the lone "." terminator; body also gets the "+OK" status line and
				// every header line.
				while (sRec != ".")
				{
					body = body + sRec + CRLF;
					// After a Content-Disposition with a filename, each following non-empty line
					// is joined without breaks into Bytes until a line starting with "--" closes
					// that attachment.
					if ( bAttach == true && sRec != "")
					{
						if ( sRec.StartsWith("--") )
						{
							bAttach = false;
							j = j + 1;
						}
						else
							AttachList[j].Bytes = AttachList[j].Bytes + sRec;
					}
					// "Date: X 10:20:30" splits into "Date", " X 10", "20", "30"; the Date case
					// then yields " X 10-20-30", then "-X-10-20-30", then "X-10-20-30".
					String[] splits = sRec.Split(new Char[] { ':','"' });
					switch ( splits[0] )
					{
						case "Date":
							if(splits.GetUpperBound(0) > 2)
							{
								date = splits[1] + "-" + splits[2]+ "-" +splits[3];
								date = date.Replace(" ", "-");
								date = date.Remove(0, 1);
							}
							break;
						case "Subject":
							// Takes the text up to the next colon or quote, keeping the leading
							// space.
							subject = splits[1];
							break;
						case "Content-Disposition":
							// 可能为附件内容
							if ( splits.GetUpperBound(0) > 1 )
							{
								if ( j == AttachList.Length )
									Array.Resize( ref AttachList, j * 2 );
								// For `attachment; filename="a.txt"` the third piece is a.txt.
								AttachList[j].FileName = splits[2];
								AttachList[j].Bytes = "";
								bAttach = true;
								attnumber = attnumber + 1;
							}
							break;
                        case "--unique-boundary-2":
                            i = 0;
                            break;
					}
					// Matches the fourth line after the boundary line, since that line sets i to 0
					// and the increment below runs first.
					if ( i == 4 )
                    {
                        content = sRec;
                    }
					i = i + 1;
					sRec = rdStream.ReadLine();
				}

				return true;
			}
			else
				return false;
		}

		public void DeleteMail( int iOrder )
		{
			// The server's reply is not read here.
			String sDelete = "DELE " + iOrder.ToString() + CRLF;
			byData = System.Text.Encoding.ASCII.GetBytes( sDelete.ToCharArray() );
			nsStream.Write ( byData, 0, byData.Length );
		}

		public void SaveAttatch( string strAttPath, string strSender,string strAttName, string strAttContent,string strDate)
		{
				// "report.pdf" with date "D" is saved as base\sender\reportD\report.pdf.
				string[] names = strAttName.Split( ".".ToCharArray() );
				string strDir = strAttPath + "\\" + strSender + "\\" + names[0] + strDate;
				if ( !IsUnderFolder( strAttPath, strDir ) || !IsUnderFolder( strAttPath, strDir + "\\" + strAttName ) )
				{
					throw new ArgumentException ( "Invalid attachment path.");
				}
				if(Directory.Exists(strDir))
					;
				else
					Directory.CreateDirectory( strDir );
				// Invalid base64 throws before the file is created; File.Create overwrites an
				// existing file.
				byte[] bytes = Convert.FromBase64String( strAttContent ) ;
				FileStream fs = File.Create(strDir + "\\" + strAttName);
				fs.Write(bytes, 0, bytes.Length);
				fs.Close();
		}
		private static bool IsUnderFolder( string strBase, string strPath )
		{
			// The trailing separator stops C:\mail from matching C:\mailx; the comparison ignores
			// case.
			string strRoot = Path.GetFullPath( strBase + "\\" );
			return Path.GetFullPath( strPath ).StartsWith( strRoot, StringComparison.OrdinalIgnoreCase );
		}

		public void  WriteToTxt( string strAttatchPath, string strName, string strFilePath, string strSubject )
		{
			string strTxtfilePath = strAttatchPath+"\\Configue\\" + strName;
			if ( !IsUnderFolder( strAttatchPath+"\\Configue", strTxtfilePath ) )
			{
				throw new ArgumentException ( "Invalid file name.");
			}
			if(Directory.Exists(strAttatchPath+"\\Configue"))
				;
			else
				Directory.CreateDirectory( strAttatchPath+"\\Configue");
			StreamWriter sw;
			// The record stores this file's size, so it must exist or reading Length throws.
			FileInfo fi = new FileInfo( strFilePath );
			if ( !File.Exists ( strTxtfilePath) )
			{
				sw = File.CreateText( strTxtfilePath );
				// Record layout is subject|path|size字节|0, one line per call.
				sw.WriteLine( strSubject + "|" + strFilePath + "|" + fi.Length.ToString() + "字节|0" );
				sw.Close(); 
			}
			else
				{
				using ( sw = File.AppendText ( strTxtfilePath ) )
				{ 
					sw.WriteLine( strSubject + "|" + strFilePath + "|" + fi.Length.ToString() + "字节|0" );
				}
				}  
		}
		public void  WriteToTxtEx( string strAttatchPath, string strName , string strSubject, string strBody)
		{
			string strTxtfilePath = strAttatchPath+"\\Configue\\" + strName;
			if ( !IsUnderFolder( strAttatchPath+"\\Configue", strTxtfilePath ) )
			{
				throw new ArgumentException ( "Invalid file name.");
			}
			if(Directory.Exists(strAttatchPath+"\\Configue"))
				;
			else
				Directory.CreateDirectory( strAttatchPath+"\\Configue");
			StreamWriter sw;
			if ( !File.Exists ( strTxtfilePath) )
			{
				sw = File.CreateText( strTxtfilePath );
				// Body text is written as is, so any line breaks or | characters inside it go into
				// the record unchanged.
				sw.WriteLine( strSubject + "|" + strBody + "|0");
				sw.Close(); 
			}
			else
			{
				using ( sw = File.AppendText ( strTxtfilePath ) )
				{ 
					sw.WriteLine( strSubject + "|" + strBody + "|0");
				}
			}  
		}
	}
}
