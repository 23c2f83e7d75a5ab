using System;
using System.Drawing;
using System.Windows.Forms;

namespace SendData
{
	/// <summary>
	/// 报表：vType为"0"时显示移交登记表本身，为"1"时显示vDs中的移交清册。
	/// </summary>
	public class frmReportview : System.Windows.Forms.Form
	{
		public string vType="0";
		public SendRecord vDs;

		private System.Windows.Forms.DataGrid dataGrid1;

		public frmReportview()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.TabStop = false;
			// 
			// frmReportview
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(760, 400);
			this.Controls.Add(this.dataGrid1);
			this.Name = "frmReportview";
			this.Text = "移交电子文件登记表";
			this.Load += new System.EventHandler(this.frmReportview_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Any vType other than "1" shows a new SendRecord's first table. With "1", vDs must be set
		/// before the form loads.
		/// </summary>
		private void frmReportview_Load(object sender, System.EventArgs e)
		{
			if(vType=="1")
			{
				this.Text="移交电子文件登记报表";
				dataGrid1.DataSource=vDs.Tables[0];
			}
			else
				dataGrid1.DataSource=new SendRecord().Tables[0];
		}
	}
}
