/*
 * Holds one row of the SysLogs table for Grove.ORM, with an int LogId as the key field and the
 * date, text, computer name and remark as mapped columns.
 */
using System;
using Grove.ORM;

namespace DataBase.Common
{
	[DataTable("SysLogs")]
	public class SysLogs
	{
		private int _LogId;
		private DateTime _LogDate;
		private string _LogContents;
		private string _ComputerName;
		private string _Remark;

		/// <summary>
		/// Unlike the code tables, this key carries no KeyType setting.
		/// </summary>
		[KeyField("LogId")]
		public int LogId
		{
			get{ return _LogId; }
			set{ _LogId = value; }
		}

		[DataField("LogDate")]
		public DateTime LogDate
		{
			get{ return _LogDate; }
			set{ _LogDate = value; }
		}

		[DataField("LogContents")]
		public string LogContents
		{
			get{ return _LogContents; }
			set{ _LogContents = value; }
		}

		
		[DataField("ComputerName")]
		public string ComputerName
		{
			get{ return _ComputerName; }
			set{ _ComputerName = value; }
		}

		[DataField("Remark")]
		public string Remark
		{
			get{ return _Remark; }
			set{ _Remark = value; }
		}
	}
}
