/*
 * Sends and receives tagged mails for a host, and opens the management form over the logs that
 * receiving writes. AutoSend packs the account and an ID into a pipe-separated subject.
 * AutoReceive splits subjects on the same pipe. It either saves package attachments and logs them
 * to DataPackage.txt, or logs feedback for the given ID to FeedBack.txt. ManageMail opens
 * frmManage over those logs, and the form's callback is relayed to OnMailManaged so the host can
 * return processing states.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace AutoMail
{
	/// <summary>
	/// MailControl 的摘要说明。
	/// </summary>
	public class MailControl : System.Windows.Forms.UserControl
	{
		//定义邮件处理回调函数委托
		public delegate string MailManageDelegate(string strPath);

		//定义委托事件
		public event MailManageDelegate OnMailManaged;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MailControl()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

		}

		/// 清理所有正在使用的资源。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// MailControl
			// 
			this.Name = "MailControl";
			this.Size = new System.Drawing.Size(120, 104);

		}
		#endregion

		//发送邮件
		public bool AutoSend(string strSender,string strReceiver,string strTitle,string strContent,
			string strAccessory,string strUser,string strPassword,string strServer,string strID)
		{
			RealMail.MailSender objMail=new RealMail.MailSender();
			objMail.From=strSender;  //发件人地址
			objMail.To=strReceiver;     //收件人地址
			// With title T, user u1 and ID 7 the subject is "T|from|u1|7"; receiving splits it on
			// '|' and reads the first and last fields.
			objMail.Subject=strTitle+'|'+"from"+'|'+strUser+'|'+strID; //邮件主题
			objMail.Body=strContent;    //邮件正文
			objMail.UserName=strUser; //指定服务器上的帐户
			objMail.Password=strPassword; //密码
			objMail.Server=strServer; //指定用于转发邮件的SMTP服务器

			string[] strAccname;

			//添加附件
			if(strAccessory!="")
			{
				// strAccessory names a folder; every file directly inside it is attached, and an
				// empty string sends no attachments.
				strAccname=System.IO.Directory.GetFiles(strAccessory);
				for(int i=0;i<strAccname.Length;i++)
				{
					objMail.Attachments.Add(new RealMail.MailSender.AttachmentInfo(strAccname[i]));
				}
			}

			// Only SendMail is guarded here: any exception it throws becomes false, while errors
			// raised while adding attachments reach the caller.
			try
			{
				objMail.SendMail();
				return true;
			}
			catch(System.Exception)
			{
				return false;
			}
		}

		//接收邮件
		public bool AutoReceive(string strUser,string strPassword,string strServer,string strAttPath,
			string strID,string strInformPath)
		{
			RealMail.MailReceiver objMail=new RealMail.MailReceiver();
			objMail.Host=strServer; //邮件服务器名称
			objMail.UserName=strUser; //邮件账户名
			objMail.PassWord=strPassword;    //密码

			if(objMail.Connect() == true)
			{
				for(int i=1;i<=objMail.NumOfMails; i++)
				{
					string[] strSplit;
					if(objMail.ReceiveMail(i) == true)
					{
						strSplit=objMail.Subject.Split(new char[]{'|'});
						switch(strSplit[0].Trim())
						{
							case "数据包":
								//取数据包则不检察strID
								if(strID=="")
								{
									//保存附件
									for(int k=0;k<objMail.AttNumber;k++)
									{
										//附件目录名与文件名只能是单级名称
										if(!IsPlainName(strSplit[strSplit.Length-1]) || !IsPlainName(objMail.AttachList[k].FileName))
											continue;

										objMail.SaveAttatch(strAttPath,strSplit[strSplit.Length-1],objMail.AttachList[k].FileName,
											objMail.AttachList[k].Bytes,objMail.Date);

										// The logged path joins strAttPath, the subject's last
										// field, the attachment name up to its first dot followed
										// by the mail date, and then the full name; a.zip dated D
										// in folder F gives strAttPath\F\aD\a.zip.
										string[] strSplitTemp=null;
										strSplitTemp = objMail.AttachList[k].FileName.Split('.');
										//记录解压后数据包信息
										objMail.WriteToTxt(strInformPath,"DataPackage.txt",
											strAttPath+"\\"+strSplit[strSplit.Length-1]+"\\"+strSplitTemp[0]
											+objMail.Date+"\\"+objMail.AttachList[k].FileName,objMail.Subject.Trim());
									}
									// Package mails are deleted only when strID is empty, after
									// all of their attachments are handled.
									objMail.DeleteMail(i);
								}
								break;
							case "反馈信息":
								// Feedback is taken only when a non-empty strID equals the
								// subject's last field; other mails stay on the server.
								if(strID!="" && strID==strSplit[strSplit.Length-1])
								{
									objMail.WriteToTxtEx(strInformPath,"FeedBack.txt",objMail.Subject.Trim(),objMail.Content);//记录反馈信息
									objMail.DeleteMail(i);
								}
								break;
						}
					}
				}
				objMail.Disconnect();
				return true;
			}
			return false;
		}

		//判断名称是否为不含路径的单级文件或目录名
		private static bool IsPlainName(string strName)
		{
			// Rejects null or blank names, names containing characters invalid in file names (path
			// separators among them), and the . and .. entries.
			if(strName==null || strName.Trim().Length==0)
				return false;
			if(strName.IndexOfAny(Path.GetInvalidFileNameChars())>=0)
				return false;
			string strTrim=strName.Trim();
			return strTrim!="." && strTrim!="..";
		}

		//管理响应函数
		public void ManageMail(string strPath,string strID)
		{
			RealMail.frmManage frm=new RealMail.frmManage();
			frm.OnMailReceived +=new RealMail.frmManage.MailReceivedDelegate(this.frm_OnMailReceived);

			//初始化ListView
			frm.InitListView(strPath,strID);
			frm.Show();
		}

		//添加处理响应函数
		private string frm_OnMailReceived(string strPackagePath)
		{
			// Returns an empty string when the host has not subscribed to OnMailManaged.
			string strFeedback="";
			if(OnMailManaged != null)
			{
				strFeedback=OnMailManaged(strPackagePath);
			}
			return strFeedback;
		}
	}
}
