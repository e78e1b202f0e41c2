/*
 * Writes an error text as one row into SysLogs, stamped with the current local time and the
 * machine name; a failure of the insert itself is swallowed.
 */
using System;
using System.Data.SqlClient;

namespace DataBase
{
	public class ErrorMessage
	{
		/// <summary>
		/// This field is static and shared by all instances, so it must be set before
		/// InsertErrorMessage runs.
		/// </summary>
		public static string connString;

		public ErrorMessage()
		{
		}

		/// <summary>
		/// 将错误信息写到数据库中。
		/// 数据写入到表 SysLogs 中
		/// </summary>
		/// <param name="msg">写入的错误信息</param>
		public void InsertErrorMessage(string msg)
		{
			SqlConnection conn=new SqlConnection(connString); 
			DB db=new DB(conn);
			// Null becomes an empty string, and each ' is doubled so the text stays inside its
			// quoted SQL literal; for example, it's becomes it''s.
			string safeMsg = (msg == null) ? "" : msg.Replace("'", "''");
			string sql="INSERT INTO SysLogs(LogDate, LogContents, ComputerName, Remark) Values ('" + 
						System.DateTime.Now.ToString() + "','内部错误信息" + safeMsg + "','" + 
						System.Environment.MachineName + "','')";
			db.InsertCommandSql=sql;
			try
			{
				db.ExecuteCommand();
			}
			catch
			{
			}
		}
	}
}
