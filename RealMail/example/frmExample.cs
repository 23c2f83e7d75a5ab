using System;
using System.Windows.Forms;

namespace MailExample
{
	/// <summary>
	/// RealMail的示例：接收数据包并打开管理窗口，确定后把选中的数据包标记为已处理。
	/// 用法：MailExample.exe 用户名 密码 邮件服务器 数据目录
	/// </summary>
	public class frmExample : System.Windows.Forms.Form
	{
		private AutoMail.MailControl mailControl1;
		private string[] vArgs;

		public frmExample(string[] args)
		{
			vArgs=args;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mailControl1 = new AutoMail.MailControl();
			this.SuspendLayout();
			// 
			// mailControl1
			// 
			this.mailControl1.Location = new System.Drawing.Point(8, 8);
			this.mailControl1.Name = "mailControl1";
			this.mailControl1.OnMailManaged += new AutoMail.MailControl.MailManageDelegate(this.mailControl1_OnMailManaged);
			// 
			// frmExample
			// 
			this.ClientSize = new System.Drawing.Size(136, 120);
			this.Controls.Add(this.mailControl1);
			this.Name = "frmExample";
			this.Text = "接收数据包";
			this.Load += new System.EventHandler(this.frmExample_Load);
			this.ResumeLayout(false);
		}

		[STAThread]
		static void Main(string[] args)
		{
			// The four arguments are used in order as user, password, server and data folder.
			if(args.Length<4)
			{
				MessageBox.Show("用法：MailExample.exe 用户名 密码 邮件服务器 数据目录","提示");
				return;
			}
			Application.Run(new frmExample(args));
		}

		private void frmExample_Load(object sender, System.EventArgs e)
		{
			// An empty ID means only data packages are taken. Attachments go under MailData and
			// records go under MailInfo.
			if(!mailControl1.AutoReceive(vArgs[0],vArgs[1],vArgs[2],vArgs[3]+"\\MailData","",vArgs[3]+"\\MailInfo"))
				MessageBox.Show("接收邮件失败！","提示");
			mailControl1.ManageMail(vArgs[3]+"\\MailInfo","");
		}

		//每个选中的数据包都标记为已处理（状态1）
		private string mailControl1_OnMailManaged(string strPath)
		{
			// Each '*'-separated entry becomes "1", and the results are joined with spaces. For
			// example, "a*b*c" gives "1 1 1".
			string[] paths=strPath.Split('*');
			for(int i=0;i<paths.Length;i++)
				paths[i]="1";
			return String.Join(" ",paths);
		}
	}
}
