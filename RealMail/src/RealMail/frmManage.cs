/*
 * Lists data packages or feedback records read from pipe-separated log files under
 * strAttPath\Configue, and rewrites their states. InitListView loads either unprocessed packages
 * from DataPackage.txt (empty ID) or the feedback for one ID from FeedBack.txt. It stores the ID
 * afterwards, so the ID also acts as the mode flag for later handlers. Confirming passes the
 * checked package paths to OnMailReceived and writes the returned states back with ModifyStatus.
 * Checking a feedback row shows its text and marks it read through ModifyStatusEx. Every rewrite
 * copies the log to backup.txt, deletes the original and renames the copy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace RealMail
{
	/// <summary>
	/// frmManage 的摘要说明。
	/// </summary>
	public class frmManage : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ListView lisvInform;
		private System.Windows.Forms.Label labInform;
		private System.Windows.Forms.TextBox txbInform;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader colHeaderReceiver;
		private System.Windows.Forms.ColumnHeader colHeaderName;
		private System.Windows.Forms.ColumnHeader colHeaderSize;
		private System.Windows.Forms.ColumnHeader colHeaderType;
		private System.ComponentModel.IContainer components;

		//定义邮件处理回调函数委托
		public delegate string MailReceivedDelegate(string strPackagePath);

		//定义委托事件
		public event MailReceivedDelegate OnMailReceived;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Folder given to InitListView; every log path is built as this folder plus \Configue.
		/// </summary>
		private string strAttPath="";
		/// <summary>
		/// Empty selects package mode, otherwise it holds the feedback ID being shown; it is
		/// assigned at the end of InitListView.
		/// </summary>
		private string strID="";

		public frmManage()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmManage));
			this.lisvInform = new System.Windows.Forms.ListView();
			this.colHeaderName = new System.Windows.Forms.ColumnHeader();
			this.colHeaderReceiver = new System.Windows.Forms.ColumnHeader();
			this.colHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.colHeaderType = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnOK = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.labInform = new System.Windows.Forms.Label();
			this.txbInform = new System.Windows.Forms.TextBox();
			this.btnShow = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lisvInform
			// 
			this.lisvInform.CheckBoxes = true;
			this.lisvInform.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colHeaderName,
																						 this.colHeaderReceiver,
																						 this.colHeaderSize,
																						 this.colHeaderType,
																						 this.columnHeader1});
			this.lisvInform.ContextMenu = this.contextMenu1;
			this.lisvInform.FullRowSelect = true;
			this.lisvInform.GridLines = true;
			this.lisvInform.Location = new System.Drawing.Point(16, 48);
			this.lisvInform.Name = "lisvInform";
			this.lisvInform.Size = new System.Drawing.Size(504, 208);
			this.lisvInform.SmallImageList = this.imageList1;
			this.lisvInform.TabIndex = 0;
			this.lisvInform.View = System.Windows.Forms.View.Details;
			this.lisvInform.SelectedIndexChanged += new System.EventHandler(this.lisvInform_SelectedIndexChanged);
			this.lisvInform.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lisvInform_ItemCheck);
			// 
			// colHeaderName
			// 
			this.colHeaderName.Text = "名称";
			this.colHeaderName.Width = 300;
			// 
			// colHeaderReceiver
			// 
			this.colHeaderReceiver.Text = "发件人";
			this.colHeaderReceiver.Width = 0;
			// 
			// colHeaderSize
			// 
			this.colHeaderSize.Text = "大小";
			this.colHeaderSize.Width = 87;
			// 
			// colHeaderType
			// 
			this.colHeaderType.Text = "移交单位全宗号";
			this.colHeaderType.Width = 112;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "路径";
			this.columnHeader1.Width = 0;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2,
																						 this.menuItem3,
																						 this.menuItem4});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "全选";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "全部反选";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "删除";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(112, 312);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确  定";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(328, 312);
			this.btnExit.Name = "btnExit";
			this.btnExit.TabIndex = 2;
			this.btnExit.Text = "退  出";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// labInform
			// 
			this.labInform.Location = new System.Drawing.Point(16, 16);
			this.labInform.Name = "labInform";
			this.labInform.TabIndex = 3;
			this.labInform.Text = "数据信息：";
			// 
			// txbInform
			// 
			this.txbInform.Location = new System.Drawing.Point(16, 264);
			this.txbInform.Multiline = true;
			this.txbInform.Name = "txbInform";
			this.txbInform.Size = new System.Drawing.Size(504, 32);
			this.txbInform.TabIndex = 4;
			this.txbInform.Text = "";
			// 
			// btnShow
			// 
			this.btnShow.Location = new System.Drawing.Point(368, 16);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(104, 23);
			this.btnShow.TabIndex = 5;
			this.btnShow.Text = "显示历史信息";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.MediumBlue;
			this.label1.Location = new System.Drawing.Point(128, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "所有没有处理的数据包";
			// 
			// frmManage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(528, 349);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnShow);
			this.Controls.Add(this.txbInform);
			this.Controls.Add(this.labInform);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lisvInform);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmManage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "邮件管理";
			this.Load += new System.EventHandler(this.frmManage_Load);
			this.ResumeLayout(false);

		}
		#endregion

		//处理确定按钮响应事件
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string strPath="";
			string strFeedback="";

			if(lisvInform.CheckedItems.Count>0)
			{
				// Column 4 holds the package path in a zero-width column; paths are joined with
				// '*' and the trailing '*' is removed, e.g. "a\x.zip*b\y.zip".
				for(int i=0;i<lisvInform.CheckedItems.Count;i++)
					strPath+=lisvInform.CheckedItems[i].SubItems[4].Text+"*";

				strPath = strPath.Remove(strPath.Length-1, 1);

				//调用回调函数
				if(strPath!="" && OnMailReceived != null)
				{
					// The host replies with space-separated states, which ModifyStatus applies to
					// matching records in the order they appear in DataPackage.txt.
					strFeedback=OnMailReceived(strPath);
				}
				
				// Runs even with no subscriber, in which case the reply is an empty string.
				ModifyStatus(strPath,strFeedback);
				// The form is disposed once the states are written, so a confirm with checked rows
				// closes it.
				Dispose();
			}
		}
		//处理退出按钮响应事件
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//装载响应事件
		private void frmManage_Load(object sender, System.EventArgs e)
		{
			// Load fires on Show, after InitListView, and starts with the feedback text box hidden
			// and the buttons moved up.
			this.txbInform.Visible=false;
			this.btnOK.Top=270;
			this.btnExit.Top=270;
			this.Height=335;
		}

		//初始化ListView
		public void InitListView(string strDataPath,string strID)
		{
			string strConfigue=strDataPath+"\\Configue";
			strAttPath=strDataPath;
			// The ID is set once the list is loaded, so that rows checked while loading are not
			// taken as read by lisvInform_ItemCheck.
			this.strID="";
			string strSender="";
			string strSize="";
			string strName="";
			string strTemp="";
			string strPath="";
			StreamReader reader;

			lisvInform.Items.Clear();
			ListViewItem itemList=new ListViewItem();

			//取可分解邮件数据
			if(Directory.Exists(strConfigue))
			{
				if(strID=="")
				{
					//样式变化
					label1.Visible=true;
					btnOK.Visible=true;
					btnOK.Top=270;
					btnExit.Top=270;
					this.Height=335;
					btnShow.Visible=true;

					if(File.Exists(strConfigue+"\\DataPackage.txt"))
					{
						reader=File.OpenText(strConfigue+"\\DataPackage.txt");
						while((strTemp=reader.ReadLine())!=null)
						{
							string[] info=strTemp.Split(new char[]{'|'});

							// Package records have seven fields: 2 sender, 3 the value shown in
							// the fourth column, 4 saved path, 5 size, 6 state.
							if(info.Length==7)
							{
								strSender=info[2];
								strSize=info[5];
								string strState=info[6];
								strPath=info[4];

								//取文件名
								string[] filePath=info[4].Split(new char[]{'\\'});
								strName=filePath[filePath.Length-1];
								// Only records whose state is not 1 are listed here; state 1
								// records appear in the history view instead, and state 2 rows are
								// tinted.
								if(strState.Trim()!="1")
								{
									itemList=lisvInform.Items.Add(strName);
									itemList.ImageIndex=1;
									itemList.SubItems.Add(strSender);
									itemList.SubItems.Add(strSize);
									itemList.SubItems.Add(info[3]);
									itemList.SubItems.Add(strPath);

									switch(strState) 
									{
										case "0":

											break;
										case "1":
											itemList.Checked=true;
											itemList.BackColor=System.Drawing.Color.OldLace;
											break;
										case "2":
											itemList.BackColor=System.Drawing.Color.MistyRose;
											break;
									}
								}
							}
						}
						reader.Close();
					}
				}
				else
				{
					//样式变化
					btnOK.Visible=false;
					btnShow.Visible=false;
					label1.Visible=false;
					btnOK.Top=270;
					btnExit.Top=270;
					btnExit.Left=195;
					this.Height=335;

					if(File.Exists(strConfigue+"\\FeedBack.txt"))
					{
						reader=File.OpenText(strConfigue+"\\FeedBack.txt");
						while((strTemp=reader.ReadLine())!=null)
						{
							string[] strContent=strTemp.Split(new char[]{'|'});
							// Feedback records have six fields: 2 sender, 3 ID, 4 text, 5 read
							// flag; the size shown is the text length in characters with a unit
							// suffix appended.
							if(strContent.Length==6)
							{
								strSender=strContent[2];
								strSize=strContent[4].Length.ToString()+"字节";
								string strState=strContent[5];
								strName=strContent[4].Trim();

								// Only records for the requested ID are listed, and read ones
								// (flag 1) come checked and tinted.
								if(strID==strContent[3])
								{
									//添加反馈信息列表至ListView
									itemList=lisvInform.Items.Add(strName);
									itemList.ImageIndex=0;
									itemList.SubItems.Add(strSender);
									itemList.SubItems.Add(strSize);
									itemList.SubItems.Add(strContent[3]);
									// Text holding the error marker anywhere is highlighted.
									if(strName.IndexOf("错误信息",0)>=0)
										itemList.ForeColor=System.Drawing.Color.Red;
									switch(strState) 
									{
										case "0":
											break;
										case "1":
											itemList.Checked=true;
											itemList.BackColor=System.Drawing.Color.OldLace;
											break;
									}
								}
							}

						}
						reader.Close();
					}
				}
			}
			this.strID=strID;
		}

		//取数据包目录路径[iOrder=0]
		private string GetDataPath(int iOrder)
		{
			// Returns the path of the last unprocessed DataPackage.txt record whose sender and
			// file name match the checked row at iOrder, or an empty string when none matches or
			// the log is missing.
			string strName=lisvInform.CheckedItems[iOrder].SubItems[0].Text;
			string strSender=lisvInform.CheckedItems[iOrder].SubItems[1].Text;

			string strConfigue=strAttPath+"\\Configue";
			string strBackPath="";
			StreamReader reader;

			if(Directory.Exists(strConfigue) && File.Exists(strConfigue+"\\DataPackage.txt"))
			{
				reader=File.OpenText(strConfigue+"\\DataPackage.txt");
				string strTemp="";
				while((strTemp=reader.ReadLine())!=null)
				{
					string[] strContent=strTemp.Split(new char[]{'|'});
					if(strContent.Length==7)
					{
						string strState=strContent[6];
						string[] strPath=strContent[4].Split(new char[]{'\\'});

						if(strSender==strContent[2] && strName==strPath[strPath.Length-1]
							&& strState!="1")
						{
							strBackPath=strContent[4];
						}
					}
				}
				reader.Close();
			}
			
			return strBackPath;
		}

		//更新数据包处理状态
		private void ModifyStatus(string strPath,string strStatus)
		{
			string[] strDataPath=strPath.Split(new char[]{'*'});
			// One reply token is consumed for each matching record in file order, so the reply
			// needs at least as many tokens as there are matched records; "1 2" sets the first
			// match to state 1 and the second to state 2.
			string[] mailStatus=strStatus.Split(new char[]{' '});

			string strConfigue=strAttPath+"\\Configue";
			
			if(Directory.Exists(strConfigue) && File.Exists(strConfigue+"\\DataPackage.txt"))
			{
				StreamReader reader=File.OpenText(strConfigue+"\\DataPackage.txt");
				StreamWriter writer=File.CreateText(strConfigue+"\\backup.txt");
				string strTemp="";
				string strBackup="";
				int j=0;
				// Lines that do not split into seven fields are not copied into the new file.
				while((strTemp=reader.ReadLine())!=null)
				{
					string[] strContent=strTemp.Split(new char[]{'|'});
					if(strContent.Length==7)
					{
						int i=0;
						//寻找匹配项
						for(;i<strDataPath.Length;i++)
						{
							if(strContent[4]==strDataPath[i])
								break;
						}
						if(i<strDataPath.Length)
						{
							// All fields but the last are copied, then the state field is
							// replaced.
							for(int m=0;m<strContent.Length-1;m++)
								strBackup+=strContent[m]+"|";
							//修改
							strBackup+=mailStatus[j];
							j++;
						}
						else
							strBackup=strTemp;
						writer.WriteLine(strBackup);
						strBackup="";
					}
				}
				reader.Close();
				writer.Close();
				// File.Move fails while a file of the target name exists, hence the delete before
				// it.
				File.Delete(strConfigue+"\\DataPackage.txt");
				File.Move(strConfigue+"\\backup.txt",strConfigue+"\\DataPackage.txt");
			}
		}

		//勾选反馈信息时显示其内容并标记为已读
		private void lisvInform_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// CurrentValue is the state before the change, so this runs when a row is being
			// checked, and it acts only in feedback mode.
			if(e.CurrentValue.ToString()=="Unchecked")
			{
				if(strID!="")
				{
					//提示
					this.txbInform.Visible=true;
					// The form grows to show the feedback text box, and the exit button moves
					// below it.
					this.Height=376;
					this.txbInform.Text=lisvInform.Items[e.Index].SubItems[0].Text;
					this.btnExit.Top=312;
					this.btnExit.Left=195;
					// Columns 0 and 1 hold the text and the sender, which together with strID pick
					// the records to mark.
					ModifyStatusEx(lisvInform.Items[e.Index].SubItems[0].Text,lisvInform.Items[e.Index].SubItems[1].Text);
				}
			}
			
		}

		//更新反馈信息读取状态
		private void ModifyStatusEx(string strContent,string strSender)
		{
			string strConfigue=strAttPath+"\\Configue";

			if(Directory.Exists(strConfigue) && File.Exists(strConfigue+"\\FeedBack.txt"))
			{
				StreamReader reader=File.OpenText(strConfigue+"\\FeedBack.txt");
				StreamWriter writer=File.CreateText(strConfigue+"\\backup.txt");
				string strTemp="";
				string backup="";

				while((strTemp=reader.ReadLine())!=null)
				{
					string[] strData=strTemp.Split(new char[]{'|'});
					if(strData.Length==6)
					{
						// Every line with the same sender, ID and content is marked as read, not
						// just one.
						if(strSender==strData[2] && strID==strData[3] && strContent==strData[4].Trim())
						{
							// All fields except the read flag are kept, and the flag becomes 1.
							for(int i=0;i<strData.Length-1;i++)
								backup+=strData[i]+"|";
							//改变未读取标志
							backup+="1";
						}
						else
							backup=strTemp;
						writer.WriteLine(backup);
						backup="";
					}
				}
				reader.Close();
				writer.Close();
				File.Delete(strConfigue+"\\FeedBack.txt");
				File.Move(strConfigue+"\\backup.txt",strConfigue+"\\FeedBack.txt");

			}
		}

		//陈列历史数据信息
		private void btnShow_Click(object sender, System.EventArgs e)
		{
			string strConfigue=strAttPath+"\\Configue";

			string strSender="";
			string strName="";
			string strSize="";
			string strPath="";

			// The button text doubles as the view toggle: one text shows the processed history,
			// the other returns to the unprocessed list.
			if(this.btnShow.Text=="显示历史信息")
			{
				lisvInform.Items.Clear();
				ListViewItem itemList=new ListViewItem();

				this.label1.Text="所有已经处理的数据包";
				this.btnShow.Text="显示最新数据包";

				if(File.Exists(strConfigue+"\\DataPackage.txt"))
				{
					StreamReader reader=File.OpenText(strConfigue+"\\DataPackage.txt");
					string strTemp="";
					while((strTemp=reader.ReadLine())!=null)
					{
						string[] info=strTemp.Split(new char[]{'|'});

						if(info.Length==7)
						{
							strSender=info[2];
							strSize=info[5];
							string strState=info[6];
							strPath=info[4];

							//取文件名
							string[] filePath=info[4].Split(new char[]{'\\'});
							strName=filePath[filePath.Length-1];
							// History lists only state 1 records, shown checked; checking rows
							// here leaves the log alone because strID is empty in this view.
							if(strState=="1")
							{
								itemList=lisvInform.Items.Add(strName);
								itemList.ImageIndex=1;
								itemList.SubItems.Add(strSender);
								itemList.SubItems.Add(strSize);
								itemList.SubItems.Add(info[3]);
								itemList.SubItems.Add(strPath);
								itemList.Checked=true;
								itemList.BackColor=System.Drawing.Color.OldLace;
							}
						}
					}
					reader.Close();
				}
			}
			else
			{
				this.btnShow.Text="显示历史信息";
				this.label1.Text="所有没有处理的数据包";
				// Reloading through InitListView also restores the package-mode layout.
				InitListView(strAttPath,"");
				
			}
		}
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Checking rows fires ItemCheck, which in feedback mode marks each newly checked
			// record as read.
			for(int i=0;i<lisvInform.Items.Count;i++)
				this.lisvInform.Items[i].Checked=true;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<lisvInform.Items.Count;i++)
			{
				if(this.lisvInform.Items[i].Checked==true)
					this.lisvInform.Items[i].Checked=false;
				else
					this.lisvInform.Items[i].Checked=true;
			}
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// An empty ID means package mode. There, deletion removes the saved file and its
			// records. In feedback mode, only the records are removed.
			if(strID.Trim().Length==0)
			{
				// Both branches walk CheckedItems, so only checked rows are removed.
				for(int i=0;i<lisvInform.CheckedItems.Count;i++)
				{
					//删除解压文件
					if(this.lisvInform.CheckedItems[i].Checked==true)
					{
						// Column 4 holds the saved file path; the file is deleted if it exists,
						// and every log line with that path is dropped.
						string strInformPath=this.lisvInform.CheckedItems[i].SubItems[4].Text;
						FileInfo file=new FileInfo(strInformPath);
						if(file.Exists)
							file.Delete();
						file=null;
						string strConfigue=strAttPath+"\\Configue";
						//更改记录文件
						if(Directory.Exists(strConfigue) && File.Exists(strConfigue+"\\DataPackage.txt"))
						{
							StreamReader reader=File.OpenText(strConfigue+"\\DataPackage.txt");
							StreamWriter writer=File.CreateText(strConfigue+"\\backup.txt");
							string strTemp="";
							string strBackup="";
							while((strTemp=reader.ReadLine())!=null)
							{
								string[] strContent=strTemp.Split(new char[]{'|'});
								if(strContent.Length==7)
								{
									// Lines that do not split into seven fields are dropped by
									// this rewrite as well.
									if(strInformPath.Trim()!=strContent[4].Trim())
									{
										strBackup=strTemp;
										writer.WriteLine(strBackup);
										strBackup="";
									}
								}
							}
							reader.Close();
							writer.Close();
							File.Delete(strConfigue+"\\DataPackage.txt");
							File.Move(strConfigue+"\\backup.txt",strConfigue+"\\DataPackage.txt");
						}
					}

				}
				// The view returns to the unprocessed packages even if history was showing.
				this.btnShow.Text="显示历史信息";
				this.label1.Text="所有没有处理的数据包";
				InitListView(strAttPath,"");
			}
			else
			{
				for(int i=0;i<lisvInform.CheckedItems.Count;i++)
				{
					//删除反馈记录
					if(this.lisvInform.CheckedItems[i].Checked==true)
					{
						// Feedback rows carry their text in column 0.
						string strInformPath=this.lisvInform.CheckedItems[i].SubItems[0].Text;
						string strConfigue=strAttPath+"\\Configue";
						//更改记录文件
						if(Directory.Exists(strConfigue) && File.Exists(strConfigue+"\\FeedBack.txt"))
						{
							StreamReader reader=File.OpenText(strConfigue+"\\FeedBack.txt");
							StreamWriter writer=File.CreateText(strConfigue+"\\backup.txt");
							string strTemp="";
							string strBackup="";
							while((strTemp=reader.ReadLine())!=null)
							{
								string[] strContent=strTemp.Split(new char[]{'|'});
								if(strContent.Length==6)
								{
									// Records are matched on content, sender and ID, so the same
									// text from another sender or under another ID stays.
									if(strInformPath.Trim()!=strContent[4].Trim()
										|| this.lisvInform.CheckedItems[i].SubItems[1].Text!=strContent[2]
										|| this.lisvInform.CheckedItems[i].SubItems[3].Text!=strContent[3])
									{
										strBackup=strTemp;
										writer.WriteLine(strBackup);
										strBackup="";
									}
								}
							}
							reader.Close();
							writer.Close();
							File.Delete(strConfigue+"\\FeedBack.txt");
							File.Move(strConfigue+"\\backup.txt",strConfigue+"\\FeedBack.txt");
						}
					}

				}
				// Reloading keeps the current feedback ID.
				InitListView(strAttPath,strID);
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			
		}

		private void lisvInform_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}
	}
}
