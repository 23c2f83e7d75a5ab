using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace SendData
{
	/// <summary>
	/// 智能升级：vUrl目录下的version.txt是最新版本号，Update.zip是升级包。
	/// 版本不同时把Update.zip下载到程序目录的Update目录中。
	/// </summary>
	public class Update : System.Windows.Forms.Form
	{
		public delegate string UpdateFinish(string cVersion);
		public event UpdateFinish OnAfterClose;

		public string vUrl="";
		public string vSersion="";

		private System.Windows.Forms.Label labInform;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.Button btnExit;

		public Update()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.labInform = new System.Windows.Forms.Label();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labInform
			// 
			this.labInform.Location = new System.Drawing.Point(16, 16);
			this.labInform.Name = "labInform";
			this.labInform.Size = new System.Drawing.Size(280, 40);
			this.labInform.Text = "检查是否有新版本并下载升级包。";
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(56, 72);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.TabIndex = 0;
			this.btnUpdate.Text = "升  级";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnExit
			// 
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.Location = new System.Drawing.Point(176, 72);
			this.btnExit.Name = "btnExit";
			this.btnExit.TabIndex = 1;
			this.btnExit.Text = "退  出";
			// 
			// Update
			// 
			this.CancelButton = this.btnExit;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(312, 112);
			this.Controls.Add(this.labInform);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Update";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "智能升级";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			string cVersion="";
			try
			{
				WebClient web=new WebClient();
				// The versions are compared as exact trimmed text, so any difference, higher or
				// lower, leads to a download.
				cVersion=Encoding.UTF8.GetString(web.DownloadData(vUrl+"/version.txt")).Trim();
				if(cVersion==vSersion)
				{
					MessageBox.Show("当前已是最新版本！","提示");
					return;
				}
				// This is the path Update.exe falls back to when its package argument does not
				// exist.
				Directory.CreateDirectory(Application.StartupPath+"\\Update");
				web.DownloadFile(vUrl+"/Update.zip",Application.StartupPath+"\\Update\\Update.zip");
			}
			catch(Exception ex)
			{
				MessageBox.Show("升级失败："+ex.Message,"提示");
				return;
			}
			// Not reached after an error or when already up to date, so the handler that launches
			// the updater runs only after a completed download.
			this.DialogResult=DialogResult.OK;
			if(OnAfterClose!=null)
				OnAfterClose(cVersion);
		}
	}
}
