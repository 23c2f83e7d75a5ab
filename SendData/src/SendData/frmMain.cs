/*
 * A WinForms tool for handing over electronic documents in packages. At load it checks a user key,
 * then reads the saved settings and the user's identity. The user picks files, chooses a main
 * file, fills in metadata and builds a package: a subfolder of vPath holding a zipped archive,
 * with its sent state kept in DataPack.ini. Toolbar tags route to the create, split, view, send,
 * feedback, settings and update actions. These share MainFilename, MainFileChange, vPath and the
 * mail settings. They also share the TempFile and Document folders under the startup path, which
 * each package action clears and refills, so those folders hold one package's contents at a time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SendData
{
	/// <summary>
	/// The only class in the program. It holds the controls plus the session values that the
	/// toolbar actions read and change.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region 定义变量
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton Create;
		private System.Windows.Forms.ToolBarButton CaiShan;
		private System.Windows.Forms.ToolBarButton view;
		private System.Windows.Forms.ToolBarButton SendData;
		private System.Windows.Forms.ToolBarButton fankui;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton quit;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox PicRight;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox FilePath;
		private System.Windows.Forms.Button ButtonSelect;
		private System.Windows.Forms.ListView FileNameList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		//-------创建数据包录入界面------
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.TextBox FLH;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox QZH;
		private System.Windows.Forms.Label label4;

		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox XCDW;
		private System.Windows.Forms.TextBox ZRZ;
		private System.Windows.Forms.DateTimePicker XCSJ;
		private System.Windows.Forms.Label 文件标题;
		private System.Windows.Forms.TextBox WJBT;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox MJ;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox BGQX;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox ZT;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox SJLX;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox SJGS;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox JMFS;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox JSDW;
		private System.Windows.Forms.TextBox ZTC;
		private System.Windows.Forms.Label label16;
		 

		private System.Windows.Forms.TextBox JSR;

		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.DateTimePicker JSSJ;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.TextBox Gl;
		private System.Windows.Forms.TextBox FGFW;
		private System.Windows.Forms.ComboBox YZ;
		private System.Windows.Forms.TextBox SYRZ;
		private System.Windows.Forms.TextBox NRMX;
		private System.Windows.Forms.TextBox YHQX;
		private System.Windows.Forms.TextBox CZZRZ;
		private System.Windows.Forms.ComboBox CZXW;
		private System.Windows.Forms.DateTimePicker CZSJ;
		private System.Windows.Forms.TextBox BCRZ;
		private System.Windows.Forms.TextBox CCWZ;
		private System.Windows.Forms.TextBox YYHJ;
		private System.Windows.Forms.TextBox CZJG;
		private System.Windows.Forms.TextBox WJH;
		private System.Windows.Forms.ComboBox ZTGG;
		/// <summary>
		/// ActiveX user-key control. The load handler asks it for a user level and ReadUserKey
		/// reads the fonds number and user name from it.
		/// </summary>
		private AxQuasaRex.AxUserKey UserKey;
		/// <summary>
		/// Viewer that renders the current main file into PicRight. Every path that replaces or
		/// closes it calls Disponse first and then, in most places, sets it to null.
		/// </summary>
		private WordOCR.SendDataClassClass vWord;
		/// <summary>
		/// Full path of the package's main file, built as an item's Tag plus "\\" plus its text.
		/// Empty means none is chosen, and CreateDataPackage then refuses to build.
		/// </summary>
		private String MainFilename="";
		private Boolean CheckFlag=false;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.ListView ListPackage;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		/// <summary>
		/// Root folder under which each package gets its own subfolder. It is set at load and again
		/// by the settings dialog callback.
		/// </summary>
		private string vPath="";
		/// <summary>
		/// Sender address. SendDataPackage passes it as both the from and the to address.
		/// </summary>
		private string eMail="";
		private string eMailName="";
		private string eMailPassWord="";
		/// <summary>
		/// Fonds number read from the user key. InitText restores QZH from it, and the mail calls
		/// pass it along.
		/// </summary>
		private string QuanZongHao="";
		private string SmtpServer="";
		private string popServer="";
		
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Label ee;
		private System.Windows.Forms.TextBox PackageName;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		/// <summary>
		/// User name read from the user key. It is the default for both the responsible party and
		/// the forming unit.
		/// </summary>
		private string strZRZ="";
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		/// <summary>
		/// Version string passed to the update dialog. The settings callback does not change it.
		/// </summary>
		private string vSersion="";
		private string vUrl="";
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ContextMenu contextMenu3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		/// <summary>
		/// Tells tabControl2_SelectedIndexChanged to import metadata for the main file. It is set
		/// when the main file changes or when a tab other than the first is shown. It is cleared
		/// once a file number or subject terms are read.
		/// </summary>
		private Boolean MainFileChange=false;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		#endregion

		public frmMain()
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
			// Only on an explicit dispose are the designer components released. The base class
			// then releases the form itself.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.Create = new System.Windows.Forms.ToolBarButton();
			this.CaiShan = new System.Windows.Forms.ToolBarButton();
			this.view = new System.Windows.Forms.ToolBarButton();
			this.SendData = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.fankui = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.quit = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.PicRight = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label37 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.YYHJ = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.CCWZ = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.BCRZ = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.CZSJ = new System.Windows.Forms.DateTimePicker();
			this.label28 = new System.Windows.Forms.Label();
			this.CZXW = new System.Windows.Forms.ComboBox();
			this.label27 = new System.Windows.Forms.Label();
			this.CZZRZ = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.CZJG = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.YHQX = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.NRMX = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.SYRZ = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.YZ = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.FGFW = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.Gl = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.JSSJ = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.JSR = new System.Windows.Forms.TextBox();
			this.JSDW = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.UserKey = new AxQuasaRex.AxUserKey();
			this.label36 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.PackageName = new System.Windows.Forms.TextBox();
			this.ee = new System.Windows.Forms.Label();
			this.ZTC = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.JMFS = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.SJGS = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.SJLX = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.ZTGG = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.ZT = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.MJ = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.WJBT = new System.Windows.Forms.TextBox();
			this.文件标题 = new System.Windows.Forms.Label();
			this.XCSJ = new System.Windows.Forms.DateTimePicker();
			this.ZRZ = new System.Windows.Forms.TextBox();
			this.XCDW = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.WJH = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.QZH = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.FLH = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.BGQX = new System.Windows.Forms.ComboBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.FileNameList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.ButtonSelect = new System.Windows.Forms.Button();
			this.FilePath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.button2 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.label33 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panel5 = new System.Windows.Forms.Panel();
			this.ListPackage = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu3 = new System.Windows.Forms.ContextMenu();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.panel1.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.UserKey)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 543);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						   this.statusBarPanel1,
																						   this.statusBarPanel2});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(804, 22);
			this.statusBar1.TabIndex = 0;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel1.Icon")));
			this.statusBarPanel1.Text = "数据移交";
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 200;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.Create,
																						this.CaiShan,
																						this.view,
																						this.SendData,
																						this.toolBarButton2,
																						this.fankui,
																						this.toolBarButton3,
																						this.toolBarButton6,
																						this.toolBarButton1,
																						this.toolBarButton4,
																						this.toolBarButton5,
																						this.quit});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(804, 59);
			this.toolBar1.TabIndex = 2;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// Create
			// 
			this.Create.ImageIndex = 1;
			this.Create.Tag = "1";
			this.Create.Text = "创建数据包";
			// 
			// CaiShan
			// 
			this.CaiShan.ImageIndex = 2;
			this.CaiShan.Tag = "2";
			this.CaiShan.Text = "拆散数据包";
			// 
			// view
			// 
			this.view.ImageIndex = 4;
			this.view.Tag = "3";
			this.view.Text = "查看数据包";
			// 
			// SendData
			// 
			this.SendData.ImageIndex = 3;
			this.SendData.Tag = "4";
			this.SendData.Text = "发送数据包";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// fankui
			// 
			this.fankui.ImageIndex = 6;
			this.fankui.Tag = "5";
			this.fankui.Text = "查看反馈";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton3.Tag = "8";
			// 
			// toolBarButton6
			// 
			this.toolBarButton6.DropDownMenu = this.contextMenu2;
			this.toolBarButton6.ImageIndex = 10;
			this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarButton6.Tag = "10";
			this.toolBarButton6.Text = "移交报表";
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem3,
																						 this.menuItem4});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "移交电子文件登记表";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "移交电子文件登记报表";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 5;
			this.toolBarButton1.Tag = "7";
			this.toolBarButton1.Text = "参数设置";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarButton4.Tag = "9";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.ImageIndex = 11;
			this.toolBarButton5.Tag = "11";
			this.toolBarButton5.Text = "智能升级";
			// 
			// quit
			// 
			this.quit.ImageIndex = 0;
			this.quit.Tag = "6";
			this.quit.Text = "退出系统";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// PicRight
			// 
			this.PicRight.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PicRight.Location = new System.Drawing.Point(0, 8);
			this.PicRight.Name = "PicRight";
			this.PicRight.Size = new System.Drawing.Size(592, 448);
			this.PicRight.TabIndex = 21;
			this.PicRight.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.splitter2);
			this.panel1.Controls.Add(this.tabControl2);
			this.panel1.Location = new System.Drawing.Point(200, 64);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(608, 496);
			this.panel1.TabIndex = 22;
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point(0, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(3, 492);
			this.splitter2.TabIndex = 23;
			this.splitter2.TabStop = false;
			this.splitter2.Visible = false;
			this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage4);
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Location = new System.Drawing.Point(0, 0);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(600, 488);
			this.tabControl2.TabIndex = 22;
			this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.panel4);
			this.tabPage4.Controls.Add(this.panel3);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(592, 463);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "录入元数据";
			// 
			// panel4
			// 
			this.panel4.AutoScroll = true;
			this.panel4.BackColor = System.Drawing.Color.OldLace;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.label37);
			this.panel4.Controls.Add(this.label35);
			this.panel4.Controls.Add(this.label34);
			this.panel4.Controls.Add(this.YYHJ);
			this.panel4.Controls.Add(this.label31);
			this.panel4.Controls.Add(this.CCWZ);
			this.panel4.Controls.Add(this.label30);
			this.panel4.Controls.Add(this.BCRZ);
			this.panel4.Controls.Add(this.label29);
			this.panel4.Controls.Add(this.CZSJ);
			this.panel4.Controls.Add(this.label28);
			this.panel4.Controls.Add(this.CZXW);
			this.panel4.Controls.Add(this.label27);
			this.panel4.Controls.Add(this.CZZRZ);
			this.panel4.Controls.Add(this.label26);
			this.panel4.Controls.Add(this.CZJG);
			this.panel4.Controls.Add(this.label25);
			this.panel4.Controls.Add(this.YHQX);
			this.panel4.Controls.Add(this.label24);
			this.panel4.Controls.Add(this.NRMX);
			this.panel4.Controls.Add(this.label23);
			this.panel4.Controls.Add(this.SYRZ);
			this.panel4.Controls.Add(this.label22);
			this.panel4.Controls.Add(this.YZ);
			this.panel4.Controls.Add(this.label21);
			this.panel4.Controls.Add(this.FGFW);
			this.panel4.Controls.Add(this.label20);
			this.panel4.Controls.Add(this.Gl);
			this.panel4.Controls.Add(this.label19);
			this.panel4.Controls.Add(this.JSSJ);
			this.panel4.Controls.Add(this.label18);
			this.panel4.Controls.Add(this.JSR);
			this.panel4.Controls.Add(this.JSDW);
			this.panel4.Controls.Add(this.label15);
			this.panel4.Controls.Add(this.label17);
			this.panel4.Location = new System.Drawing.Point(0, 392);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(592, 48);
			this.panel4.TabIndex = 1;
			this.panel4.Visible = false;
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(208, 24);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(56, 16);
			this.label37.TabIndex = 61;
			this.label37.Text = "接收单位";
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(24, 72);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(56, 16);
			this.label35.TabIndex = 60;
			this.label35.Text = "覆盖范围";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(48, 48);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(32, 16);
			this.label34.TabIndex = 59;
			this.label34.Text = "关联";
			// 
			// YYHJ
			// 
			this.YYHJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.YYHJ.Location = new System.Drawing.Point(88, 288);
			this.YYHJ.MaxLength = 125;
			this.YYHJ.Name = "YYHJ";
			this.YYHJ.Size = new System.Drawing.Size(464, 21);
			this.YYHJ.TabIndex = 58;
			this.YYHJ.Text = "";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(24, 296);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(56, 16);
			this.label31.TabIndex = 57;
			this.label31.Text = "应用环境";
			// 
			// CCWZ
			// 
			this.CCWZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CCWZ.Location = new System.Drawing.Point(88, 264);
			this.CCWZ.MaxLength = 75;
			this.CCWZ.Name = "CCWZ";
			this.CCWZ.Size = new System.Drawing.Size(256, 21);
			this.CCWZ.TabIndex = 56;
			this.CCWZ.Text = "";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(24, 272);
			this.label30.Name = "label30";
			this.label30.TabIndex = 55;
			this.label30.Text = "存储位置";
			// 
			// BCRZ
			// 
			this.BCRZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.BCRZ.Location = new System.Drawing.Point(88, 232);
			this.BCRZ.MaxLength = 125;
			this.BCRZ.Name = "BCRZ";
			this.BCRZ.Size = new System.Drawing.Size(464, 21);
			this.BCRZ.TabIndex = 54;
			this.BCRZ.Text = "";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(24, 248);
			this.label29.Name = "label29";
			this.label29.TabIndex = 53;
			this.label29.Text = "保存日志";
			// 
			// CZSJ
			// 
			this.CZSJ.CustomFormat = "yyyy-MM-dd";
			this.CZSJ.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.CZSJ.Location = new System.Drawing.Point(448, 184);
			this.CZSJ.Name = "CZSJ";
			this.CZSJ.Size = new System.Drawing.Size(104, 21);
			this.CZSJ.TabIndex = 52;
			// 
			// label28
			// 
			this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label28.Location = new System.Drawing.Point(384, 192);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(64, 16);
			this.label28.TabIndex = 51;
			this.label28.Text = "处置时间";
			// 
			// CZXW
			// 
			this.CZXW.Location = new System.Drawing.Point(88, 208);
			this.CZXW.MaxLength = 125;
			this.CZXW.Name = "CZXW";
			this.CZXW.Size = new System.Drawing.Size(104, 20);
			this.CZXW.TabIndex = 50;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(24, 216);
			this.label27.Name = "label27";
			this.label27.TabIndex = 49;
			this.label27.Text = "处置行为";
			// 
			// CZZRZ
			// 
			this.CZZRZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CZZRZ.Location = new System.Drawing.Point(88, 184);
			this.CZZRZ.MaxLength = 25;
			this.CZZRZ.Name = "CZZRZ";
			this.CZZRZ.Size = new System.Drawing.Size(288, 21);
			this.CZZRZ.TabIndex = 48;
			this.CZZRZ.Text = "";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(16, 192);
			this.label26.Name = "label26";
			this.label26.TabIndex = 47;
			this.label26.Text = "处置责任者";
			// 
			// CZJG
			// 
			this.CZJG.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.CZJG.Location = new System.Drawing.Point(88, 160);
			this.CZJG.MaxLength = 25;
			this.CZJG.Name = "CZJG";
			this.CZJG.Size = new System.Drawing.Size(288, 21);
			this.CZJG.TabIndex = 46;
			this.CZJG.Text = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(0, 168);
			this.label25.Name = "label25";
			this.label25.TabIndex = 45;
			this.label25.Text = "处置授权机构";
			// 
			// YHQX
			// 
			this.YHQX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.YHQX.Location = new System.Drawing.Point(88, 136);
			this.YHQX.MaxLength = 25;
			this.YHQX.Name = "YHQX";
			this.YHQX.Size = new System.Drawing.Size(288, 21);
			this.YHQX.TabIndex = 44;
			this.YHQX.Text = "";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(24, 144);
			this.label24.Name = "label24";
			this.label24.TabIndex = 43;
			this.label24.Text = "用户权限";
			// 
			// NRMX
			// 
			this.NRMX.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.NRMX.Location = new System.Drawing.Point(88, 88);
			this.NRMX.MaxLength = 125;
			this.NRMX.Multiline = true;
			this.NRMX.Name = "NRMX";
			this.NRMX.Size = new System.Drawing.Size(464, 40);
			this.NRMX.TabIndex = 42;
			this.NRMX.Text = "";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(24, 104);
			this.label23.Name = "label23";
			this.label23.TabIndex = 41;
			this.label23.Text = "内容描述";
			// 
			// SYRZ
			// 
			this.SYRZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SYRZ.Location = new System.Drawing.Point(238, -27);
			this.SYRZ.Name = "SYRZ";
			this.SYRZ.Size = new System.Drawing.Size(330, 21);
			this.SYRZ.TabIndex = 40;
			this.SYRZ.Text = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(488, 112);
			this.label22.Name = "label22";
			this.label22.TabIndex = 39;
			this.label22.Text = "使用日志";
			// 
			// YZ
			// 
			this.YZ.Items.AddRange(new object[] {
													"中文",
													"英文",
													"法文",
													"德文",
													"俄文",
													"葡萄牙文",
													"意大利文",
													""});
			this.YZ.Location = new System.Drawing.Point(88, 16);
			this.YZ.MaxLength = 25;
			this.YZ.Name = "YZ";
			this.YZ.Size = new System.Drawing.Size(104, 20);
			this.YZ.TabIndex = 38;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, -19);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(48, 23);
			this.label21.TabIndex = 37;
			this.label21.Text = "语种";
			// 
			// FGFW
			// 
			this.FGFW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FGFW.Location = new System.Drawing.Point(88, 64);
			this.FGFW.MaxLength = 125;
			this.FGFW.Name = "FGFW";
			this.FGFW.Size = new System.Drawing.Size(176, 21);
			this.FGFW.TabIndex = 36;
			this.FGFW.Text = "";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(328, -51);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(56, 51);
			this.label20.TabIndex = 35;
			this.label20.Text = "覆盖范围";
			// 
			// Gl
			// 
			this.Gl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Gl.Location = new System.Drawing.Point(88, 40);
			this.Gl.MaxLength = 25;
			this.Gl.Name = "Gl";
			this.Gl.Size = new System.Drawing.Size(344, 21);
			this.Gl.TabIndex = 34;
			this.Gl.Text = "";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, -43);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 43);
			this.label19.TabIndex = 33;
			this.label19.Text = "关联";
			// 
			// JSSJ
			// 
			this.JSSJ.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.JSSJ.Location = new System.Drawing.Point(464, -59);
			this.JSSJ.Name = "JSSJ";
			this.JSSJ.Size = new System.Drawing.Size(16, 21);
			this.JSSJ.TabIndex = 32;
			this.JSSJ.Visible = false;
			// 
			// label18
			// 
			this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label18.Location = new System.Drawing.Point(392, -59);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(64, 59);
			this.label18.TabIndex = 31;
			this.label18.Text = "接收时间";
			this.label18.Visible = false;
			// 
			// JSR
			// 
			this.JSR.Location = new System.Drawing.Point(288, -67);
			this.JSR.Name = "JSR";
			this.JSR.Size = new System.Drawing.Size(8, 21);
			this.JSR.TabIndex = 3;
			this.JSR.Text = "";
			this.JSR.Visible = false;
			// 
			// JSDW
			// 
			this.JSDW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.JSDW.Location = new System.Drawing.Point(272, 16);
			this.JSDW.Name = "JSDW";
			this.JSDW.Size = new System.Drawing.Size(160, 21);
			this.JSDW.TabIndex = 1;
			this.JSDW.Text = "档案局";
			this.JSDW.Visible = false;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, -59);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(100, 59);
			this.label15.TabIndex = 0;
			this.label15.Text = "接收单位";
			this.label15.Visible = false;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(48, 24);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 16);
			this.label17.TabIndex = 2;
			this.label17.Text = "语种";
			// 
			// panel3
			// 
			this.panel3.AutoScroll = true;
			this.panel3.BackColor = System.Drawing.Color.OldLace;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.UserKey);
			this.panel3.Controls.Add(this.label36);
			this.panel3.Controls.Add(this.label32);
			this.panel3.Controls.Add(this.PackageName);
			this.panel3.Controls.Add(this.ee);
			this.panel3.Controls.Add(this.ZTC);
			this.panel3.Controls.Add(this.label16);
			this.panel3.Controls.Add(this.button1);
			this.panel3.Controls.Add(this.JMFS);
			this.panel3.Controls.Add(this.label14);
			this.panel3.Controls.Add(this.SJGS);
			this.panel3.Controls.Add(this.label13);
			this.panel3.Controls.Add(this.SJLX);
			this.panel3.Controls.Add(this.label12);
			this.panel3.Controls.Add(this.ZTGG);
			this.panel3.Controls.Add(this.label11);
			this.panel3.Controls.Add(this.ZT);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Controls.Add(this.label9);
			this.panel3.Controls.Add(this.MJ);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Controls.Add(this.WJBT);
			this.panel3.Controls.Add(this.文件标题);
			this.panel3.Controls.Add(this.XCSJ);
			this.panel3.Controls.Add(this.ZRZ);
			this.panel3.Controls.Add(this.XCDW);
			this.panel3.Controls.Add(this.label7);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.WJH);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.QZH);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.FLH);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.BGQX);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(592, 840);
			this.panel3.TabIndex = 0;
			// 
			// UserKey
			// 
			this.UserKey.ContainingControl = this;
			this.UserKey.Enabled = true;
			this.UserKey.Location = new System.Drawing.Point(216, 64);
			this.UserKey.Name = "UserKey";
			this.UserKey.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("UserKey.OcxState")));
			this.UserKey.Size = new System.Drawing.Size(50, 33);
			this.UserKey.TabIndex = 56;
			this.UserKey.OnDriveLeave += new System.EventHandler(this.UserKey_OnDriveLeave);
			// 
			// label36
			// 
			this.label36.ForeColor = System.Drawing.Color.Red;
			this.label36.Location = new System.Drawing.Point(248, 384);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(88, 16);
			this.label36.TabIndex = 55;
			this.label36.Text = "多个逗号分割";
			// 
			// label32
			// 
			this.label32.ForeColor = System.Drawing.Color.Red;
			this.label32.Location = new System.Drawing.Point(376, 192);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(152, 16);
			this.label32.TabIndex = 54;
			this.label32.Text = "多个逗号或空格分割";
			// 
			// PackageName
			// 
			this.PackageName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.PackageName.Location = new System.Drawing.Point(64, 8);
			this.PackageName.Name = "PackageName";
			this.PackageName.Size = new System.Drawing.Size(192, 21);
			this.PackageName.TabIndex = 53;
			this.PackageName.Text = "";
			// 
			// ee
			// 
			this.ee.Location = new System.Drawing.Point(0, 16);
			this.ee.Name = "ee";
			this.ee.Size = new System.Drawing.Size(72, 16);
			this.ee.TabIndex = 52;
			this.ee.Text = "数据包名称";
			// 
			// ZTC
			// 
			this.ZTC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ZTC.Location = new System.Drawing.Point(64, 184);
			this.ZTC.MaxLength = 125;
			this.ZTC.Name = "ZTC";
			this.ZTC.Size = new System.Drawing.Size(304, 21);
			this.ZTC.TabIndex = 51;
			this.ZTC.Text = "";
			// 
			// label16
			// 
			this.label16.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label16.Location = new System.Drawing.Point(24, 192);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(48, 16);
			this.label16.TabIndex = 50;
			this.label16.Text = "主题词";
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(288, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(64, 24);
			this.button1.TabIndex = 49;
			this.button1.Text = "其他信息";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// JMFS
			// 
			this.JMFS.Location = new System.Drawing.Point(64, 352);
			this.JMFS.MaxLength = 125;
			this.JMFS.Name = "JMFS";
			this.JMFS.Size = new System.Drawing.Size(176, 20);
			this.JMFS.TabIndex = 46;
			this.JMFS.Text = "无密";
			// 
			// label14
			// 
			this.label14.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label14.Location = new System.Drawing.Point(8, 360);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(64, 16);
			this.label14.TabIndex = 45;
			this.label14.Text = "加密方式";
			// 
			// SJGS
			// 
			this.SJGS.Items.AddRange(new object[] {
													  "ASCII文本",
													  "Adobe PDF",
													  "XML",
													  "TXT",
													  "RTF",
													  "DOC",
													  "WPS",
													  "TIFF",
													  "JEPG",
													  "MBP",
													  "GIF",
													  "PNG",
													  "MPEG-3",
													  "WAV",
													  "AIFF",
													  "AVI",
													  "MPEG-1",
													  "MPEG-2",
													  "MPEG-4",
													  "DBF",
													  "Excel",
													  "Access",
													  "DXF",
													  "SGML",
													  "HTML",
													  "其它"});
			this.SJGS.Location = new System.Drawing.Point(64, 328);
			this.SJGS.MaxLength = 25;
			this.SJGS.Name = "SJGS";
			this.SJGS.Size = new System.Drawing.Size(176, 20);
			this.SJGS.TabIndex = 44;
			this.SJGS.Text = "DOC";
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label13.Location = new System.Drawing.Point(8, 336);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 23);
			this.label13.TabIndex = 43;
			this.label13.Text = "数据格式";
			// 
			// SJLX
			// 
			this.SJLX.Items.AddRange(new object[] {
													 "文本",
													 "图像、照片",
													 "音频（声音与音乐）",
													 "视频（电影与录像带）",
													 "数据库与光盘数据表",
													 "图形",
													 "网页",
													 "其它"});
			this.SJLX.Location = new System.Drawing.Point(64, 304);
			this.SJLX.MaxLength = 10;
			this.SJLX.Name = "SJLX";
			this.SJLX.Size = new System.Drawing.Size(176, 20);
			this.SJLX.TabIndex = 42;
			this.SJLX.Text = "文本";
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label12.Location = new System.Drawing.Point(8, 312);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 23);
			this.label12.TabIndex = 41;
			this.label12.Text = "数据类型";
			// 
			// ZTGG
			// 
			this.ZTGG.Location = new System.Drawing.Point(64, 280);
			this.ZTGG.MaxLength = 10;
			this.ZTGG.Name = "ZTGG";
			this.ZTGG.Size = new System.Drawing.Size(176, 20);
			this.ZTGG.TabIndex = 40;
			this.ZTGG.Text = "其它";
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label11.Location = new System.Drawing.Point(8, 288);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(56, 23);
			this.label11.TabIndex = 39;
			this.label11.Text = "载体规格";
			// 
			// ZT
			// 
			this.ZT.Items.AddRange(new object[] {
													"只读光盘CD-ROM",
													"一次性写光盘CD-R、DVD-R",
													"可擦写光盘CD-RW、DVD-RW",
													"磁带DAT",
													"硬磁盘",
													"软磁盘",
													"缩微胶片",
													"政务网络",
													"邮件",
													"其它"});
			this.ZT.Location = new System.Drawing.Point(64, 256);
			this.ZT.MaxLength = 20;
			this.ZT.Name = "ZT";
			this.ZT.Size = new System.Drawing.Size(176, 20);
			this.ZT.TabIndex = 38;
			this.ZT.Text = "硬磁盘";
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label10.Location = new System.Drawing.Point(32, 264);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 23);
			this.label10.TabIndex = 37;
			this.label10.Text = "载体";
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label9.Location = new System.Drawing.Point(8, 240);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 16);
			this.label9.TabIndex = 35;
			this.label9.Text = "保管期限";
			// 
			// MJ
			// 
			this.MJ.Items.AddRange(new object[] {
													"",
													"公开",
													"内部",
													"国内",
													"绝密",
													"机密",
													"秘密"});
			this.MJ.Location = new System.Drawing.Point(64, 208);
			this.MJ.MaxLength = 5;
			this.MJ.Name = "MJ";
			this.MJ.Size = new System.Drawing.Size(176, 20);
			this.MJ.TabIndex = 34;
			this.MJ.Text = "公开";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label8.Location = new System.Drawing.Point(32, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 33;
			this.label8.Text = "密级";
			this.label8.Click += new System.EventHandler(this.label8_Click);
			// 
			// WJBT
			// 
			this.WJBT.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WJBT.Location = new System.Drawing.Point(64, 160);
			this.WJBT.MaxLength = 125;
			this.WJBT.Name = "WJBT";
			this.WJBT.Size = new System.Drawing.Size(384, 21);
			this.WJBT.TabIndex = 32;
			this.WJBT.Text = "";
			// 
			// 文件标题
			// 
			this.文件标题.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.文件标题.Location = new System.Drawing.Point(11, 168);
			this.文件标题.Name = "文件标题";
			this.文件标题.Size = new System.Drawing.Size(56, 23);
			this.文件标题.TabIndex = 31;
			this.文件标题.Text = "文件标题";
			// 
			// XCSJ
			// 
			this.XCSJ.CustomFormat = "yyyy-MM-dd";
			this.XCSJ.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.XCSJ.Location = new System.Drawing.Point(64, 136);
			this.XCSJ.Name = "XCSJ";
			this.XCSJ.Size = new System.Drawing.Size(112, 21);
			this.XCSJ.TabIndex = 30;
			// 
			// ZRZ
			// 
			this.ZRZ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ZRZ.Location = new System.Drawing.Point(64, 112);
			this.ZRZ.MaxLength = 25;
			this.ZRZ.Name = "ZRZ";
			this.ZRZ.Size = new System.Drawing.Size(384, 21);
			this.ZRZ.TabIndex = 28;
			this.ZRZ.Text = "";
			// 
			// XCDW
			// 
			this.XCDW.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.XCDW.Location = new System.Drawing.Point(64, 88);
			this.XCDW.MaxLength = 25;
			this.XCDW.Name = "XCDW";
			this.XCDW.Size = new System.Drawing.Size(384, 21);
			this.XCDW.TabIndex = 27;
			this.XCDW.Text = "";
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label7.Location = new System.Drawing.Point(11, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 23);
			this.label7.TabIndex = 26;
			this.label7.Text = "形成时间";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label6.Location = new System.Drawing.Point(24, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 25;
			this.label6.Text = "责任者";
			// 
			// WJH
			// 
			this.WJH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WJH.Location = new System.Drawing.Point(64, 64);
			this.WJH.MaxLength = 60;
			this.WJH.Name = "WJH";
			this.WJH.Size = new System.Drawing.Size(216, 21);
			this.WJH.TabIndex = 5;
			this.WJH.Text = "";
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label4.Location = new System.Drawing.Point(24, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "文件号";
			// 
			// QZH
			// 
			this.QZH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.QZH.Enabled = false;
			this.QZH.Location = new System.Drawing.Point(64, 40);
			this.QZH.MaxLength = 10;
			this.QZH.Name = "QZH";
			this.QZH.TabIndex = 3;
			this.QZH.Text = "";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.OldLace;
			this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label3.Location = new System.Drawing.Point(24, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "全宗号";
			// 
			// FLH
			// 
			this.FLH.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.FLH.Location = new System.Drawing.Point(64, 376);
			this.FLH.MaxLength = 10;
			this.FLH.Name = "FLH";
			this.FLH.Size = new System.Drawing.Size(176, 21);
			this.FLH.TabIndex = 1;
			this.FLH.Text = "";
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label2.Location = new System.Drawing.Point(23, 384);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "分类号";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label5.Location = new System.Drawing.Point(11, 96);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 23);
			this.label5.TabIndex = 24;
			this.label5.Text = "形成单位";
			// 
			// BGQX
			// 
			this.BGQX.Items.AddRange(new object[] {
													  "永久",
													  "长期",
													  "短期"});
			this.BGQX.Location = new System.Drawing.Point(64, 232);
			this.BGQX.MaxLength = 5;
			this.BGQX.Name = "BGQX";
			this.BGQX.Size = new System.Drawing.Size(176, 20);
			this.BGQX.TabIndex = 36;
			this.BGQX.Text = "长期";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.PicRight);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(592, 463);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "捕获元数据";
			// 
			// FileNameList
			// 
			this.FileNameList.BackColor = System.Drawing.SystemColors.HighlightText;
			this.FileNameList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeader1,
																							this.columnHeader2});
			this.FileNameList.ContextMenu = this.contextMenu1;
			this.FileNameList.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.FileNameList.FullRowSelect = true;
			this.FileNameList.GridLines = true;
			this.FileNameList.Location = new System.Drawing.Point(8, 248);
			this.FileNameList.Name = "FileNameList";
			this.FileNameList.Size = new System.Drawing.Size(184, 208);
			this.FileNameList.SmallImageList = this.imageList2;
			this.FileNameList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.FileNameList.TabIndex = 17;
			this.FileNameList.View = System.Windows.Forms.View.Details;
			this.FileNameList.DoubleClick += new System.EventHandler(this.FileNameList_DoubleClick);
			this.FileNameList.SelectedIndexChanged += new System.EventHandler(this.FileNameList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "文件名";
			this.columnHeader1.Width = 220;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "文件大小";
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem2,
																						 this.menuItem1});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "删除(&D)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "设为主文件(&F)";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ButtonSelect
			// 
			this.ButtonSelect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ButtonSelect.Location = new System.Drawing.Point(152, 16);
			this.ButtonSelect.Name = "ButtonSelect";
			this.ButtonSelect.Size = new System.Drawing.Size(32, 21);
			this.ButtonSelect.TabIndex = 20;
			this.ButtonSelect.Text = ">>";
			this.ButtonSelect.Click += new System.EventHandler(this.ButtonSelect_Click);
			// 
			// FilePath
			// 
			this.FilePath.Location = new System.Drawing.Point(48, 16);
			this.FilePath.Name = "FilePath";
			this.FilePath.Size = new System.Drawing.Size(104, 21);
			this.FilePath.TabIndex = 19;
			this.FilePath.Text = "";
			// 
			// label1
			// 
			this.label1.AllowDrop = true;
			this.label1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(0, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 32);
			this.label1.TabIndex = 18;
			this.label1.Text = "选择文件路径";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Location = new System.Drawing.Point(0, 64);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(200, 496);
			this.panel2.TabIndex = 23;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(200, 488);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.Transparent;
			this.tabPage1.Controls.Add(this.button2);
			this.tabPage1.Controls.Add(this.listView1);
			this.tabPage1.Controls.Add(this.label33);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.FileNameList);
			this.tabPage1.Controls.Add(this.ButtonSelect);
			this.tabPage1.Controls.Add(this.FilePath);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(192, 463);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "选择文件";
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
			this.button2.Location = new System.Drawing.Point(88, 224);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(40, 20);
			this.button2.TabIndex = 24;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.SystemColors.HighlightText;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader4,
																						this.columnHeader5});
			this.listView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(4, 48);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(184, 176);
			this.listView1.SmallImageList = this.imageList2;
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 23;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "文件名";
			this.columnHeader4.Width = 220;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "文件大小";
			// 
			// label33
			// 
			this.label33.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.label33.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.label33.Location = new System.Drawing.Point(16, 232);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(56, 16);
			this.label33.TabIndex = 22;
			this.label33.Text = "选中文件";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.panel5);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(192, 463);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "选择数据包";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.ListPackage);
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(200, 464);
			this.panel5.TabIndex = 0;
			// 
			// ListPackage
			// 
			this.ListPackage.CheckBoxes = true;
			this.ListPackage.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader3,
																						  this.columnHeader6});
			this.ListPackage.ContextMenu = this.contextMenu3;
			this.ListPackage.FullRowSelect = true;
			this.ListPackage.Location = new System.Drawing.Point(0, 8);
			this.ListPackage.Name = "ListPackage";
			this.ListPackage.Size = new System.Drawing.Size(192, 456);
			this.ListPackage.SmallImageList = this.imageList2;
			this.ListPackage.TabIndex = 0;
			this.ListPackage.View = System.Windows.Forms.View.Details;
			this.ListPackage.DoubleClick += new System.EventHandler(this.ListPackage_DoubleClick);
			this.ListPackage.SelectedIndexChanged += new System.EventHandler(this.ListPackage_SelectedIndexChanged);
			this.ListPackage.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListPackage_ItemCheck);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "数据包名称";
			this.columnHeader3.Width = 220;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "状态";
			// 
			// contextMenu3
			// 
			this.contextMenu3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem5,
																						 this.menuItem6});
			this.contextMenu3.Popup += new System.EventHandler(this.contextMenu3_Popup);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "全选";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "取消全选";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(804, 565);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.Text = "数据移交";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tabControl2.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.UserKey)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the form closes or is disposed. Exit and the update path
			// end the program by disposing the form.
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Uses the level returned by the key check to decide whether the program may start.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			//check in user
			int uLvl=UserKey.CheckUser();
			// Only level 1 loads settings. Levels 0, -1 and -2 show a message and call
			// Application.Exit. Any other value leaves the form open with every setting still an
			// empty string.
			switch (uLvl) 
			{
				case 1:
					DataPath vfrm=new DataPath();
					// LoadXML fills the public fields that are copied next. The dialog is never
					// shown here and is only used as a settings reader.
					vfrm.LoadXML();
					vPath=vfrm.vPath;
					eMail=vfrm.eMail;
					eMailName=vfrm.eMailName;
					eMailPassWord=vfrm.eMailPassWord;
					SmtpServer=vfrm.SmtpServer;
					popServer=vfrm.PopServer;
					vUrl=vfrm.vUrl;
					vSersion=vfrm.vSersion;
					// The working folder is FileDocument under the startup path, created if
					// missing. DeletePackage moves unpacked files into whatever folder FilePath
					// names.
					FilePath.Text=Application.StartupPath+"\\FileDocument";
					if(!System.IO.Directory.Exists(FilePath.Text))
					{
						System.IO.Directory.CreateDirectory(FilePath.Text);
					}
					vfrm.Dispose();
					// Must run after vPath is copied, because InitListPackage lists the subfolders
					// of vPath.
					InitListPackage();
					//读取身份认证	
					ReadUserKey();
					break;
				case 0: //no u-disk
					MessageBox.Show("不能找到身份认证盘，请插入！","认证",MessageBoxButtons.OK,MessageBoxIcon.Information);
					Application.Exit();
					break;
				case -1:  //check fail
					MessageBox.Show("非法身份认证盘！","认证",MessageBoxButtons.OK,MessageBoxIcon.Information);
					Application.Exit();
					break;
				case -2:  //drive
					MessageBox.Show("非法身份认证盘！","认证",MessageBoxButtons.OK,MessageBoxIcon.Information);
					Application.Exit();
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Reads the fonds number and user name from the key and copies them into the form and the
		/// session fields. It locks the key's password afterwards. Any failure shows the message
		/// and leaves the fields as they were.
		/// </summary>
		private void ReadUserKey()
		{
			try
			{
				string tempQZH="";
				tempQZH=UserKey.ReadValue("Titans","QZH");
				strZRZ=UserKey.ReadValue("Titans","UserName");
				// QZH is disabled in the designer, so only this method, InitText or a loaded
				// package sets it.
				QZH.Text=tempQZH;
				ZRZ.Text=strZRZ;
				XCDW.Text=strZRZ;
				QuanZongHao=tempQZH;
				UserKey.LockPassword();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}

		}

		/// <summary>
		/// Returns true only when all eleven required fields have text. Otherwise it shows one
		/// message listing every empty field. ww numbers the entries: if only QZH and WJBT are
		/// empty, the lines read "1、…" and "2、…" and ww ends at 3. Any ww above 1 means failure.
		/// </summary>
		private bool CheckIsNull()
		{
			int ww=1;
			System.Text.StringBuilder sb=new System.Text.StringBuilder("请注意：\r\n");

			if(this.QZH.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、全宗号不能为空！\r\n");
				ww++;
			}
			if(this.XCDW.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、文件形成单位不能为空！\r\n");
				ww++;
			}
			if(this.ZRZ.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、责任者不能为空！\r\n");
				ww++;
			}
			if(this.XCSJ.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、文件形成时间不能为空！\r\n");
				ww++;
			}
			if(this.WJBT.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、文件标题不能为空！\r\n");
				ww++;
			}
			if(this.BGQX.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、保管期限不能为空！\r\n");
				ww++;
			}
			if(this.ZT.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、载体不能为空！\r\n");
				ww++;
			}
			if(this.ZTGG.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、载体规格不能为空！\r\n");
				ww++;
			}
			if(this.SJLX.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、数据类型不能为空！\r\n");
				ww++;
			}
			if(this.SJGS.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、数据格式不能为空！\r\n");
				ww++;
			}
			if(this.JMFS.Text.Length==0)
			{
				sb.Append(ww.ToString()+"、加密方式不能为空！\r\n");
				ww++;
			}
			if(ww>1)
			{
				MessageBox.Show(sb.ToString(),"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Builds a package from the form and FileNameList. It validates the form, fills a record,
		/// writes a flag INI describing the main and linked files, writes the record as XML into
		/// vPath\PackageName, then zips that folder. On success it refreshes the package list and
		/// clears the form.
		/// </summary>
		private void CreateDataPackage()
		{
			string FileList="";
			// The flag INI is deleted first so it describes only this package's files. It is
			// deleted even when validation then fails.
			string iniPath=Application.StartupPath+"\\TempFile\\FlagFile.ini";
			System.IO.FileInfo vFlagFile=new System.IO.FileInfo(iniPath);
			if(vFlagFile.Exists)
			{
				vFlagFile.Delete();
			}
			vFlagFile=null;
			if(CheckIsNull())
			{
				if(MainFilename.Length>0)
				{
					eFile.eFileClass vEle=new eFile.eFileClass();

					vEle.BCRZ=BCRZ.Text;
					vEle.BGQX=BGQX.Text;
					vEle.CCWZ=CCWZ.Text;
					vEle.CZSJ=CZSJ.Value;
					vEle.CZSQJG=CZJG.Text;
					vEle.CZXW=CZXW.Text;
					vEle.CZZRZ=CZZRZ.Text;
					vEle.FGFW=FGFW.Text;
					vEle.FLH=FLH.Text;
					vEle.GL=Gl.Text;
					vEle.JMFS=JMFS.Text;
					vEle.JSDW=JSDW.Text;
					vEle.JSSJ=JSSJ.Value;
					vEle.JSZ=JSR.Text;
					vEle.NRMS=NRMX.Text;
					vEle.QZH=QZH.Text;
					vEle.SJGS=SJGS.Text;
					vEle.SYRZ=SYRZ.Text;
					vEle.WJBT=WJBT.Text;
					vEle.WJH=WJH.Text;
					vEle.WJXCDW=XCDW.Text;
					vEle.WJXCSJ=XCSJ.Value;
					vEle.WJZRZ=ZRZ.Text;
					vEle.YYHJ=YYHJ.Text;
					vEle.YHQX=YHQX.Text;
					vEle.YZ=YZ.Text;
					vEle.ZTC=ZTC.Text;
					vEle.ZTGG=ZTGG.Text;
					vEle.SetWJName(MainFilename);
					try
					{
						//写标识文件
						LibWrap openIni=new LibWrap();
						// The main file's size, extension and last write time go into an INI
						// section named after the file. "[" and "]" are stripped from the name, so
						// "a[1].doc" becomes the section "a1.doc".
						System.IO.FileInfo file=new System.IO.FileInfo(MainFilename);
						if(file.Exists)
						{
							//为了防止标识文件中有某段中包含"["这样的字符，将把"["与"]"给过滤掉
							openIni.WritePrivateProfileStringC((file.Name).Replace("[","").Replace("]",""),"Size",file.Length.ToString(),iniPath);
							openIni.WritePrivateProfileStringC((file.Name).Replace("[","").Replace("]",""),"Ext",file.Extension,iniPath);
							openIni.WritePrivateProfileStringC((file.Name).Replace("[","").Replace("]",""),"Time",file.LastWriteTime.ToString(),iniPath);
						}
						file=null;
						for(int i=0;i<this.FileNameList.Items.Count;i++)
						{
							// Every listed file except the main file is recorded in the flag INI
							// and appended to the linked-file list. The comparison uses the item's
							// Tag (its folder) plus its text, the same form in which MainFilename
							// is built.
							if((this.FileNameList.Items[i].Tag.ToString()+"\\"+this.FileNameList.Items[i].Text.Trim())!=MainFilename.Trim())
							{
								System.IO.FileInfo files=new System.IO.FileInfo(this.FileNameList.Items[i].Tag.ToString().Trim()+"\\"+this.FileNameList.Items[i].Text.Trim());
								//写标识文件
								if(files.Exists)
								{
									//为了防止标识文件中有某段中包含"["这样的字符，将把"["与"]"给过滤掉
									openIni.WritePrivateProfileStringC((files.Name).Replace("[","").Replace("]",""),"Size",files.Length.ToString(),iniPath);
									openIni.WritePrivateProfileStringC((files.Name).Replace("[","").Replace("]",""),"Ext",files.Extension,iniPath);
									openIni.WritePrivateProfileStringC((files.Name).Replace("[","").Replace("]",""),"Time",files.LastWriteTime.ToString(),iniPath);
								}
								files=null;
								FileList=FileList+this.FileNameList.Items[i].Tag.ToString().Trim()+"\\"+this.FileNameList.Items[i].Text+";";
							}
						}
						openIni=null;
					}
					catch(System.Exception ex)
					{
						MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// A failure while writing the INI abandons the build before any folder or
						// XML is made.
						return;
					}
					if(FileList.Length>0)
					{
						FileList=FileList.Substring(0,FileList.Length-1);
					}
					vEle.SetLinkWJ(FileList);

					// Maps the combo text onto the enum. Text not listed leaves the level unset,
					// and both "" and "无密" map to WM.
					switch(this.MJ.Text)
					{
						case "无密":
							vEle.setMJ(eFile.eFileClass.MJType.WM);
							break;
						case "":
							vEle.setMJ(eFile.eFileClass.MJType.WM);
							break;
						case "秘密":
							vEle.setMJ(eFile.eFileClass.MJType.MM);
							break;
						case "机密":
							vEle.setMJ(eFile.eFileClass.MJType.JM);
							break;
						case "绝密":
							vEle.setMJ(eFile.eFileClass.MJType.UM);
							break;
						case "国内":
							vEle.setMJ(eFile.eFileClass.MJType.GN);
							break;
						case "内部":
							vEle.setMJ(eFile.eFileClass.MJType.NB);
							break;
						case "公开":
							vEle.setMJ(eFile.eFileClass.MJType.GK);
							break;
						default:
							break;
					}
					// As with MJ, text that matches no case leaves the data type unset. The same
					// holds for the carrier switch below.
					switch(this.SJLX.Text)
					{
						case "文本":
							vEle.setSJLX(eFile.eFileClass.SJLXType.TEXT);
							break;
						case "图像、照片":
							vEle.setSJLX(eFile.eFileClass.SJLXType.PIC);
							break;
						case "音频（声音与音乐）":
							vEle.setSJLX(eFile.eFileClass.SJLXType.AUDIO);
							break;
						case "视频（电影与录像带）":
							vEle.setSJLX(eFile.eFileClass.SJLXType.VIDEO);
							break;
						case "数据库与光盘数据表":
							vEle.setSJLX(eFile.eFileClass.SJLXType.TABLE);
							break;
						case "图形":
							vEle.setSJLX(eFile.eFileClass.SJLXType.SHAPE);
							break;
						case "网页":
							vEle.setSJLX(eFile.eFileClass.SJLXType.WEBPAGE);
							break;
						case "其它":
							vEle.setSJLX(eFile.eFileClass.SJLXType.ELSE);
							break;
						default:
							break;
					}
					switch(this.ZT.Text)
					{
						case "只读光盘CD-ROM":
							vEle.setZT(eFile.eFileClass.ZTType.CDROM);
							break;
						case "一次性写光盘CD-R、DVD-R":
							vEle.setZT(eFile.eFileClass.ZTType.CDRDVDR);
							break;
						case "可擦写光盘CD-RW、DVD-RW":
							vEle.setZT(eFile.eFileClass.ZTType.CDRWDVDRW);
							break;
						case "磁带DAT":
							vEle.setZT(eFile.eFileClass.ZTType.DAT);
							break;
						case "硬磁盘":
							vEle.setZT(eFile.eFileClass.ZTType.HDISK);
							break;
						case "软磁盘":
							vEle.setZT(eFile.eFileClass.ZTType.FLOOPY);
							break;
						case "缩微胶片":
							vEle.setZT(eFile.eFileClass.ZTType.MICROFILM);
							break;
						case "政务网络":
							vEle.setZT(eFile.eFileClass.ZTType.GOVNET);
							break;
						case "邮件":
							vEle.setZT(eFile.eFileClass.ZTType.MAIL);
							break;
						case "其它":
							vEle.setZT(eFile.eFileClass.ZTType.ELSE);
							break;
						default:
							break;
					}

					vEle.SetBiaoShiWJ(iniPath);
					System.IO.DirectoryInfo vPackageDirInfo=new System.IO.DirectoryInfo(this.vPath);
					//创建目录
					try
					{
						// A failure here only shows a message and the build goes on. The XML write
						// that follows then raises its own error.
						vPackageDirInfo.CreateSubdirectory(PackageName.Text);
					}
					catch
					{
						MessageBox.Show("创建文件目录失败！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
					//开始生成XML文件
					string vFile="";
					// Only the XML file name is capped at 45 characters. The folder keeps the full
					// trimmed name. A 50-character name gives a folder with all 50 characters and
					// a file named after the first 45, plus ".xml".
					if(PackageName.Text.Length>45)
						vFile=vPath+"\\"+PackageName.Text.Trim()+"\\"+PackageName.Text.Trim().Substring(0,45)+".xml";
					else
						vFile=vPath+"\\"+PackageName.Text.Trim()+"\\"+PackageName.Text.Trim()+".xml";
					try
					{
						// WriteToXml reports success as a bool. Exceptions from it are caught
						// below, shown, and leave the folder in place.
						bool Flag=vEle.WriteToXml(vFile,true,false);
						// ZipFile gets the archive name and the package folder. After it returns,
						// the list is rebuilt so the new package appears, and InitText clears the
						// form for the next one.
						if(Flag)
						{
							//压缩文件
							ZipFile(PackageName.Text.Trim()+".Titans",vPath+"\\"+PackageName.Text.Trim());
							//这里将文件压缩,压缩好后打包结束。

							MessageBox.Show("数据包创建成功！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							vEle=null;
							this.InitListPackage();
							this.InitText();
						}
						else
						{
							// On a failed write the package folder is removed with everything in
							// it. Errors while deleting are ignored.
							MessageBox.Show("数据包创建失败！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							//删除路径
							System.IO.DirectoryInfo vdirpath=new System.IO.DirectoryInfo(vPath+"\\"+PackageName.Text.Trim());
							try
							{
								//删除路径
								vdirpath.Delete(true);
							}
							catch
							{
							}
						}
					}
					catch(System.Exception ex)
					{
						vEle=null;
						MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show("请设置数据包的主文件！","提示");
				}
			}
		}

		/// <summary>
		/// Each button's Tag holds an integer code set in the designer. Tags 8 and 9 (separators)
		/// and 10 (the report drop-down, whose items have their own handlers) do nothing here.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			//显示
			switch (int.Parse(e.Button.Tag.ToString())) 
			{
				case 1:
					// Any open viewer is released before the package is built.
					if(this.vWord!=null)
					{
						this.vWord.Disponse();
						this.vWord=null;
					}
					CreateDataPackage();
					break;
				case 2:
					// The form is cleared before the selected packages are split or viewed, so no
					// earlier values remain.
					this.InitText();
					DeletePackage();
					break;
				case 3:
					this.InitText();
					ViewPackageData();
					break;
				case 4:
					// The send dialog reports the user's choice through OnAfterSelect, and
					// vSelect_OnAfterSelect sends by mail or copies to disk. The wait cursor stays
					// until the modal dialog closes.
					this.Cursor=Cursors.WaitCursor;
					frmSendata vSend=new frmSendata();
					vSend.OnAfterSelect+=new frmSendata.SelectSendData(vSelect_OnAfterSelect);
					vSend.ShowDialog();
					vSend.Dispose();
					this.Cursor=Cursors.Default;
					break;
				case 5:
					ViewFankui();
					break;
				case 6:
					if(MessageBox.Show("您确定要退出吗？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
					{
						if(this.vWord!=null)
						{
							this.vWord.Disponse();
							this.vWord=null;
						}
						// Disposing the main form closes it, and Application.Run in Main then
						// returns.
						this.Dispose(true);
					}
					break;
				case 7:
					//设置
					DataPath vfrm=new DataPath();
					// The callback copies the new settings into the fields. The list is refreshed
					// after the dialog closes because vPath may have changed.
					vfrm.OnAfterClose+=new DataPath.SetFinish(vfrmpath_OnAfterClose);
					vfrm.ShowDialog();
					this.InitListPackage();
					vfrm.Dispose();
					break;
				case 11:
					//智能升级
					Update vupdate=new Update();
					// The dialog gets the update address and current version from the settings.
					// Its callback starts the updater and closes this form.
					vupdate.vUrl=vUrl;
					vupdate.vSersion=vSersion;
					vupdate.OnAfterClose+=new Update.UpdateFinish(vUp_OnAfterClose);
					vupdate.ShowDialog();
					vupdate.Dispose();
					break;
				case 8:
					break;
				case 9:
					break;
				case 10:
					break;
			}
		}
		//发送数据包
		private  string vSelect_OnAfterSelect(bool vFlag, string vpath)
		{
			// vFlag true sends the checked packages by mail. False copies them into the folder
			// vpath.
			if(vFlag)
				SendDataPackage();
			else
				SendDataToDisk(vpath);
			return "";
		}
		/// <summary>
		/// For each checked package, copies the top-level files of its folder into
		/// despath\&lt;name&gt;, creating that subfolder and overwriting files that already exist.
		/// It then marks the package as sent in DataPack.ini and paints it red.
		/// </summary>
		private void SendDataToDisk(string despath)
		{
			string iniPath=Application.StartupPath+"\\DataPack.ini";
			for(int i=0;i<this.ListPackage.Items.Count;i++)
			{
				if(this.ListPackage.Items[i].Checked)
				{
					//获得目标路径
					System.IO.DirectoryInfo vPackPath=new System.IO.DirectoryInfo(this.vPath+"\\"+this.ListPackage.Items[i].Text.Trim());
					System.IO.FileInfo[] vPackFile=vPackPath.GetFiles("*.*");
					System.IO.DirectoryInfo vNewPath=new System.IO.DirectoryInfo(despath);
					vNewPath.CreateSubdirectory(this.ListPackage.Items[i].Text.Trim());
					foreach(System.IO.FileInfo vFile in vPackFile)
					{
						vFile.CopyTo(vNewPath.FullName+"\\"+this.ListPackage.Items[i].Text.Trim()+"\\"+vFile.Name,true);
					}
					LibWrap oInitIni=new LibWrap();
					// The key is the trimmed package name, which is how InitListPackage looks up
					// the status.
					oInitIni.WritePrivateProfileStringC("DataPack",this.ListPackage.Items[i].Text.Trim(),"已发送",iniPath);
					this.ListPackage.Items[i].ForeColor=System.Drawing.Color.Red;
					oInitIni=null;
				}
			}
		}
		/// <summary>
		/// Settings dialog callback. It overwrites the path, mail and update-address fields.
		/// vSersion is not passed and keeps its old value.
		/// </summary>
		private string vfrmpath_OnAfterClose(string vPath, string eMail, string eMailName, string eMailPassWord, string SmtpServer, string PopServer,string vUrl)
		{
			this.vPath=vPath;
			this.eMail=eMail;
			this.eMailName=eMailName;
			this.eMailPassWord=eMailPassWord;
			this.SmtpServer=SmtpServer;
			popServer=PopServer;
			this.vUrl=vUrl;
			return null;
		}
		private string vUp_OnAfterClose(string cVersion)
		{
			// Starts Update.exe with the quoted path to Update\Update.zip, then the version, as
			// one argument string. The form is then disposed so the program ends while the updater
			// runs.
			System.Diagnostics.Process.Start(Application.StartupPath+"\\Update.exe","\""+Application.StartupPath+"\\Update\\Update.zip\" "+cVersion);
			if(this.vWord!=null)
			{
				this.vWord.Disponse();
				this.vWord=null;
			}
			this.Dispose(true);
			return null;
		}
		//删除选中的数据包
		private void DeletePackage()
		{
			string sPackName="";
			//得到选中的文件夹，删除文件夹
			
			if(MessageBox.Show("您真的要拆散选中的这些数据包吗？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
			{
				for(int i=0;i<this.ListPackage.Items.Count;i++)
				{
					if(this.ListPackage.Items[i].Checked)
					{
						sPackName=vPath+"\\"+this.ListPackage.Items[i].Text;

						//回删[Begin]
						string path="";
						string path1 = string.Concat(Application.StartupPath, "\\TempFile\\");
						string oxsdPath = string.Concat(Application.StartupPath, "\\eFileSchema.xsd");

						System.IO.DirectoryInfo oTempDirInfo = new System.IO.DirectoryInfo(path1);
						System.IO.FileInfo[] fileinfo = oTempDirInfo.GetFiles("*.*");
						try
						{
							foreach (System.IO.FileInfo filesinfo in fileinfo)
							{
								filesinfo.Delete();
							}
						}
						catch
						{
							MessageBox.Show("清空文件夹出错！","提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}		
						//回删[End]
			
						path=sPackName+"\\";
						
						System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(path);
						//得到选中的目录中的所有文件文件夹
						{
							System.IO.FileInfo[] fileinfos=oDirInfo.GetFiles("*.*");
							foreach(System.IO.FileInfo f in fileinfos)
							{
								// path follows each file in turn. Without an archive it ends as
								// the last file listed in the package folder. With one, it ends as
								// the last file listed in Document\<name> after unzipping.
								// ReadFromXml reads that file.
								path=f.FullName;
								if(f.Extension==".Titans")
								{
									UnZipFile(path,Application.StartupPath+"\\Document\\");
									System.IO.DirectoryInfo oDirInfo1=new System.IO.DirectoryInfo(Application.StartupPath+"\\Document\\"+this.ListPackage.Items[i].Text.Trim());
									{
										System.IO.FileInfo[] fileinfos1=oDirInfo1.GetFiles("*.*");
										foreach(System.IO.FileInfo f1 in fileinfos1)
										{
											path=f1.FullName;	
										}
										fileinfos1=null;
										oDirInfo1=null;
									}

								}
							}
							oDirInfo=null;
							fileinfos=null;
							eFile.eFileClass vPackage=new eFile.eFileClass();
							// This overload also gets the schema file path. TempFile receives the
							// package's files.
							if(vPackage.ReadFromXml(path,oxsdPath,path1,false))
							{
								System.IO.DirectoryInfo oMainDir=new System.IO.DirectoryInfo(sPackName);
								oMainDir.Delete(true);

								System.IO.DirectoryInfo oTeDir=new System.IO.DirectoryInfo(path1);
								{
									System.IO.FileInfo[] vfs=oTeDir.GetFiles("*.*");
									try
									{
										foreach(System.IO.FileInfo vf in vfs)
										{
											// A file of the same name in the target folder is
											// deleted first, because FileInfo.MoveTo throws when
											// the destination exists.
											System.IO.FileInfo vRealFile=new System.IO.FileInfo(FilePath.Text+"\\"+vf.Name);
											if(vRealFile.Exists)
											{
												vRealFile.Delete();
											}
											vf.MoveTo(FilePath.Text+"\\"+vf.Name);
										}
									}
									catch (System.Exception ex)
									{
										MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
									}

									vPackage=null;
								} 
							}
							else
							{
								MessageBox.Show("读取数据包时出错！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
								vPackage=null;
							}
						}
					}
				}
				MessageBox.Show("数据包被成功的拆散！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			this.InitListPackage();
		}
		//查看数据
		private int ViewPackageData()
		{
			string path="";
			System.Windows.Forms.ListViewItem o=new System.Windows.Forms.ListViewItem();
			if(ListPackage.CheckedItems.Count==0)
			{
				return -1;
			}
			try
			{
				o=ListPackage.CheckedItems[0];
				PackageName.Text=o.Text;
				path=vPath+"\\"+o.Text.Trim();
				System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(path);
				//得到选中的目录中的所有文件文件夹
				{
					System.IO.FileInfo[] fileinfos=oDirInfo.GetFiles("*.*");
					foreach(System.IO.FileInfo f in fileinfos)
					{
						path=f.FullName;
						if(f.Extension==".Titans")
						{
							UnZipFile(path,Application.StartupPath+"\\Document\\");
							System.IO.DirectoryInfo oDirInfo1=new System.IO.DirectoryInfo(Application.StartupPath+"\\Document\\"+o.Text.Trim());
							{
								System.IO.FileInfo[] fileinfos1=oDirInfo1.GetFiles("*.*");
								foreach(System.IO.FileInfo f1 in fileinfos1)
								{
									path=f1.FullName;	
								}
								fileinfos1=null;
								oDirInfo1=null;
							}

						}
					}
					oDirInfo=null;
					fileinfos=null;
				}
				//开始分解数据包
				string oPackFile=Application.StartupPath+"\\TempFile\\";

				System.IO.DirectoryInfo oTempDirInfo=new System.IO.DirectoryInfo(oPackFile);
				System.IO.FileInfo[] fileinfo=oTempDirInfo.GetFiles("*.*");
				//删除临时文件夹中的文件，以防冲突
				try
				{
					foreach(System.IO.FileInfo f in fileinfo)
					{
						f.Delete();
					}
				}
				catch
				{
					// If clearing TempFile fails, it tries to delete and recreate the folder.
					// Errors from that attempt are ignored and the read still goes ahead.
					try
					{
						oTempDirInfo.Delete();
						oTempDirInfo.Create();
					}
					catch{}
				}
				
				eFile.eFileClass vPackage=new eFile.eFileClass();
				try
				{
					if(vPackage.ReadFromXml(path,oPackFile))
					{

						InitFile(oPackFile);
						this.FLH.Text=vPackage.FLH;
						this.QZH.Text=vPackage.QZH;
						this.ZRZ.Text=vPackage.WJZRZ;
						this.XCDW.Text=vPackage.WJXCDW;
						// Dates are copied only when the short date string does not start with
						// "0001". With a year-first format such as yyyy-MM-dd, a default DateTime
						// prints as "0001-01-01" and is skipped, so the picker keeps its current
						// value.
						if(vPackage.WJXCSJ.ToShortDateString().Substring(0,4)!="0001")
							this.XCSJ.Value=vPackage.WJXCSJ;
						this.WJBT.Text=vPackage.WJBT;
						this.WJH.Text=vPackage.WJH;
						this.MJ.Text=vPackage.getMJ();
						this.BGQX.Text=vPackage.BGQX;
						this.ZT.Text=vPackage.getZT();
						this.ZTGG.Text=vPackage.ZTGG;
						this.SJLX.Text=vPackage.getSJLX();
						this.SJGS.Text=vPackage.SJGS;
						this.JMFS.Text=vPackage.JMFS;
						this.JSDW.Text=vPackage.JSDW;
						this.JSR.Text=vPackage.JSZ;
						if(vPackage.JSSJ.ToShortDateString().Substring(0,4)!="0001")
							this.JSSJ.Value=vPackage.JSSJ;
						this.Gl.Text=vPackage.GL;
						this.FGFW.Text=vPackage.FGFW;
						this.YZ.Text=vPackage.YZ;
						this.SYRZ.Text=vPackage.SYRZ;
						this.NRMX.Text=vPackage.NRMS;
						this.YHQX.Text=vPackage.YHQX;
						this.CZJG.Text=vPackage.CZSQJG;
						this.CZZRZ.Text=vPackage.CZZRZ;
						this.CZXW.Text=vPackage.CZXW;
						if(vPackage.CZSJ.ToShortDateString().Substring(0,4)!="0001")
							this.CZSJ.Value=vPackage.CZSJ;
						this.BCRZ.Text=vPackage.BCRZ;
						this.CCWZ.Text=vPackage.CCWZ;
						this.YYHJ.Text=vPackage.YYHJ;
						this.ZTC.Text=vPackage.ZTC;
						vPackage=null;

					}
					else
					{
						MessageBox.Show("无法查看数据包！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						vPackage=null;
						return -1;
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					return -1;
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示");
				return -1;
			}
			return 1;
		}

		//读取消息
		private void ViewFankui()
		{
			//读取邮件，处理了
			AutoMail.MailControl vAuto=new AutoMail.MailControl();
			try
			{
				vAuto.AutoReceive(eMailName,eMailPassWord,popServer,Application.StartupPath+"\\MailData",QuanZongHao,Application.StartupPath+"\\MailInfo");
				//读取MailInfo，发送相应文件
				vAuto.ManageMail(Application.StartupPath+"\\MailInfo",QuanZongHao);
				vAuto.Dispose();
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				vAuto.Dispose();
			}
		}
		/// <summary>
		/// Replaces listView1 with the files of vPath, sizes in bytes. Each item's Tag is the
		/// folder, so Tag + "\\" + Text gives the full path that the other lists and MainFilename
		/// rely on. A missing folder makes GetFiles throw.
		/// </summary>
		private void InitFile(string vPath)
		{
			listView1.Items.Clear();
			System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(vPath);
			System.IO.FileInfo[] fileinfo=oDirInfo.GetFiles("*.*");
			foreach(System.IO.FileInfo f in fileinfo)
			{
				System.Windows.Forms.ListViewItem oItem=new System.Windows.Forms.ListViewItem();
				oItem.Text=f.Name;
				oItem.Tag=vPath;
				oItem.ImageIndex=1;
				oItem.SubItems.Add(f.Length.ToString());
				listView1.Items.Add(oItem);
			}
		}
		/// <summary>
		/// Lists a package's extracted files in FileNameList, leaving out FlagFile.ini. Each item
		/// gets its folder as Tag and a sent or unsent subitem from DataPack.ini, looked up by file
		/// name, before the size subitem.
		/// </summary>
		private void InitPackFile(string vPath)
		{
			//这个方法读取数据包的标识文件列表
			string iniPath=Application.StartupPath+"\\DataPack.ini";
			FileNameList.Items.Clear();
			System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(vPath);
			System.IO.FileInfo[] fileinfo=oDirInfo.GetFiles("*.*");
			foreach(System.IO.FileInfo f in fileinfo)
			{
				if(f.Name!="FlagFile.ini")
				{
					System.Windows.Forms.ListViewItem oItem=new System.Windows.Forms.ListViewItem();
					oItem.Text=f.Name;
					//获得是否已经发送数据包
					System.Text.StringBuilder oPackSendValue=new System.Text.StringBuilder(1024);
					int iSendSize=0;
					LibWrap oInitIni=new LibWrap();
					// The call returns the length copied. A positive length means the key has a
					// value, so a missing key and an empty value both show as unsent.
					iSendSize=oInitIni.GetPrivateProfileStringC("DataPack",f.Name,"",oPackSendValue,1024,iniPath);
					if(iSendSize>0)
					{
						oItem.SubItems.Add("已发送");
						oItem.ForeColor=System.Drawing.Color.Red;
					}
					else
					{
						oItem.SubItems.Add("未发送");
					}
					oInitIni=null;
					oItem.Tag=vPath;
					oItem.ImageIndex=1;
					oItem.SubItems.Add(f.Length.ToString());
					FileNameList.Items.Add(oItem);
				}
			}
		}

		private void ButtonSelect_Click(object sender, System.EventArgs e)
		{
			FolderDialog ofrm=new FolderDialog();
			if(ofrm.DisplayDialog()==DialogResult.OK)
			{
				FilePath.Text=ofrm.Path;
				this.InitFile(this.FilePath.Text);
			}
		}

		/// <summary>
		/// Makes the double-clicked file the main file and shows it. It assumes an item is
		/// selected. The package name is the text before the first dot: "report.v2.doc" gives
		/// "report". A name starting with a dot (i = 0) is used whole. SJGS takes the extension
		/// without its dot.
		/// </summary>
		private void FileNameList_DoubleClick(object sender, System.EventArgs e)
		{
			//显示主文件
			this.Cursor=Cursors.WaitCursor;
			System.Windows.Forms.ListViewItem vitem=FileNameList.SelectedItems[0];
			vitem.ForeColor=System.Drawing.Color.Red;
			int i=vitem.Text.IndexOf(".");
			string va="";
			if(i>0)
				va=vitem.Text.Substring(0,i);
			else
				va=vitem.Text;
			PackageName.Text=va;
			if (FileNameList.SelectedItems.Count>0)
			{
				System.IO.FileInfo vFileNameExtend=new System.IO.FileInfo(FileNameList.SelectedItems[0].Text);
				SJGS.Text=vFileNameExtend.Extension.TrimStart('.');
			}
			//将别的数据包设置成黑色
			for(int j=0;j<FileNameList.Items.Count;j++)
			{
				if(!FileNameList.Items[j].Selected)
					FileNameList.Items[j].ForeColor=System.Drawing.Color.Black;
			}

			System.IO.FileInfo oFile=new System.IO.FileInfo(vitem.Tag.ToString()+"\\"+vitem.Text);
			try
			{
				if(oFile.Exists)
				{
					// MainFileChange is raised only when the path really changes, so the metadata
					// import in tabControl2_SelectedIndexChanged runs once for each new main file.
					if(!MainFilename.Equals(oFile.FullName))
					{
						MainFilename=oFile.FullName;
						MainFileChange=true;
					}
					if(this.vWord!=null)
						this.vWord.Disponse();
					// Word and text files open in the viewer sized from the form. Setting
					// SelectedIndex to 1 raises tabControl2_SelectedIndexChanged, which imports
					// any saved metadata for the file. The layout lines then give panel1 the whole
					// form.
					if(oFile.Extension.ToUpper()==".DOC"||oFile.Extension.ToUpper()==".TXT")
					{
						vWord=new WordOCR.SendDataClassClass();
						vWord.OpenWordFile(this.PicRight.Handle.ToInt32(),vitem.Tag.ToString()+"\\"+vitem.Text,this.Width*15,(this.Height-48)*15);
						this.tabControl2.SelectedIndex=1;
						this.panel2.Visible=false;
						this.toolBar1.Visible=false;
						this.panel1.Width=this.Width;
						this.panel1.Height=this.Height;
						this.panel1.Top=0;
						this.panel1.Left=0;
						this.PicRight.Width=this.panel1.Width;
					}
					else
					{
						vWord=new WordOCR.SendDataClassClass();
						vWord.OpenOtherFile(this.PicRight.Handle.ToInt32(),vitem.Tag.ToString()+"\\"+vitem.Text);
					}
				}
			}
			catch
			{
				oFile=null;
				vWord.Disponse();
			}
			this.Cursor=Cursors.Default;
		}

		private void FileNameList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void label8_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Toggles the extra metadata panel. When it is shown, the tab is split in half: for a tab
		/// 463 high, panel3 and panel4 are each 231 and panel4 starts at 231.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.panel4.Visible=!this.panel4.Visible;
			if(this.panel4.Visible)
			{
				this.panel3.Height=this.tabPage4.Height/2;
				this.panel4.Height=this.tabPage4.Height/2;
				this.panel4.Top=this.panel3.Top+this.panel3.Height;
			}
			else
			{
				this.panel3.Height=this.tabPage4.Height;
			}
		}

		/// <summary>
		/// Index 0 restores the normal layout. Any other tab fills the window and forces
		/// MainFileChange. Then, if a main file is set and has changed, fields are imported from an
		/// INI named "&lt;main file name&gt;OutInfo.ini" in a fixed subfolder of the system
		/// directory.
		/// </summary>
		private void tabControl2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string sPath="";
			string[] m_PathNames=null;
			int m_Last=0;
			string m_iniFlag="";
			if(this.tabControl2.SelectedIndex==0)
			{
				this.panel2.Visible=true;
				this.panel1.Width=this.Width-this.panel2.Width;
				this.panel1.Left=200;
				this.panel1.Top=64;
				this.toolBar1.Visible=true;
			}
			else
			{
				this.panel2.Visible=false;
				this.toolBar1.Visible=false;
				this.panel1.Width=this.Width;
				this.panel1.Height=this.Height;
				this.panel1.Top=0;
				this.panel1.Left=0;
				this.PicRight.Width=this.panel1.Width;
				MainFileChange=true;
			}
			if (FileNameList.SelectedItems.Count>0)
			{
				System.IO.FileInfo vFileNameExtend=new System.IO.FileInfo(FileNameList.SelectedItems[0].Text);
				SJGS.Text=vFileNameExtend.Extension.TrimStart('.');
			}
			LibWrap oInitIni=new LibWrap();
			System.Text.StringBuilder oValuePath=new System.Text.StringBuilder(1024);
			System.Text.StringBuilder oValue=new System.Text.StringBuilder(1024);
			int iSize=0;
			if(MainFilename.Length>0&&MainFileChange)
			{
				// The package name comes from the last path part, up to its first dot.
				// "D:\\docs\\report.doc" gives "report" and the INI name "report.docOutInfo.ini".
				m_PathNames=MainFilename.Split('\\');
				m_Last=m_PathNames.GetUpperBound(0);
				int ix=m_PathNames[m_Last].IndexOf(".");
				string va=m_PathNames[m_Last];
				if(ix>0)
					va=m_PathNames[m_Last].Substring(0,ix);
				PackageName.Text=va;
				m_iniFlag=m_PathNames[m_Last]+"OutInfo.ini";
				try
				{	
					// The call returns the length of the system directory path. If it returns 0,
					// sPath stays empty and the INI path starts with "\\".
					iSize=oInitIni.GetSystemDirectoryC(oValuePath,1024);
					if(iSize>0)
					{
						sPath=oValuePath.ToString();
						m_iniFlag=sPath+"\\TitansSJJS\\"+m_iniFlag;
					
					}
					System.IO.FileInfo oTempFile=new System.IO.FileInfo(m_iniFlag);
					if(!oTempFile.Exists)
					{
						m_iniFlag=sPath+"\\TitansSJJS\\"+m_PathNames[m_Last]+"OutInfo.ini";
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				try
				{
					// Each key is copied only when present, so missing keys leave the form's
					// values as they are. The buffer is reused and holds 1024 characters.
					iSize=oInitIni.GetPrivateProfileStringC("数据","文件题名","",oValue,1024,m_iniFlag);
					if(iSize>0)
					{
						this.WJBT.Text=oValue.ToString();
					}
					iSize=oInitIni.GetPrivateProfileStringC("数据","文件形成单位","",oValue,1024,m_iniFlag);
					if(iSize>0)
					{
						this.XCDW.Text=oValue.ToString();
					}
					iSize=oInitIni.GetPrivateProfileStringC("数据","文件形成时间","",oValue,1024,m_iniFlag);
					if(iSize>0)
					{
                        // The stored date is in Chinese numerals. ChangeData turns it into digits
                        // so the picker can parse it.
                        this.XCSJ.Text = ChangeData(oValue.ToString());
					}
					iSize=oInitIni.GetPrivateProfileStringC("数据","文件号","",oValue,1024,m_iniFlag);
					if(iSize>0)
					{
						this.WJH.Text=oValue.ToString();
						// A found file number or subject terms clears the flag, so later tab
						// switches do not import again.
						MainFileChange=false;
					}
					
					iSize=oInitIni.GetPrivateProfileStringC("数据","主题词","",oValue,1024,m_iniFlag);
					if(iSize>0)
					{
						ZTC.Text=oValue.ToString();
						MainFileChange=false;
					}
					//删除OutInfo.ini
					try
					{
						// The INI is deleted after reading. If that fails, the flag is set again
						// so the next tab switch retries the import.
						System.IO.FileInfo oFile=new System.IO.FileInfo(m_iniFlag) ;
						oFile.Delete();
					}
					catch(System.Exception ex)
					{
						MainFileChange=true;
						MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				catch(System.Exception ex)
				{
					MainFileChange=true;
					MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Mails each checked package folder with the saved credentials. Successes are marked as
		/// sent in DataPack.ini and painted red. Failures are collected into one numbered message,
		/// with ff counting as ww does in CheckIsNull.
		/// </summary>
		private void SendDataPackage()
		{
			AutoMail.MailControl vEmail=new AutoMail.MailControl();
			string iniPath=Application.StartupPath+"\\DataPack.ini";
			try
			{
				int ff=1;
				System.Text.StringBuilder sb=new System.Text.StringBuilder("下面数据包发送失败！\r\n");

				for(int i=0;i<this.ListPackage.Items.Count;i++)
				{
					if(this.ListPackage.Items[i].Checked)
					{
						if(!vEmail.AutoSend(eMail,eMail,
							"数据包","",vPath+"\\"+this.ListPackage.Items[i].Text.Trim(),eMailName,eMailPassWord,SmtpServer,QuanZongHao))
						{
							sb.Append(ff.ToString()+"、"+this.ListPackage.Items[i].Text+"\r\n");
							ff++;
						}
						else
						{
							//记录为发送状态
							LibWrap oInitIni=new LibWrap();
							oInitIni.WritePrivateProfileStringC("DataPack",this.ListPackage.Items[i].Text.Trim(),"已发送",iniPath);
							this.ListPackage.Items[i].ForeColor=System.Drawing.Color.Red;
							oInitIni=null;
						}
					}
				}
				vEmail.Dispose();
				if(ff>1)
				{
					MessageBox.Show(sb.ToString(),"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					vEmail.Dispose();
				}
				else
				{
					MessageBox.Show("数据包 发送成功！","^-^",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(System.Exception ex)
			{
				//发送数据包
				MessageBox.Show(ex.Message,"错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
				vEmail.Dispose();
			}
		}
		//刷新数据包
		private void InitListPackage()
		{
			//开始加载报表
			ListPackage.Items.Clear();
			System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(vPath);
			string iniPath=Application.StartupPath+"\\DataPack.ini";
			if(oDirInfo.Exists)
			{
				System.IO.DirectoryInfo[] dirinfo=oDirInfo.GetDirectories();
				foreach(System.IO.DirectoryInfo d in dirinfo)
				{
					System.Windows.Forms.ListViewItem oItem=new System.Windows.Forms.ListViewItem();
					oItem.Text=d.Name;
					//获得是否已经发送数据包
					System.Text.StringBuilder oPackSendValue=new System.Text.StringBuilder(1024);
					int iSendSize=0;
					LibWrap oInitIni=new LibWrap();
					iSendSize=oInitIni.GetPrivateProfileStringC("DataPack",d.Name,"",oPackSendValue,1024,iniPath);
					if(iSendSize>0)
					{
						oItem.SubItems.Add("已发送");
						oItem.ForeColor=System.Drawing.Color.Red;
					}
					else
					{
						oItem.SubItems.Add("未发送");
					}
					oInitIni=null;
					oItem.Tag=vPath;
					oItem.ImageIndex=0;
					ListPackage.Items.Add(oItem);
				}
			}

		}

		/// <summary>
		/// Removes the selected files from FileNameList and clears MainFilename if the main file is
		/// among them. Indexes are collected first and then removed from the last to the first, so
		/// each removal leaves the indexes still to be removed valid. For example, with 1 and 3
		/// selected, item 3 is removed before item 1.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			//删除选中的主文件
			int[] a=new int[this.FileNameList.SelectedItems.Count];
			for(int i=0;i<this.FileNameList.SelectedItems.Count;i++)
			{
				a[i]=this.FileNameList.SelectedItems[i].Index;
				if(this.FileNameList.SelectedItems[i].Tag.ToString()+"\\"+this.FileNameList.SelectedItems[i].Text.Trim()==MainFilename.Trim())
				{
					MainFilename="";
				}
			}
			for(int i=a.GetUpperBound(0);i>=0;i--)
			{
				FileNameList.Items[a[i]].Remove();
			}

		}

		/// <summary>
		/// The main file is the item's Tag (its folder) plus its name, so it may come from any
		/// folder the file was added from. With nothing selected it does nothing.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//将文件设置为主文件
			if(this.FileNameList.SelectedItems.Count==0)
				return;
			if(!MainFilename.Equals(this.FileNameList.SelectedItems[0].Tag.ToString()+"\\"+this.FileNameList.SelectedItems[0].Text))
			{
				MainFilename=this.FileNameList.SelectedItems[0].Tag.ToString()+"\\"+this.FileNameList.SelectedItems[0].Text;
				MainFileChange=true;
				this.FileNameList.SelectedItems[0].ForeColor=System.Drawing.Color.Red;
				//将别的数据包设置成黑色
				for(int j=0;j<FileNameList.Items.Count;j++)
				{
					if(!FileNameList.Items[j].Selected)
						FileNameList.Items[j].ForeColor=System.Drawing.Color.Black;
				}
			}
		}

		/// <summary>
		/// Only shows a message. This handler itself does not close the form.
		/// </summary>
		private void UserKey_OnDriveLeave(object sender, System.EventArgs e)
		{
			MessageBox.Show("身份认证盘被拔出，系统将退出！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void ListPackage_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void ListPackage_DoubleClick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// ItemCheck fires before the item's Checked value changes, so the handler uses e.NewValue.
		/// Checking a package loads it into the form. Unchecking one clears the file list and the
		/// form.
		/// </summary>
		private void ListPackage_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(e.NewValue==CheckState.Checked)
			{
				this.ViewPackageDataByID(e.Index);
			}
			else
			{
				this.FileNameList.Items.Clear();
				this.InitText();
			}
		}
		#region 以前的方法
		//查看数据
		private int ViewPackageDataByID(int ID)
		{
			string path="";
			System.Windows.Forms.ListViewItem o=new System.Windows.Forms.ListViewItem();
			try
			{
				o=ListPackage.Items[ID];
				this.PackageName.Text=o.Text;
				path=vPath+"\\"+o.Text.Trim()+"\\";
				//开始遍历文件路径
				System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(path);
				{
					//得到选中的目录中的所有文件文件夹
					{
						System.IO.FileInfo[] fileinfos=oDirInfo.GetFiles("*.*");
						foreach(System.IO.FileInfo f in fileinfos)
						{
							path=f.FullName;
							if(f.Extension==".Titans")
							{
								//开始解压
								UnZipFile(path,Application.StartupPath+"\\Document\\");
								System.IO.DirectoryInfo oDirInfo1=new System.IO.DirectoryInfo(Application.StartupPath+"\\Document\\"+o.Text.Trim());
								{
									System.IO.FileInfo[] fileinfos1=oDirInfo1.GetFiles("*.*");
									foreach(System.IO.FileInfo f1 in fileinfos1)
									{
										path=f1.FullName;
										
									}
									fileinfos1=null;
									oDirInfo1=null;
								}

							}
						}
						oDirInfo=null;
						fileinfos=null;
					}

					//开始分解数据包
					string oPackFile=Application.StartupPath+"\\TempFile\\";

					System.IO.DirectoryInfo oTempDirInfo=new System.IO.DirectoryInfo(oPackFile);
					System.IO.FileInfo[] fileinfo=oTempDirInfo.GetFiles("*.*");
					//删除临时文件夹中的文件，以防冲突
					try
					{
						foreach(System.IO.FileInfo f in fileinfo)
						{
							f.Delete();
						}
					}
					catch
					{
						try
						{
							oTempDirInfo.Delete();
							oTempDirInfo.Create();
						}
						catch{}
					}
				
					eFile.eFileClass vPackage=new eFile.eFileClass();
					try
					{
						if(vPackage.ReadFromXml(path,oPackFile))
						{

							//读取数据包的标识文件列表
							InitPackFile(oPackFile);
							this.FLH.Text=vPackage.FLH;
							this.QZH.Text=vPackage.QZH;
							this.ZRZ.Text=vPackage.WJZRZ;
							this.XCDW.Text=vPackage.WJXCDW;
							if(vPackage.WJXCSJ.ToShortDateString().Substring(0,4)!="0001")
								this.XCSJ.Value=vPackage.WJXCSJ;
							this.WJBT.Text=vPackage.WJBT;
							this.WJH.Text=vPackage.WJH;
							this.MJ.Text=vPackage.getMJ();
							this.BGQX.Text=vPackage.BGQX;
							this.ZT.Text=vPackage.getZT();
							this.ZTGG.Text=vPackage.ZTGG;
							this.SJLX.Text=vPackage.getSJLX();
							this.SJGS.Text=vPackage.SJGS;
							this.JMFS.Text=vPackage.JMFS;
							this.JSDW.Text=vPackage.JSDW;
							this.JSR.Text=vPackage.JSZ;
							if(vPackage.JSSJ.ToShortDateString().Substring(0,4)!="0001")
								this.JSSJ.Value=vPackage.JSSJ;
							this.Gl.Text=vPackage.GL;
							this.FGFW.Text=vPackage.FGFW;
							this.YZ.Text=vPackage.YZ;
							this.SYRZ.Text=vPackage.SYRZ;
							this.NRMX.Text=vPackage.NRMS;
							this.YHQX.Text=vPackage.YHQX;
							this.CZJG.Text=vPackage.CZSQJG;
							this.CZZRZ.Text=vPackage.CZZRZ;
							this.CZXW.Text=vPackage.CZXW;
							if(vPackage.CZSJ.ToShortDateString().Substring(0,4)!="0001")
								this.CZSJ.Value=vPackage.CZSJ;
							this.BCRZ.Text=vPackage.BCRZ;
							this.CCWZ.Text=vPackage.CCWZ;
							this.YYHJ.Text=vPackage.YYHJ;
						    this.ZTC.Text=vPackage.ZTC;

							vPackage=null;
						}
						else
						{
							MessageBox.Show("无法查看数据包！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							vPackage=null;
							return -1;
						}
					}
					catch(System.Exception ex)
					{
						MessageBox.Show(ex.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						return -1;
					}
				}
				
				
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.Message,"提示");
				return -1;
			}
			return 1;
		}
		#endregion

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Copies the selected file from listView1 into FileNameList, keeping its folder Tag and
		/// size. It assumes an item is selected. Duplicates are checked by file name only, so a
		/// same-named file from another folder is not added.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem oSel=this.listView1.SelectedItems[0];
			bool Flag=false;
			for(int i=0;i<this.FileNameList.Items.Count;i++)
			{
				if(oSel.Text==this.FileNameList.Items[i].Text)
				{
					Flag=true;
					break;
				}
			}
			if(!Flag)
			{
				System.Windows.Forms.ListViewItem oItem=new System.Windows.Forms.ListViewItem();
				oItem.Text=oSel.Text;
				oItem.Tag=oSel.Tag;
				oItem.ImageIndex=2;
				oItem.SubItems.Add(oSel.SubItems[1].Text);
				this.FileNameList.Items.Add(oItem);
			}
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Releases the viewer so it is not left behind when the form closes.
			if(this.vWord!=null)
			{
				this.vWord.Disponse();
				this.vWord=null;
			}
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
		/// <summary>
		/// Resets the form to its defaults. The fonds number, responsible party and forming unit
		/// come back from the key values. MainFilename and FileNameList are cleared. MainFileChange
		/// is left as it is.
		/// </summary>
		private void InitText()
		{
			this.PackageName.Text="";
			this.FLH.Text="";
			this.QZH.Text=QuanZongHao;
			this.ZRZ.Text=strZRZ;
			this.XCDW.Text=strZRZ;
			this.XCSJ.Value=System.DateTime.Now;
			this.WJBT.Text="";
			this.WJH.Text="";
			this.BGQX.Text="";
			this.JSDW.Text="档案局";
			this.JSR.Text="";
			this.JSSJ.Value=System.DateTime.Now;
			this.Gl.Text="";
			this.FGFW.Text="";
			this.YZ.Text="";
			this.SYRZ.Text="";
			this.NRMX.Text="";
			this.YHQX.Text="";
			this.CZJG.Text="";
			this.CZZRZ.Text="";
			this.CZXW.Text="";
			this.PackageName.Text="";
			this.CZSJ.Value=System.DateTime.Now;
			this.BCRZ.Text="";
			this.CCWZ.Text="";
			this.YYHJ.Text="";
			this.ZTC.Text="";
			this.MJ.Text="公开";
			this.BGQX.Text="长期";
			this.ZT.Text="硬磁盘";
			this.SJLX.Text="文本";
			this.JMFS.Text="无密";
			this.ZTGG.Text="其他";
			this.SJGS.Text="DOC";
			MainFilename="";
			this.FileNameList.Items.Clear();
		}

		/// <summary>
		/// Keeps the tab control and preview the size of panel1, with the preview 48 pixels
		/// shorter.
		/// </summary>
		private void panel1_Resize(object sender, System.EventArgs e)
		{
			this.tabControl2.Width=this.panel1.Width;
			this.PicRight.Width=this.panel1.Width;
			this.tabControl2.Height=this.panel1.Height;
			this.PicRight.Height=this.panel1.Height-48;
		}

		/// <summary>
		/// Converts a Chinese date to digits. Plain and formal numerals and "○", "O" and "零" map to
		/// digits; "年" and "月" become '-' and "日" is dropped. "十" gives its tens digit 1 right after
		/// "年" or "月", and its units digit 0 right before "月", "日" or the end. Any other character
		/// is kept as is. For example, "二○○五年十月二十日" becomes "2005-10-20".
		/// </summary>
		private string ChangeData(string OldDate)
		{
			//分割日期
            int i = 0;
            int j = OldDate.Length;
            string NewString = "";
			for(i=0;i<j;i++)
			{
				string vChar=OldDate.Substring(i,1);
				string t="";
                switch (vChar)
                {
                    case "一":
                        t = "1";
                        break;
                    case "壹":
                        t = "1";
                        break;
                    case "二":
                        t = "2";
                        break;
                    case "贰":
                        t = "2";
                        break;
                    case "三":
                        t = "3";
                        break;
                    case "叁":
                        t = "3";
                        break;
                    case "四":
                        t = "4";
                        break;
                    case "肆":
                        t = "4";
                        break;
                    case "五":
                        t = "5";
                        break;
                    case "伍":
                        t = "5";
                        break;
                    case "六":
                        t = "6";
                        break;
                    case "陆":
                        t = "6";
                        break;
                    case "七":
                        t = "7";
                        break;
                    case "柒":
                        t = "7";
                        break;
                    case "八":
                        t = "8";
                        break;
                    case "捌":
                        t = "8";
                        break;
                    case "九":
                        t = "9";
                        break;
                    case "玖":
                        t = "9";
                        break;
                    case "零":
                        t = "0";
                        break;
                    case "O":
                        t = "0";
                        break;
                    case "○":
                        t = "0";
                        break;
                    case "十":
                        // Traces: in "十月" after "年", t becomes "1" and then "10" because "月"
                        // follows. In "二十日", the character before is not 年 or 月, so t is "" and
                        // then "0", giving "20". In "十五日" after "月", t is "1", and "五" adds "5",
                        // giving "15". In "二十五", t stays "", giving "25".
                        if (i > 0)
                        {
                            string s = OldDate.Substring(i - 1, 1);
                            if (s == "年" || s == "月")
                            {
                                t = "1";
                            }
                        }
                        if (i + 1 == j || OldDate.Substring(i + 1, 1) == "月" || OldDate.Substring(i + 1, 1) == "日")
                        {
                            t = t + "0";
                        }
                        break;
                    case "年":
                        t = "-";
                        break;
                    case "月":
                        t = "-";
                        break;
                    case "日":
                        t = "";
                        break;
                    default:
                        t = vChar;
                        break;
                }
				
				// Built by concatenation, one piece per character. An empty input returns an empty
				// string.
				NewString =NewString + t;
			}
			return NewString;
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			//打开归档电子文件移交登记表
			this.Cursor=Cursors.WaitCursor;
			// Mode "0" needs no data set. Show does not block, so the cursor returns at once.
			frmReportview vfrm=new frmReportview();
			vfrm.vType="0";//"0"打开报表，"1"准备数据源
			vfrm.Show();
			this.Cursor=Cursors.Default;
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			//归档电子文件移交清册
			//显示报表
			ReportData();
		}
		/// <summary>
		/// For each checked package, unpacks and reads the record as ViewPackageData does, then
		/// adds a ten-column row. The report is shown without blocking. PackageName is left holding
		/// the last package's name. A package whose record fails to read adds no row.
		/// </summary>
		private void ReportData()
		{
			this.Cursor=Cursors.WaitCursor;
			SendRecord ds=new SendRecord();
			string[] vSplitString=null;


			//增加从数据包中读录入信息
			//开始生成报表

			object[] obj=new object[10];
			int nUp=ListPackage.CheckedItems.Count;
			System.Windows.Forms.ListViewItem o=new System.Windows.Forms.ListViewItem();
			for(int m=0;m<nUp;m++)
			{
				o=ListPackage.CheckedItems[m];
				PackageName.Text=o.Text;
				string path=vPath+"\\"+o.Text.Trim()+"\\";
				//开始遍历文件路径
				System.IO.DirectoryInfo oDirInfo=new System.IO.DirectoryInfo(path);
				{
					//得到选中的目录中的所有文件文件夹
					{
						System.IO.FileInfo[] fileinfos=oDirInfo.GetFiles("*.*");
						foreach(System.IO.FileInfo f in fileinfos)
						{
							path=f.FullName;
							if(f.Extension==".Titans")
							{
								//开始解压
								UnZipFile(path,Application.StartupPath+"\\Document\\");
								System.IO.DirectoryInfo oDirInfo1=new System.IO.DirectoryInfo(Application.StartupPath+"\\Document\\"+o.Text.Trim());
								{
									System.IO.FileInfo[] fileinfos1=oDirInfo1.GetFiles("*.*");
									foreach(System.IO.FileInfo f1 in fileinfos1)
									{
										path=f1.FullName;
										
									}
									fileinfos1=null;
									oDirInfo1=null;
								}

							}
						}
						oDirInfo=null;
						fileinfos=null;
					}

					//开始分解数据包
					string oPackFile=Application.StartupPath+"\\TempFile\\";

					System.IO.DirectoryInfo oTempDirInfo=new System.IO.DirectoryInfo(oPackFile);
					System.IO.FileInfo[] fileinfo=oTempDirInfo.GetFiles("*.*");
					//删除临时文件夹中的文件，以防冲突
					try
					{
						foreach(System.IO.FileInfo f in fileinfo)
						{
							f.Delete();
						}
					}
					catch
					{
						MessageBox.Show("清空文件夹出错！","提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					eFile.eFileClass vPackage=new eFile.eFileClass();

					if(vPackage.ReadFromXml(path,oPackFile))
					{
						obj[0]=vPackage.QZH;
						obj[1]=vPackage.WJH;
						obj[2]=vPackage.WJBT;
						obj[3]="";
						try
						{
							// Each linked entry is cut at its first dot and appended after two
							// spaces. "D:\\x\\a.doc;D:\\x\\b.xls" gives "  D:\\x\\a  D:\\x\\b". An
							// empty list gives one empty entry, so the cell is "  ".
							vSplitString=vPackage.getLinkWJM().Split(';');
							for(int r=0;r<vSplitString.GetUpperBound(0)+1;r++)
							{
								string[] nSplitString=null;
								nSplitString=vSplitString[r].Split('.');
								obj[3]=obj[3].ToString()+"  "+nSplitString[0];
							}
						}
						catch
						{
							obj[3]="";
						}
						obj[4]=vPackage.WJXCDW;
						// The receiving unit is the same fixed text that InitText puts in JSDW.
						// The handover time is the time the report is built.
						obj[5]="档案局";
						obj[6]=System.DateTime.Now.ToString();
						obj[7]=vPackage.getMJ();
						obj[8]=vPackage.getZT();
						obj[9]="";
						ds.Tables[0].Rows.Add(obj);
					}
				}
			}
			//显示报表
			this.Cursor=Cursors.WaitCursor;
			frmReportview vfrm=new frmReportview();
			vfrm.vDs=ds;
			vfrm.vType="1";
			vfrm.Show();
			this.Cursor=Cursors.Default;
			ds.Dispose();
		}
		private void panel1_MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Lays out the two panels from the form size, with the left panel fixed at 200 wide. For a
		/// tabControl1 700 high, each file list is 700/2 - 90 = 260 high. FileNameList then starts
		/// 20 below listView1, at 48 + 260 + 20 = 328 for the designer top of 48.
		/// </summary>
		private void frmMain_Resize(object sender, System.EventArgs e)
		{
			this.panel2.Height=this.Height;
			this.panel1.Height=this.Height;
			this.panel2.Width=200;
			this.panel1.Width=this.Width-this.panel2.Width;
			this.tabControl2.Height=this.panel1.Height;
			this.tabControl2.Width=this.panel1.Width;
			this.tabControl1.Width=this.panel2.Width;
			this.tabControl1.Height=this.panel2.Height;
			this.panel3.Width=this.panel1.Width-10;
			this.panel4.Width=this.panel1.Width-10;
			this.listView1.Height=this.tabControl1.Height/2-90;
			this.FileNameList.Height=this.tabControl1.Height/2-90;
			this.FileNameList.Top=this.listView1.Top+this.listView1.Height+20;
			this.panel5.Height=this.tabControl1.Height-110;
			this.ListPackage.Height=this.tabControl1.Height-130;
			this.label33.Top=this.listView1.Top+this.listView1.Height;
			this.button2.Top=this.label33.Top;
		}

		private void splitter2_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{

		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if(this.listView1.SelectedItems.Count>0)
			{
				// Reuses the double-click handler, so the button adds the selected file in the
				// same way.
				listView1_DoubleClick(sender,e);
			}
			else
			{
				MessageBox.Show("请选择文件","提示");
			}
		}

		/// <summary>
		/// Packs vFolder into vFolder\vFileName. It first clears TempFile and the folder's old
		/// archives, returning at once if any delete fails. It zips the folder to
		/// TempFile\vFileName, deletes the XML record and moves the archive in, so afterwards the
		/// folder holds the archive in place of the record.
		/// </summary>
		private void ZipFile(string vFileName,string vFolder)
		{
			//删除临时文件夹中的文件
			System.IO.DirectoryInfo oTempDir=new System.IO.DirectoryInfo(Application.StartupPath+"\\TempFile\\");
			{
				System.IO.FileInfo[] vRealFile=oTempDir.GetFiles("*.*");
				foreach (System.IO.FileInfo vf in vRealFile)
				{
					try
					{
						vf.Delete();
					}
					catch
					{
						return;
					}
				}
			}
			oTempDir=null;

			System.IO.DirectoryInfo vdir =new System.IO.DirectoryInfo(vFolder);
			System.IO.FileInfo[] vfileinfo=vdir.GetFiles("*.Titans");
			//删除数据包目录中的压缩文件

			foreach(System.IO.FileInfo f in vfileinfo)
			{
				try
				{
					f.Delete();
				}
				catch
				{
					return;
				}
			}
			vdir=null;
			vfileinfo=null;

			//开始压缩
			Compress.ZipClass vZipOperate=new Compress.ZipClass();
			// ZipFileMain takes the source folder first and the target archive path second.
			string[] sPath=new string[2];
			sPath[0]=vFolder;
			sPath[1]=Application.StartupPath+"\\TempFile\\"+vFileName;
			vZipOperate.ZipFileMain(sPath);//开始压缩
			vZipOperate=null;

			//获得压缩包，迁移位置
			System.IO.FileInfo oRealFile=new System.IO.FileInfo(sPath[1]);
			if(oRealFile.Exists)
			{
				// Removes "<name>.XML", the name capped at 45 characters as CreateDataPackage writes
				// it. Windows names are case-insensitive, so this matches the record file.
				string vXmlName=vFileName.Substring(0,vFileName.Length-".Titans".Length);
				if(vXmlName.Length>45)
					vXmlName=vXmlName.Substring(0,45);
				System.IO.FileInfo oXmlFile=new System.IO.FileInfo(vFolder+"\\"+vXmlName+".XML");
				if(oXmlFile.Exists)
				{
					oXmlFile.Delete();
				}
				try
				{
					// If the move fails, the user is asked whether to overwrite. On OK the
					// existing archive is deleted and the move is tried again. On Cancel the new
					// archive stays in TempFile.
					oRealFile.MoveTo(vFolder+"\\"+vFileName);
				}
				catch
				{
					if(MessageBox.Show("数据包已经存在，你要覆盖吗？","提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
					{
						
						System.IO.File.Delete(vFolder+"\\"+vFileName);
						oRealFile.MoveTo(vFolder+"\\"+vFileName);
					}
				}

			}
			oRealFile=null;

		}
		/// <summary>
		/// Empties vFolder of files and subfolders, then unzips vFileName into it. If any delete
		/// fails, it returns without unzipping, and callers go on with whatever the folder then
		/// holds.
		/// </summary>
		private void UnZipFile(string vFileName,string vFolder)
		{
			//获得文件列表
			System.IO.DirectoryInfo vdir1 =new System.IO.DirectoryInfo(vFolder);
			System.IO.FileInfo[] vfileinfo1=vdir1.GetFiles("*.*");
			//清空解压目录

			foreach(System.IO.FileInfo f in vfileinfo1)
			{
				try
				{
					f.Delete();
				}
				catch
				{
					return;
				}
			}
			System.IO.DirectoryInfo[] vdirinfos1=vdir1.GetDirectories();
			foreach (System.IO.DirectoryInfo d in vdirinfos1)
			{
				try
				{
					d.Delete(true);
				}
				catch
				{
					return;
				} 
			}
			vdirinfos1=null;
			vdir1=null;
			vfileinfo1=null;

			//开始解压
			Compress.UnZipClass vZipOperate=new Compress.UnZipClass();
			// UnZip takes the archive path first and the target folder second.
			string[] sPath=new string[2];
			sPath[0]=vFileName;
			sPath[1]=vFolder;
			vZipOperate.UnZip(sPath);//开始解压
			vZipOperate=null;

		}
		//读取文件、数据库
		private byte[] ReadFile(string filename)
		{
			if (System.IO.File.Exists(filename))
			{ 
				System.IO.Stream stream = System.IO.File.OpenRead(filename); 
				int ReadCount=1024;
				int nReadSize=0; 
				long TotalSize=0;
				int nSize=0;
				TotalSize=stream.Length; 

				//循环读取 
				byte[] btArray=new byte[ReadCount]; 
				byte[] btAll=new byte[TotalSize]; 
				long allArray=0; 
				do  
				{ 
					nReadSize=stream.Read(btArray,0,ReadCount); 
					if(nReadSize==ReadCount) 
					{ 
						btArray.CopyTo(btAll,allArray); 
					} 
					else 
					{ 
						//读取出来多余的判断 
						byte[] btFiveRead=new byte[nReadSize]; 
						for(nSize=0;nSize<nReadSize;nSize++) 
						{ 
							btFiveRead[nSize]=btArray[nSize]; 
						} 
						btFiveRead.CopyTo(btAll,allArray); 
					} 
					allArray=allArray+ReadCount;
				}while(ReadCount==nReadSize); 
				stream.Close(); 
				return btAll; 
			}
			else
			{
				return null;
			}
		}

		private void contextMenu3_Popup(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Setting Checked raises ItemCheck, so checking all loads each package into the form in
		/// turn and leaves the last one shown.
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.ListPackage.Items.Count;i++)
			{
				this.ListPackage.Items[i].Checked=true;
			}
		}

		/// <summary>
		/// Each uncheck raises ItemCheck, which clears FileNameList and the form.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<this.ListPackage.Items.Count;i++)
			{
				this.ListPackage.Items[i].Checked=false;
			}
		}
	}
}
