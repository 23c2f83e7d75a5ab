using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;

namespace eFile
{
	public partial class eFileClass
	{
		/// <summary>
		/// Clears every field so a read starts from an empty record. Dates go back to
		/// DateTime.MinValue, which WriteToXml treats as unset.
		/// </summary>
		private void init()
		{
			mFLH="";mQZH="";mWJH="";mWJXCDW="";mWJZRZ="";
			mJSDW="";mJSZ="";mGL="";mFGFW="";mYZ="";mSYRZ="";
			mWJBT="";mZTC="";mNRMS="";mMJ="";mYHQX="";mBGQX="";
			mCZSQJG="";mCZZRZ="";mCZXW="";mBCRZ="";mZT="";mZTGG="";
			mSJLX="";mSJGS="";mCCWZ="";mYYHJ="";mJMFS="";
			mWJXCSJ=DateTime.MinValue;
			mJSSJ=DateTime.MinValue;
			mCZSJ=DateTime.MinValue;
			mWJM="";mWJLongName="";
			mBSWJM="";mBSWJLongName="";
			mLinkWJShu=0;
			mLinkWJ=new string[0];
			mLinkWJLongName=new string[0];
		}
		//参数bValidate - 是否先用XSD文件检验XML文件
		//返回值 ：成功返回true，失败返回false
		public bool ReadFromXml(string xmlfile, string xsdfile, string wjToPath, bool bValidate)
		{
			if(bValidate && !Validate(xmlfile, xsdfile))
				return false;
			try
			{
				XmlDocument doc=new XmlDocument();
				doc.Load(xmlfile.Trim());
				// Fields are cleared only after the file has loaded, so a load failure keeps the
				// previous record. A failure inside the loop leaves it partly filled.
				init();
				ArrayList links=new ArrayList();
				// Elements are matched by local name at any depth, so namespace and section
				// nesting are ignored. If a name repeats, the last one wins.
				foreach(XmlElement e in doc.GetElementsByTagName("*"))
				{
					string v=e.InnerText;
					switch(e.LocalName)
					{
						case "FLH": mFLH=v; break;
						case "QZH": mQZH=v; break;
						case "WJH": mWJH=v; break;
						case "WJXCDW": mWJXCDW=v; break;
						case "WJZRZ": mWJZRZ=v; break;
						case "WJXCSJ": mWJXCSJ=ReadDate(v); break;
						case "JSDW": mJSDW=v; break;
						case "JSZ": mJSZ=v; break;
						case "JSSJ": mJSSJ=ReadDate(v); break;
						case "GL": mGL=v; break;
						case "FGFW": mFGFW=v; break;
						case "YZ": mYZ=v; break;
						case "SYRZ": mSYRZ=v; break;
						case "WJBT": mWJBT=v; break;
						case "ZTC": mZTC=v; break;
						case "NRMS": mNRMS=v; break;
						case "MJ": mMJ=v; break;
						case "YHQX": mYHQX=v; break;
						case "BGQX": mBGQX=v; break;
						case "CZSQJG": mCZSQJG=v; break;
						case "CZZRZ": mCZZRZ=v; break;
						case "CZXW": mCZXW=v; break;
						case "CZSJ": mCZSJ=ReadDate(v); break;
						case "BCRZ": mBCRZ=v; break;
						case "ZT": mZT=v; break;
						case "ZTGG": mZTGG=v; break;
						case "SJLX": mSJLX=v; break;
						case "SJGS": mSJGS=v; break;
						case "CCWZ": mCCWZ=v; break;
						case "YYHJ": mYYHJ=v; break;
						case "JMFS": mJMFS=v; break;
						case "WJM":
							mWJM=v;
							// wjToPath is joined by plain concatenation, so it must end with a
							// separator.
							mWJLongName=wjToPath+v;
							break;
						// WJNR must follow WJM in document order, since the content goes to the
						// path WJM set.
						case "WJNR": WriteFile(mWJLongName,v); break;
						case "LJWJM": links.Add(v); break;
						// Each LJWJNR is written to the latest LJWJM. One that comes before any
						// LJWJM throws, and the read returns false.
						case "LJWJNR": WriteFile(wjToPath+links[links.Count-1],v); break;
						case "BSWJM":
							mBSWJM=v;
							mBSWJLongName=wjToPath+v;
							break;
						case "BSWJNR": WriteFile(mBSWJLongName,v); break;
					}
				}
				mLinkWJShu=links.Count;
				mLinkWJ=(string[])links.ToArray(typeof(string));
				mLinkWJLongName=new string[mLinkWJShu];
				for(int i=0;i<mLinkWJShu;i++)
					mLinkWJLongName[i]=wjToPath+mLinkWJ[i];
				return true;
			}
			catch
			{
				return false;
			}
		}
		private static DateTime ReadDate(string v)
		{
			// Only yyyy-MM-dd is accepted, the same form WriteToXml writes. Anything else throws
			// and fails the read.
			return DateTime.ParseExact(v.Trim(),"yyyy-MM-dd",CultureInfo.InvariantCulture);
		}
		//把Base64编码的文件内容解码后写入文件
		private static void WriteFile(string filename, string base64)
		{
			byte[] wjnr=Convert.FromBase64String(base64);
			File.WriteAllBytes(filename,wjnr);
		}
	}
}
