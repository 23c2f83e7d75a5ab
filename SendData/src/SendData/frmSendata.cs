using System;
using System.Drawing;
using System.Windows.Forms;

namespace SendData
{
	/// <summary>
	/// 发送数据包：选择用电子邮件发送，或拷贝到磁盘目录。
	/// </summary>
	public class frmSendata : System.Windows.Forms.Form
	{
		/// <summary>
		/// The handler gets true for mail or false for disk, plus the trimmed path, which may be
		/// empty when mail is chosen.
		/// </summary>
		public delegate string SelectSendData(bool vFlag,string vpath);
		public event SelectSendData OnAfterSelect;

		private System.Windows.Forms.RadioButton rbMail;
		private System.Windows.Forms.RadioButton rbDisk;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmSendata()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.rbMail = new System.Windows.Forms.RadioButton();
			this.rbDisk = new System.Windows.Forms.RadioButton();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rbMail
			// 
			this.rbMail.Checked = true;
			this.rbMail.Location = new System.Drawing.Point(16, 16);
			this.rbMail.Name = "rbMail";
			this.rbMail.Size = new System.Drawing.Size(200, 24);
			this.rbMail.TabIndex = 0;
			this.rbMail.Text = "通过电子邮件发送";
			// 
			// rbDisk
			// 
			this.rbDisk.Location = new System.Drawing.Point(16, 48);
			this.rbDisk.Name = "rbDisk";
			this.rbDisk.Size = new System.Drawing.Size(200, 24);
			this.rbDisk.TabIndex = 1;
			this.rbDisk.Text = "拷贝到磁盘";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(32, 80);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(240, 21);
			this.txtPath.TabIndex = 2;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(280, 79);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(48, 23);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = "浏览";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(72, 120);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "确  定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 120);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "取  消";
			// 
			// frmSendata
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(344, 160);
			this.Controls.Add(this.rbMail);
			this.Controls.Add(this.rbDisk);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSendata";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "发送数据包";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderDialog ofrm=new FolderDialog();
			if(ofrm.DisplayDialog()==DialogResult.OK)
			{
				txtPath.Text=ofrm.Path;
				// Picking a folder also switches to disk mode.
				rbDisk.Checked=true;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(rbDisk.Checked && txtPath.Text.Trim().Length==0)
			{
				MessageBox.Show("请选择目标目录！","提示");
				return;
			}
			// DialogResult is set before the event is raised, and the string the handler returns
			// is ignored.
			this.DialogResult=DialogResult.OK;
			if(OnAfterSelect!=null)
				OnAfterSelect(rbMail.Checked,txtPath.Text.Trim());
		}
	}
}
