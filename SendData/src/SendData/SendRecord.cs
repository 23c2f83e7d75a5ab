using System;
using System.Data;

namespace SendData
{
	/// <summary>
	/// 归档电子文件移交清册的数据集
	/// </summary>
	public class SendRecord : DataSet
	{
		public SendRecord()
		{
			DataTable table=Tables.Add("SendRecord");
			// The column order must match the ten-element rows ReportData adds.
			foreach(string name in new string[]{"全宗号","文件号","文件标题","链接文件","形成单位","接收单位","移交时间","密级","载体","备注"})
				table.Columns.Add(name);
		}
	}
}
