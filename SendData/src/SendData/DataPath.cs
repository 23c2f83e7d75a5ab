using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace SendData
{
	/// <summary>
	/// 参数设置：数据包目录、邮件帐户、升级地址，保存在程序目录的DataPath.xml中。
	/// </summary>
	public class DataPath : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised only from btnSave_Click, after the file is saved and re-read; cancelling the
		/// dialog never raises it.
		/// </summary>
		public delegate string SetFinish(string vPath,string eMail,string eMailName,string eMailPassWord,string SmtpServer,string PopServer,string vUrl);
		public event SetFinish OnAfterClose;

		public string vPath="";
		public string eMail="";
		public string eMailName="";
		public string eMailPassWord="";
		public string SmtpServer="";
		public string PopServer="";
		public string vUrl="";
		public string vSersion="";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.TextBox txtMail;
		private System.Windows.Forms.TextBox txtMailName;
		private System.Windows.Forms.TextBox txtPassWord;
		private System.Windows.Forms.TextBox txtSmtp;
		private System.Windows.Forms.TextBox txtPop;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		public DataPath()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.txtMail = new System.Windows.Forms.TextBox();
			this.txtMailName = new System.Windows.Forms.TextBox();
			this.txtPassWord = new System.Windows.Forms.TextBox();
			this.txtSmtp = new System.Windows.Forms.TextBox();
			this.txtPop = new System.Windows.Forms.TextBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.Text = "数据包目录";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.Text = "电子邮件地址";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 83);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.Text = "邮件帐户";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 115);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.Text = "邮件密码";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 147);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.Text = "SMTP服务器";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 179);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.Text = "POP3服务器";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 211);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 16);
			this.label7.Text = "升级地址";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(120, 16);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(280, 21);
			this.txtPath.TabIndex = 0;
			// 
			// txtMail
			// 
			this.txtMail.Location = new System.Drawing.Point(120, 48);
			this.txtMail.Name = "txtMail";
			this.txtMail.Size = new System.Drawing.Size(280, 21);
			this.txtMail.TabIndex = 1;
			// 
			// txtMailName
			// 
			this.txtMailName.Location = new System.Drawing.Point(120, 80);
			this.txtMailName.Name = "txtMailName";
			this.txtMailName.Size = new System.Drawing.Size(280, 21);
			this.txtMailName.TabIndex = 2;
			// 
			// txtPassWord
			// 
			this.txtPassWord.Location = new System.Drawing.Point(120, 112);
			this.txtPassWord.Name = "txtPassWord";
			this.txtPassWord.PasswordChar = '*';
			this.txtPassWord.Size = new System.Drawing.Size(280, 21);
			this.txtPassWord.TabIndex = 3;
			// 
			// txtSmtp
			// 
			this.txtSmtp.Location = new System.Drawing.Point(120, 144);
			this.txtSmtp.Name = "txtSmtp";
			this.txtSmtp.Size = new System.Drawing.Size(280, 21);
			this.txtSmtp.TabIndex = 4;
			// 
			// txtPop
			// 
			this.txtPop.Location = new System.Drawing.Point(120, 176);
			this.txtPop.Name = "txtPop";
			this.txtPop.Size = new System.Drawing.Size(280, 21);
			this.txtPop.TabIndex = 5;
			// 
			// txtUrl
			// 
			this.txtUrl.Location = new System.Drawing.Point(120, 208);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(280, 21);
			this.txtUrl.TabIndex = 6;
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(120, 248);
			this.btnSave.Name = "btnSave";
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "保  存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "取  消";
			// 
			// DataPath
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(424, 288);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.txtMail);
			this.Controls.Add(this.txtMailName);
			this.Controls.Add(this.txtPassWord);
			this.Controls.Add(this.txtSmtp);
			this.Controls.Add(this.txtPop);
			this.Controls.Add(this.txtUrl);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataPath";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "参数设置";
			this.Load += new System.EventHandler(this.DataPath_Load);
			this.ResumeLayout(false);
		}
		#endregion

		//设置文件：程序目录下的DataPath.xml
		public static string SettingFile
		{
			// Built with "\\", so the path always has the Windows form.
			get{return Application.StartupPath+"\\DataPath.xml";}
		}

		//读取设置；数据包目录可以是相对程序目录的路径
		public void LoadXML()
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(SettingFile);
			XmlElement root=doc.DocumentElement;
			// Path.Combine keeps a rooted vPath unchanged; a relative one such as "Data" becomes
			// "<startup folder>\Data".
			vPath=System.IO.Path.Combine(Application.StartupPath,root["vPath"].InnerText);
			// Every element read here must exist in DataPath.xml; a missing one makes root[...]
			// null and the read throws.
			eMail=root["eMail"].InnerText;
			eMailName=root["eMailName"].InnerText;
			eMailPassWord=root["eMailPassWord"].InnerText;
			SmtpServer=root["SmtpServer"].InnerText;
			PopServer=root["PopServer"].InnerText;
			vUrl=root["vUrl"].InnerText;
			vSersion=root["vSersion"].InnerText;
		}

		private void DataPath_Load(object sender, System.EventArgs e)
		{
			LoadXML();
			txtPath.Text=vPath;
			txtMail.Text=eMail;
			txtMailName.Text=eMailName;
			txtPassWord.Text=eMailPassWord;
			txtSmtp.Text=SmtpServer;
			txtPop.Text=PopServer;
			txtUrl.Text=vUrl;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(SettingFile);
			XmlElement root=doc.DocumentElement;
			root["vPath"].InnerText=txtPath.Text.Trim();
			root["eMail"].InnerText=txtMail.Text.Trim();
			root["eMailName"].InnerText=txtMailName.Text.Trim();
			// The password alone is stored untrimmed, so spaces that belong to it are kept.
			root["eMailPassWord"].InnerText=txtPassWord.Text;
			root["SmtpServer"].InnerText=txtSmtp.Text.Trim();
			root["PopServer"].InnerText=txtPop.Text.Trim();
			root["vUrl"].InnerText=txtUrl.Text.Trim();
			// vSersion is left as it was in the file; the updater writes it.
			doc.Save(SettingFile);
			// Re-read so the handler receives vPath already combined with the program folder, not
			// the raw text.
			LoadXML();
			if(OnAfterClose!=null)
				OnAfterClose(vPath,eMail,eMailName,eMailPassWord,SmtpServer,PopServer,vUrl);
			this.DialogResult=DialogResult.OK;
		}
	}
}
