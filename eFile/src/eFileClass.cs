/*
 * Holds the descriptive metadata of one electronic archival record, together with paths to a main
 * file, a list of linked files and one representation file, and turns all of it into an XML
 * document. Callers fill the metadata through the properties and the setZT, setMJ and setSJLX
 * methods, and register files with SetWJName, SetLinkWJ and SetBiaoShiWJ. WriteToXml then writes
 * three metadata sections and the file sections, reading each file through ReadFile and embedding
 * it as Base64 when asked. Validate checks a written document against an XSD and also compares the
 * declared linked-file count with the number of LJWJ elements. Carrier, security level and data
 * type are kept as display text taken from parallel string arrays, not as enum values.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Windows.Forms;

namespace eFile
{
	public partial class eFileClass
	{
        /// <summary>
        /// WriteToXml emits each string field only when it differs from the empty string, and with
        /// the mandatory check on, several of these fields must be non-empty.
        /// </summary>
        private string mFLH;    // 分类号
		private string mQZH;	// 全宗号
		private string mWJH;	// 文件号
		private string mWJXCDW;	// 文件形成单位
		private string mWJZRZ;	// 文件责任者
		/// <summary>
		/// Date fields count as unset when their Date equals DateTime.MinValue; WriteToXml skips
		/// them then, and writes set ones as yyyy-MM-dd with a four-digit year and two-digit month
		/// and day.
		/// </summary>
		private DateTime mWJXCSJ;	// 文件形成时间
		private string mJSDW;		// 接收单位
		private string mJSZ;		// 接收者
		private DateTime mJSSJ;		// 接收时间
        private string mGL;		// 归类
		private string mFGFW;		// 份与张
		private string mYZ;			// 页数
		private string mSYRZ;		// 使用人
		private string mWJBT;		// 文件标题
		private string mZTC;		// 主题词
		private string mNRMS;		// 内容摘要
        /// <summary>
        /// Holds the text chosen by setMJ, not the MJType value; WriteToXml writes the MJ element
        /// even when this text is empty.
        /// </summary>
        private string mMJ;			// 密级
		private string mYHQX;		// 阅读范围
		private string mBGQX;		// 保管期限
		private string mCZSQJG;		// 处置授权机构
		private string mCZZRZ;		// 处置责任者
		private string mCZXW;		// 处置行为
		private DateTime mCZSJ;		// 处置时间
		private string mBCRZ;		// 备查主题词
        /// <summary>
        /// mZT and mSJLX, like mMJ, hold entries copied from strZTType and strSJLXType by their
        /// setters.
        /// </summary>
        private string mZT;			// 载体
		private string mZTGG;		// 载体规格
		private string mSJLX;		// 数据类型	
		private string mSJGS;		// 数据格式
		private string mCCWZ;		// 存储位置
		private string mYYHJ;		// 运用环境
		private string mJMFS;		// 软件或加密算法

		/// <summary>
		/// Entry i is the display text for ZTType value i, so the array and the enum must keep the
		/// same order and length (10 here, 7 for MJ, 8 for SJLX), or a setter stores the wrong text
		/// or throws IndexOutOfRangeException.
		/// </summary>
		private string[] strZTType = new string[10]{"只读光盘CD-ROM","一次性写光盘CD-R、DVD-R","可擦写光盘CD-RW、DVD-RW","磁带DAT","硬磁盘","软磁盘","缩微胶片","政务网络","邮件","其它"};
		/// <summary>
		/// Index 0 is the empty string, matching MJType.WM, so setMJ(MJType.WM) stores "" and the
		/// MJ element is written with no text.
		/// </summary>
		private string[] strMJType = new string[7]{"","公开","国内","内部","秘密","机密","绝密"};
		private string[] strSJLXType = new string[8]{"文本","图像、照片","音频（声音与音乐）","视频（电影与录像带）","数据库与光盘数据表","图形","网页","其它"};
		/// <summary>
		/// The setters cast members to int and use that as an array index, so members must keep
		/// default numbering from 0 in the same order as strZTType.
		/// </summary>
		public enum ZTType
		{
			CDROM,		// 只读光盘
			CDRDVDR,	// 一次性写光盘
			CDRWDVDRW,	// 可擦写光盘
			DAT,		// 磁带
			HDISK,		// 硬磁盘
			FLOOPY,		// 软磁盘
			MICROFILM,	// 缩微胶片
			GOVNET,		// 政务网络
			MAIL,		// 邮件
			ELSE		// 其它
		}
		/// <summary>
		/// Member order must match strMJType, with WM at 0 lining up with the empty first entry.
		/// </summary>
		public enum MJType
		{
			WM,	// 无
			GK,	// 公开
			GN,	// 国内
			NB,	// 内部
			MM,	// 秘密
			JM,	// 机密
			UM	// 绝密
		}
		/// <summary>
		/// Member order must match strSJLXType entry for entry.
		/// </summary>
		public enum SJLXType
		{
			TEXT,	// 文本
			PIC,	// 图像、照片
			AUDIO,	// 音频（声音与音乐）
			VIDEO,	// 视频（电影与录像带）
			TABLE,	// 数据库与光盘数据表
			SHAPE,	// 图形
			WEBPAGE,	// 网页
			ELSE	// 其它
		}
		/// <summary>
		/// mWJM and mWJLongName are set together by SetWJName; mWJM is compared with "" to decide
		/// whether the WJ section is written and whether getWJShu counts the main file.
		/// </summary>
		private string mWJM;		// 文件名
        private string mWJLongName; // 文件名包括路径
		/// <summary>
		/// After a successful SetLinkWJ, mLinkWJShu equals the length of mLinkWJ and
		/// mLinkWJLongName, and the two arrays are parallel: index i holds the bare name and the
		/// full path of the same file.
		/// </summary>
		private int mLinkWJShu;		// 链接文件数量
		private string [] mLinkWJ;	// 链接文件名
        private string[] mLinkWJLongName;   // 链接文件名包括路径
		/// <summary>
		/// mBSWJM and mBSWJLongName are set together by SetBiaoShiWJ; an empty mBSWJM stops
		/// WriteToXml from writing the BS section.
		/// </summary>
		private string mBSWJM;		// 表示文件名
		private string mBSWJLongName;	// 表示文件名包括路径
		public eFileClass()
		{
			init();
		}
		#region 属性
		/// <summary>
		/// 档号（分类号）
		/// </summary>
		public string FLH
		{
			set{mFLH=value;}
			get{return mFLH;}
		}
		/// <summary>
		/// 档号（全宗号）
		/// </summary>
		public string QZH
		{
			set{mQZH=value;}
			get{return mQZH;}
		}
		/// <summary>
		/// 档号（文件号）
		/// </summary>
		public string WJH
		{
			set{mWJH=value;}
			get{return mWJH;}
		}
        /// <summary>
        /// 文件形成时间
        /// </summary>
		public DateTime WJXCSJ
		{
			set{mWJXCSJ=value;}
			get{return mWJXCSJ;}
		}
		/// <summary>
		/// 文件形成单位
		/// </summary>
		public string WJXCDW
		{
			get{return mWJXCDW;}
			set{mWJXCDW=value;}
		}
		/// <summary>
		/// 文件责任者
		/// </summary>
		public string WJZRZ
		{
			set{mWJZRZ=value;}
			get{return mWJZRZ;}
		}
		
		/// <summary>
		/// 接收单位
		/// </summary>
		public string JSDW
		{
			set{mJSDW=value;}
			get{return mJSDW;}
		}
		/// <summary>
		/// 接收者
		/// </summary>
		public string JSZ
		{
			set{mJSZ=value;}
			get{return mJSZ;}
		}
		/// <summary>
		/// 接收时间
		/// </summary>
		public DateTime JSSJ
		{
			set{mJSSJ=value;}
			get{return mJSSJ;}
		}
        /// <summary>
        /// 归类
        /// </summary>
		public string GL
		{
			set{mGL=value;}
			get{return mGL;}
		}
		/// <summary>
		/// 份与张
		/// </summary>
		public string FGFW
		{
			set{mFGFW=value;}
			get{return mFGFW;}
		}
		/// <summary>
		/// 页张
		/// </summary>
		public string YZ
		{
			set{mYZ=value;}
			get{return mYZ;}
		}
		/// <summary>
		/// 使用人
		/// </summary>
		public string SYRZ
		{
			set{mSYRZ=value;}
			get{return mSYRZ;}
		}
		/// <summary>
		/// 文件标题
		/// </summary>
		public string WJBT
		{
			set{mWJBT=value;}
			get{return mWJBT;}
		}
		/// <summary>
		/// 主题词
		/// </summary>
		public string ZTC
		{
			set{mZTC=value;}
			get{return mZTC;}
		}
		/// <summary>
		/// 内容摘要
		/// </summary>
		public string NRMS
		{
			set{mNRMS=value;}
			get{return mNRMS;}
		}
		public void setMJ(MJType mj)
		{
			// Casts the enum to its ordinal and looks up the text, e.g. MJType.MM is 4, so
			// strMJType[4], "秘密", is stored.
			mMJ=strMJType[(int)mj];
		}
		public string getMJ()
		{
			return mMJ;
		}
		/// <summary>
		/// 阅读权限
		/// </summary>
		public string YHQX
		{
			set{mYHQX=value;}
			get{return mYHQX;}
		}
		/// <summary>
		/// 保管期限
		/// </summary>
        public string BGQX
		{
			set{mBGQX=value;}
			get{return mBGQX;}
		}
		/// <summary>
		/// 处置授权机构
		/// </summary>
		public string CZSQJG
		{
			set{mCZSQJG=value;}
			get{return mCZSQJG;}
		}
		/// <summary>
		/// 处置责任者
		/// </summary>
		public string CZZRZ
		{
			set{mCZZRZ=value;}
			get{return mCZZRZ;}
		}
		/// <summary>
		/// 处置行为
		/// </summary>
		public string CZXW
		{
			set{mCZXW=value;}
			get{return mCZXW;}
		}
		/// <summary>
		/// 处置时间
		/// </summary>
		public DateTime CZSJ
		{
			set{mCZSJ=value;}
			get{return mCZSJ;}
		}
		/// <summary>
		/// 备查主题词
		/// </summary>
		public string BCRZ
		{
			set{mBCRZ=value;}
			get{return mBCRZ;}
		}
        /// <summary>
        /// 载体
        /// </summary>
		public void setZT(ZTType zt)
		{
			// E.g. ZTType.HDISK is 4, so strZTType[4], "硬磁盘", is stored as the carrier text.
			mZT=strZTType[(int)zt];
		}
		public string getZT()
		{
			return mZT;
		}
		/// <summary>
		/// 载体规格
		/// </summary>
		public string ZTGG
		{
			set{mZTGG=value;}
			get{return mZTGG;}
		}
		public void setSJLX(SJLXType sjlx)
		{
			// E.g. SJLXType.AUDIO is 2, so the third entry of strSJLXType is stored.
			mSJLX=strSJLXType[(int)sjlx];
		}
		public string getSJLX()
		{
			return mSJLX;
		}
		/// <summary>
		/// 数据格式
		/// </summary>
		public string SJGS
		{
			set{mSJGS=value;}
			get{return mSJGS;}
		}
		/// <summary>
		/// 存储位置
		/// </summary>
		public string CCWZ
		{
			set{mCCWZ=value;}
			get{return mCCWZ;}
		}
		/// <summary>
		/// 运用环境
		/// </summary>
		public string YYHJ
		{
			set{mYYHJ=value;}
			get{return mYYHJ;}
		}
		/// <summary>
		/// 软件或加密算法
		/// </summary>
		public string JMFS
		{
			set{mJMFS=value;}
			get{return mJMFS;}
		}
		/// <summary>
		///  设置文件名
		/// </summary>
		/// <param name="filename">文件名包括路径</param>
		public bool SetWJName(string filename)
		{
			// filename must not be null, since Trim is called on it; the trimmed path is both
			// checked and stored, so spaces around a pasted path do not make File.Exists fail.
			filename=filename.Trim();
			// When the file does not exist, false is returned and the previously stored names stay
			// as they were.
			if(File.Exists(filename))
			{
				FileInfo wjinfo=new FileInfo(filename);
				mWJLongName=filename;
				// FileInfo.Name gives the last path segment, e.g. dir\report.pdf gives report.pdf.
				mWJM=wjinfo.Name;
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// 获得文件名
		/// </summary>
		/// <returns>不带路径的文件名</returns>
		public string getWJName()
		{
			return mWJM;
		}
		/// <summary>
		/// 获取文件数量：实际链接文件数量+1（如果存在实际文件）
		/// </summary>
		/// <returns></returns>
		public int getWJShu()
		{
			// The main file counts only when its name is non-empty, e.g. three linked files plus a
			// main file give 4, and three linked files with no main file give 3.
			if(mWJM=="")
				return mLinkWJShu;
			else
				return mLinkWJShu+1;
		}
		/// <summary>
		/// 设置表示文件名
		/// </summary>
		/// <param name="filename">带路径的表示文件名</param>
		/// <returns>是否成功</returns>
		public bool SetBiaoShiWJ(string filename)
		{
			filename=filename.Trim();
			if(File.Exists(filename))
			{
				// The name is taken after the last backslash, e.g. dir\cover.jpg gives cover.jpg;
				// a path using only forward slashes keeps the whole string as the name.
				string [] bs_file=filename.Split('\\');
				mBSWJM=bs_file[bs_file.Length-1];
				mBSWJLongName=filename;
				return true;
			}
			else
				return false;
		}
		/// <summary>
		/// 获得表示文件名
		/// </summary>
		/// <returns>不带路径的表示文件名</returns>
		public string getBiaoShiWJM()
		{
			return mBSWJM;
		}
		/// <summary>
		/// 设置链接文件名,以分号分割不同的文件
		/// </summary>
		/// <param name="filename">带路径的文件名列表</param>
		/// <returns>文件个数</returns>
		public int SetLinkWJ(string filename)
		{
			filename=filename.Trim();
			// Each semicolon-separated entry is trimmed and kept only if the file exists, packed
			// into validWJ in input order; e.g. "a.txt; gone.txt ;b.txt" with a and b present
			// gives validCount 2 and a return of 2.
			string [] wjlist=filename.Split(';');
			int i,validCount;
			validCount=0;
			string[] validWJ=new string[wjlist.Length];
			
			for(i=0;i<wjlist.Length;i++)
			{
				wjlist[i]=wjlist[i].Trim();
				if(File.Exists(wjlist[i]))
				{
					validWJ[validCount]=wjlist[i];
					validCount++;
				}
			}
			// When no entry exists the method returns 0 and keeps the previous link arrays and
			// count untouched.
			if(validCount>0)
			{
				mLinkWJShu=validCount;
				// A successful call replaces the earlier list instead of appending to it;
				// duplicate paths in the input stay as separate entries.
				mLinkWJ=new string[mLinkWJShu];
				mLinkWJLongName=new string[mLinkWJShu];
				for(i=0;i<mLinkWJShu;i++)
				{
					// As in SetBiaoShiWJ, the bare name is the part after the last backslash,
					// while the full path is kept in the parallel array for ReadFile.
					string [] wjnames=validWJ[i].Split('\\');
					mLinkWJ[i]=wjnames[wjnames.Length-1];
					mLinkWJLongName[i]=validWJ[i];
				}
				return mLinkWJShu;
			}
			return 0;
		}
		/// <summary>
		/// 获得文件名,用分号分割函数
		/// </summary>
		/// <returns> 链接文件名列表（不带路径）</returns>
		public string getLinkWJM()
		{
			int i=0;
			string retValue="";
			// Each trimmed name is followed by ";", e.g. {"a.txt","b.txt"} builds "a.txt;b.txt;".
			for(i=0;i<mLinkWJ.Length;i++)
				retValue+=mLinkWJ[i].Trim()+";";
			// The trailing separator is cut off, so the example gives "a.txt;b.txt"; a zero-length
			// array gives "".
			if(retValue!="")
				retValue=retValue.Substring(0,retValue.Length-1);
			return retValue;
		}
		/// <summary>
		/// 用二进制形式读出文件
		/// </summary>
		/// <param name="filename">需要读取的文件名，带路径</param>
		/// <returns>文件内容</returns>
		private byte[] ReadFile(string filename)
		{
			// Returns null when the file does not exist; callers in WriteToXml check File.Exists
			// first.
			if(File.Exists(filename))
			{
				Stream wj=File.OpenRead(filename);
				const int FileSize=1024;	 // 1024Bytes 块
				int ReadSize=0;
				long FileRemaining=0;
				int icount=0;
				FileRemaining=wj.Length;
				byte[] contents=new byte[FileSize];
				// The result is sized to the whole file, so the file is held in memory in full
				// before WriteToXml Base64-encodes it.
				byte[] retvalue=new byte[FileRemaining];
				long Position  =0;	
				for(; ;)
				{
					// A full 1024-byte read copies the whole buffer at Position; a short read
					// marks the end of the file.
					ReadSize=wj.Read(contents,0,FileSize);		// 每次读一块
					if(ReadSize==FileSize)
						contents.CopyTo(retvalue,Position);		// 读够了
					else
					{
						// On a short read only the ReadSize bytes actually read are copied, so
						// stale bytes from the previous block never reach the result.
						byte[] lastbyte=new byte[ReadSize];		
						for(icount=0;icount<ReadSize;icount++)
							lastbyte[icount]=contents[icount];
						lastbyte.CopyTo(retvalue,Position);
					}
					// Position moves one block per pass; e.g. a 2500-byte file is read as 1024,
					// 1024 and 452 bytes at positions 0, 1024 and 2048, and the loop stops after
					// the 452-byte read.
					Position+=FileSize;
					if(FileSize!=ReadSize)
						break;
				}
				wj.Close();
				return retvalue;
			}
			return null;
		}
		#endregion

		#region 有效性检验函数
        /// <summary>
        /// Shared between Validate and vCallback: Validate resets it to true, and the callback sets
        /// it to false on any schema warning or error.
        /// </summary>
        private bool bValidateResult = true;
        public bool Validate(string xmlFile, string xsdFile)
        {
            // Both paths must name existing files (checked after trimming), or false is returned
            // before any reader opens.
            if (!File.Exists(xmlFile.Trim()) || !File.Exists(xsdFile.Trim()))
                return false;
            bValidateResult = true;
            XmlTextReader xtr = null;
            XmlValidatingReader xvr = null;

            /* Get the XmlTextReader. */
            xtr = new XmlTextReader(xmlFile);
            if (xtr == null)
                return false;

            /* Get the XML Schema Collection. */
            XmlSchemaCollection xsc = new XmlSchemaCollection();
            if (xsc == null)
                return false;

            /* Get the XmlValidatingReader. */
            xvr = new XmlValidatingReader(xtr);
            if (xvr == null)
                return false;
            // 不解析外部实体
            xvr.XmlResolver = null;
            try
            {

                /* Add the schemas. */
                // Add the namespace and the schema
                xsc.Add("http://www.archive-schema.example/eFileSchema", xsdFile);
                xvr.Schemas.Add(xsc);
                // Set the validation type
                xvr.ValidationType = ValidationType.Schema;
                // Register the event handler
                xvr.ValidationEventHandler += new ValidationEventHandler(vCallback);
                //Read XML data
                int iLjShu = 0;
                int iRealShu = 0;
                // Schema checks happen as a side effect of reading, so the whole document must be
                // walked for the result to be complete.
                while (xvr.Read())
                {
                    if (xvr.NodeType == XmlNodeType.Element)
                    {
                        // The LJWJShu text is parsed as an int; non-numeric text throws, and the
                        // catch below turns that into false.
                        if (xvr.Name == "LJWJShu")
                        {
                            xvr.MoveToContent();
                            iLjShu = int.Parse(xvr.ReadString().Trim());
                            xvr.MoveToElement();
                        }
                        if (xvr.Name == "LJWJ")
                            iRealShu++;
                    }
                }
                // Beyond the schema, the declared count must match the number of LJWJ elements,
                // e.g. LJWJShu 3 with two LJWJ elements gives false; a document with neither has 0
                // and 0 and passes this check.
                if (iRealShu != iLjShu)
                    bValidateResult = false;
                xvr.Close();
                xtr.Close();
                return bValidateResult;
            }
            catch
            {
                if (xvr != null)
                    xvr.Close();
                if (xtr != null)
                    xtr.Close();
                return false;
            }
        }
        //Display any warnings or errors.
        private void vCallback(object sender, ValidationEventArgs args)
        {
            // Shows a modal message box for each problem, so validation blocks until the user
            // dismisses each one.
            MessageBox.Show(args.Message);
            bValidateResult = false;
        }
		#endregion

		#region 读写XML文件
        //把文件类对象写入xml文件
        //参数filename  - 带路径的文件名
        //参数WithEFile - 是否包含电子文件，false - 不存放含电子文件
        //返回值 ：成功返回true，失败返回false
        public bool WriteToXml(string filename, bool withEFile)
        {
            // The default overload enforces the mandatory fields.
            return WriteToXml(filename, withEFile, true);
        }
        public bool WriteToXml(string filename, bool withEFile,bool HasItemsMustInput)
        {
            if (HasItemsMustInput)
            {
                // With the check on, an empty required field or an unset WJXCSJ returns false
                // before any directory or file is touched; fields such as JSDW, GL or MJ are not
                // required.
                if (mFLH == "" || mQZH == "" ||
                 mWJH == "" || mWJXCDW == "" || mWJZRZ == "" || mWJXCSJ.Date == DateTime.MinValue ||
                 mWJBT == "" || mZTC == "" || mBGQX == "" || mZT == "" || mZTGG == "" ||
                 mSJLX == "" || mSJGS == "" || mJMFS == "")
                    return false;
            }
            filename = filename.Trim();

            if (filename != "")
            {
                // The directory is everything up to and including the last backslash, e.g.
                // out\rec.xml gives out\; a name with no backslash gives "" and nothing is
                // created.
                string dir = filename.Substring(0, filename.LastIndexOf('\\') + 1);
                // A directory that cannot be created makes the method return false without
                // writing.
                if (dir != "" && !Directory.Exists(dir))
                {
                    try
                    {
                        Directory.CreateDirectory(dir);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            else
                return false;
            // A null encoding makes XmlTextWriter write UTF-8; an existing file of that name is
            // overwritten.
            XmlTextWriter xtw = new XmlTextWriter(filename, null);	// 打开XML文件
            if (xtw == null)
                return false;
            try
            {
                // 设置XML的格式
                xtw.Formatting = Formatting.Indented;
                xtw.WriteStartDocument();
                xtw.WriteComment("电子文件");
                xtw.WriteStartElement("EFile");
                // Declares the default namespace that Validate registers the schema under.
                xtw.WriteAttributeString("xmlns", null, null, "http://www.archive-schema.example/eFileSchema");

                // Element order inside each section follows the order of these blocks, so moving a
                // block changes the document layout.
                xtw.WriteStartElement("BSF");			// 开始 第一段：标识符
                // 1. 分类号
                if (mFLH != "")
                {
                    xtw.WriteStartElement("FLH");
                    xtw.WriteString(mFLH);
                    xtw.WriteEndElement();
                }
                // 2. 全宗号
                if (mQZH != "")
                {
                    xtw.WriteStartElement("QZH"); 
                    xtw.WriteString(mQZH);
                    xtw.WriteEndElement();
                }
                // 3. 文件号
                if (mWJH != "")
                {
                    xtw.WriteStartElement("WJH");
                    xtw.WriteString(mWJH);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();					// 结束 第一段：标识符
                xtw.WriteStartElement("BJXX");			// 开始 第二段：背景信息

                // 4. 文件形成单位
                if (mWJXCDW != "")
                {
                    xtw.WriteStartElement("WJXCDW");
                    xtw.WriteString(mWJXCDW);
                    xtw.WriteEndElement();
                }
                // 5. 文件责任者
                if (mWJZRZ != "")
                {
                    xtw.WriteStartElement("WJZRZ");
                    xtw.WriteString(mWJZRZ);
                    xtw.WriteEndElement();
                }
                // 6. 文件形成时间
                if (mWJXCSJ.Date != DateTime.MinValue)
                {
                    xtw.WriteStartElement("WJXCSJ");
                    xtw.WriteString(mWJXCSJ.ToString("yyyy-MM-dd"));
                    xtw.WriteEndElement();
                }
                // 7. 接收单位
                if (mJSDW != "")
                {
                    xtw.WriteStartElement("JSDW");
                    xtw.WriteString(mJSDW);
                    xtw.WriteEndElement();
                }
                // 8. 接收者
                if (mJSZ != "")
                {
                    xtw.WriteStartElement("JSZ");
                    xtw.WriteString(mJSZ);
                    xtw.WriteEndElement();
                }
                // 9. 接收时间
                if (mJSSJ.Date != DateTime.MinValue)
                {
                    xtw.WriteStartElement("JSSJ");
                    xtw.WriteString(mJSSJ.ToString("yyyy-MM-dd"));
                    xtw.WriteEndElement();
                }
                // 10. 归类
                if (mGL != "")
                {
                    xtw.WriteStartElement("GL");
                    xtw.WriteString(mGL);
                    xtw.WriteEndElement();
                }
                // 11. 份与张
                if (mFGFW != "")
                {
                    xtw.WriteStartElement("FGFW");
                    xtw.WriteString(mFGFW);
                    xtw.WriteEndElement();
                }
                // 12. 页数
                if (mYZ != "")
                {
                    xtw.WriteStartElement("YZ");
                    xtw.WriteString(mYZ);
                    xtw.WriteEndElement();
                }
                // 13. 使用人
                if (mSYRZ != "")
                {
                    xtw.WriteStartElement("SYRZ");
                    xtw.WriteString(mSYRZ);
                    xtw.WriteEndElement();
                }
                // 14. 文件标题
                if (mWJBT != "")
                {
                    xtw.WriteStartElement("WJBT");
                    xtw.WriteString(mWJBT);
                    xtw.WriteEndElement();
                }
                // 15. 主题词
                if (mZTC != "")
                {
                    xtw.WriteStartElement("ZTC");
                    xtw.WriteString(mZTC);
                    xtw.WriteEndElement();
                }
                // 16. 内容摘要
                if (mNRMS != "")
                {
                    xtw.WriteStartElement("NRMS");
                    xtw.WriteString(mNRMS);
                    xtw.WriteEndElement();
                }
                // 17. 密级
                xtw.WriteStartElement("MJ");
                xtw.WriteString(mMJ);
                xtw.WriteEndElement();
                // 18. 阅读范围
                if (mYHQX != "")
                {
                    xtw.WriteStartElement("YHQX");
                    xtw.WriteString(mYHQX);
                    xtw.WriteEndElement();
                }
                // 19. 保管期限
                if (mBGQX != "")
                {
                    xtw.WriteStartElement("BGQX");
                    xtw.WriteString(mBGQX);
                    xtw.WriteEndElement();
                }
                // 20. 处置授权机构
                if (mCZSQJG != "")
                {
                    xtw.WriteStartElement("CZSQJG");
                    xtw.WriteString(mCZSQJG);
                    xtw.WriteEndElement();
                }
                // 21. 处置责任者
                if (mCZZRZ != "")
                {
                    xtw.WriteStartElement("CZZRZ");
                    xtw.WriteString(mCZZRZ);
                    xtw.WriteEndElement();
                }
                // 22. 处置行为
                if (mCZXW != "")
                {
                    xtw.WriteStartElement("CZXW");
                    xtw.WriteString(mCZXW);
                    xtw.WriteEndElement();
                }
                // 23. 处置时间
                if (mCZSJ.Date != DateTime.MinValue)
                {
                    xtw.WriteStartElement("CZSJ");
                    xtw.WriteString(mCZSJ.ToString("yyyy-MM-dd"));
                    xtw.WriteEndElement();
                }
                // 24. 备查主题词
                if (mBCRZ != "")
                {
                    xtw.WriteStartElement("BCRZ");
                    xtw.WriteString(mBCRZ);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();			// 结束 第二段：背景信息
                xtw.WriteStartElement("JGXX");	// 开始 第三段：结构信息
                // 25. 载体
                if (mZT != "")
                {
                    xtw.WriteStartElement("ZT");
                    xtw.WriteString(mZT);
                    xtw.WriteEndElement();
                }
                // 26. 载体规格
                if (mZTGG != "")
                {
                    xtw.WriteStartElement("ZTGG");
                    xtw.WriteString(mZTGG);
                    xtw.WriteEndElement();
                }
                // 27. 数据类型
                if (mSJLX != "")
                {
                    xtw.WriteStartElement("SJLX");
                    xtw.WriteString(mSJLX);
                    xtw.WriteEndElement();
                }
                // 28. 数据格式
                if (mSJGS != "")
                {
                    xtw.WriteStartElement("SJGS");
                    xtw.WriteString(mSJGS);
                    xtw.WriteEndElement();
                }
                // 29. 存储位置
                if (mCCWZ != "")
                {
                    xtw.WriteStartElement("CCWZ");
                    xtw.WriteString(mCCWZ);
                    xtw.WriteEndElement();
                }
                // 30. 运用环境
                if (mYYHJ != "")
                {
                    xtw.WriteStartElement("YYHJ");
                    xtw.WriteString(mYYHJ);
                    xtw.WriteEndElement();
                }
                // 31. 加密方式
                if (mJMFS != "")
                {
                    xtw.WriteStartElement("JMFS");
                    xtw.WriteString(mJMFS);
                    xtw.WriteEndElement();
                }
                xtw.WriteEndElement();	// 结束 第三段：结构信息
                byte[] wjnr;
                // The WJ section needs a main file name; its content is added only when withEFile
                // is true and the file still exists now, so a file deleted after SetWJName yields
                // WJM with no WJNR.
                if (mWJM != "")
                {
                    xtw.WriteStartElement("WJ");	// 开始 第四段：原文件
                    xtw.WriteStartElement("WJM");
                    xtw.WriteString(mWJM);		// 32. 文件名
                    xtw.WriteEndElement();
                    // 33. 文件内容
                    if (withEFile)
                    {
                        if (File.Exists(mWJLongName))
                        {
                            wjnr = ReadFile(mWJLongName);
                            xtw.WriteStartElement("WJNR");
                            // Base64 turns every 3 bytes into 4 characters, e.g. a 3000-byte file
                            // becomes 4000 characters of text.
                            xtw.WriteBase64(wjnr, 0, wjnr.Length);
                            xtw.WriteEndElement();
                            wjnr = null;
                        }
                    }
                    xtw.WriteEndElement();	// 结束 第四段：原文件
                }
                // The count written here is mLinkWJShu, the same value Validate later compares
                // with the number of LJWJ elements.
                if (mLinkWJShu > 0)
                {
                    xtw.WriteStartElement("LJWJBF");
                    xtw.WriteStartElement("LJWJShu");
                    xtw.WriteString(mLinkWJShu.ToString());
                    xtw.WriteEndElement();
                    int i = 0;
                    for (i = 0; i < mLinkWJShu; i++)
                    {
                        xtw.WriteStartElement("LJWJ");		// 开始 第五段：链接文件包
                        xtw.WriteStartElement("LJWJM");
                        xtw.WriteString(mLinkWJ[i]);		// 34. 链接文件名
                        xtw.WriteEndElement();
                        // 35. 链接文件内容
                        if (withEFile)
                        {
                            // Each linked file is read from its full path at the same index as its
                            // bare name; a file missing at write time leaves its LJWJ without
                            // LJWJNR.
                            if (File.Exists(mLinkWJLongName[i]))
                            {
                                wjnr = ReadFile(mLinkWJLongName[i]);
                                xtw.WriteStartElement("LJWJNR");
                                xtw.WriteBase64(wjnr, 0, wjnr.Length);
                                xtw.WriteEndElement();
                                wjnr = null;
                            }
                        }
                        xtw.WriteEndElement();	// 结束 第五段：链接文件包
                    }
                    xtw.WriteEndElement();
                }
                // The representation file section follows the same rule as WJ: name always,
                // content only with withEFile and an existing file.
                if (mBSWJM != "")
                {
                    xtw.WriteStartElement("BS");	// 开始 第六段：表示文件包
                    xtw.WriteStartElement("BSWJM");
                    xtw.WriteString(mBSWJM);	// 36. 表示文件名
                    xtw.WriteEndElement();
                    // 37. 表示文件内容
                    if (withEFile)
                    {
                        if (File.Exists(mBSWJLongName))
                        {
                            wjnr = ReadFile(mBSWJLongName);
                            xtw.WriteStartElement("BSWJNR");
                            xtw.WriteBase64(wjnr, 0, wjnr.Length);
                            xtw.WriteEndElement();
                            wjnr = null;
                        }
                    }
                    xtw.WriteEndElement();	// 结束 第六段：表示文件
                }
                // WriteEndDocument closes any elements still open, and Close flushes the output to
                // disk.
                xtw.WriteEndDocument();
                xtw.Close();
                return true;
            }
            catch
            {
                if (xtw != null)
                    xtw.Close();
                return false;
            }
        }
		// 把XML的文件信息存放到本类的对象中
        //参数xmlfile  - 待读取的XML文件名，是一个带路径的文件名
        //参数xsdfile  - 验证XML有效性的XSD文件名，是一个带路径的文件名
        //参数wjToPath - 原文件和依附文件解码后存放的路径
        public bool ReadFromXml(string xmlfile, string xsdfile, string wjToPath)
        {
            // Passes the schema path on with true as the fourth argument.
            return ReadFromXml(xmlfile, xsdfile, wjToPath, true);
        }
        public bool ReadFromXml(string xmlfile,  string wjToPath)
        {
            // Passes an empty schema path and false as the fourth argument.
            return ReadFromXml(xmlfile, "", wjToPath, false);
        }
		#endregion
	}
}
