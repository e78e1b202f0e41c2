/*
 * Wraps one SqlConnection supplied by the caller: set InsertCommandSql, then ExecuteCommand runs
 * it as a non-query, opening the connection if closed and closing it afterwards even when it was
 * open beforehand.
 */
using System.Data;
using System.Data.SqlClient;

namespace DataBase
{
	/// <summary>
	/// 在给定的连接上执行一条插入语句。
	/// </summary>
	public class DB
	{
		SqlConnection con;
		string insertCommandSql;

		public DB(SqlConnection conn)
		{
			con=conn;
		}

		/// <summary>
		/// 要执行的插入语句
		/// </summary>
		public string InsertCommandSql
		{
			get{return insertCommandSql;}
			set{insertCommandSql=value;}
		}

		/// <summary>
		/// 执行插入语句，返回影响的行数。
		/// </summary>
		public int ExecuteCommand()
		{
			SqlCommand com=new SqlCommand(insertCommandSql,con);
			try
			{
				if(con.State==ConnectionState.Closed)con.Open();
				return com.ExecuteNonQuery();
			}
			finally
			{
				con.Close();
			}
		}
	}
}
