/*
 * Wraps one SQL Server connection, built from the "SQLHW" app setting, behind three operations:
 * find a user's id by name and password, update a user's IP and port, and log one hardware use.
 * Each method builds a command on the shared connection, opens it only if closed, runs the
 * command, and closes the connection afterwards. A failure at any stage is replaced by a plain
 * Exception whose message names that stage, and the original exception is dropped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
namespace DataBase
{
	public class DataBase
	{
		/// <summary>
		/// Shared by all three methods, each of which opens it on demand and closes it before
		/// returning.
		/// </summary>
		SqlConnection con;
		/// <summary>
		/// Overwritten by each SelectID call, so it only holds the last query built.
		/// </summary>
		SqlCommand com;
		/// <summary>
		/// Replaced by a new adapter on every update or insert call.
		/// </summary>
		SqlDataAdapter adapter;
		public DataBase()
		{
			//初始化
            con =new SqlConnection(ConfigurationSettings.AppSettings["SQLHW"]); 

		}
		/// <summary>
		/// 查询用户是否存在，如果存在，那么返回相应的ID号码。
		/// </summary>
		/// <param name="name">用户名</param>
		/// <param name="password">密码</param>
		public int SelectID(string name,string password)
		{
			#region	获取存储过程
			try
			{
				// Name and password go in as parameters rather than being pasted into the SQL
				// text.
				string spName= "select id from AllNote where name=@name and password=@password";
				com= new SqlCommand(spName,con);
				com.Parameters.Add("@name",name);
				com.Parameters.Add("@password",password);
			}
			catch
			{
				throw new Exception("存储过程执行失败");
			}
			#endregion
			
			#region 连接数据库
			SqlDataReader dataReader;
			try
			{
				// Opening an already open SqlConnection throws, so it is opened only from the
				// Closed state.
				if(con.State==ConnectionState.Closed)con.Open();
			}
			catch
			{
				throw new Exception("数据库连接失败");
			}
			#endregion
			#region 
			try
			{
				dataReader=com.ExecuteReader();
				// Only the first matching row is read, and 0 is returned when no row matches.
				if(dataReader.Read())
				{
					int id= Convert.ToInt32(dataReader["id"]);
					dataReader.Close();
					con.Close();
					return id;
				}
				dataReader.Close();
				con.Close();
				return 0;
			}
			catch
			{
				// Closing before rethrowing leaves the connection closed for the next call.
				con.Close();
				throw new Exception("数据执行失败");
			}
			#endregion
		}
		/// <summary>
		/// 修改硬件信息
		/// </summary>
		/// <param name="id">用户ID</param>
		/// <param name="ip">IP</param>
		/// <param name="port">端口</param>
		public void UpdateUserHardware(int id,string ip,int port)
		{
			
			#region	获取存储过程
			try
			{
				adapter=new SqlDataAdapter();
				// Only UpdateCommand is set, and it runs directly through ExecuteNonQuery rather
				// than adapter.Update.
				adapter.UpdateCommand=new SqlCommand("sp_UpdateAllTable_IP_Port",con);
				adapter.UpdateCommand.CommandType=CommandType.StoredProcedure;
				adapter.UpdateCommand.Parameters.Add("@id",id);
				adapter.UpdateCommand.Parameters.Add("@ip",ip);
				adapter.UpdateCommand.Parameters.Add("@port",port);
			}
			catch
			{
				throw new Exception("存储过程执行失败");
			}
			#endregion
			
			#region 连接数据库
			try
			{
				// This Connection is the same shared connection field.
				if(adapter.UpdateCommand.Connection.State==ConnectionState.Closed)adapter.UpdateCommand.Connection.Open();
			}
			catch
			{
				throw new Exception("数据库连接失败");
			}
			#endregion

			#region 
			try
			{
				adapter.UpdateCommand.ExecuteNonQuery();
			}

			catch
			{
				// The connection is closed before rethrowing, just as on the success path below.
				adapter.UpdateCommand.Connection.Close();
				throw new Exception("数据执行失败");
			}
			#endregion
			
			#region 关闭数据库连接
			adapter.UpdateCommand.Connection.Close();
			#endregion
		}
		/// <summary>
		/// 添加一次记录
		/// </summary>
		/// <param name="id">用户ID</param>
		/// <param name="ip">IP</param>
		/// <param name="port">端口</param>
		/// <param name="time">时间</param>
		public void InsertHardwareUseMessage(int id,string ip,int port,string time)
		{
			#region	获取存储过程
			try
			{
				adapter=new SqlDataAdapter();
				adapter.InsertCommand=new SqlCommand("sp_InsertHardwareLog",con);
				adapter.InsertCommand.CommandType=CommandType.StoredProcedure;
				adapter.InsertCommand.Parameters.Add("@id",id);
				adapter.InsertCommand.Parameters.Add("@hardwareIP",ip);
				adapter.InsertCommand.Parameters.Add("@hardwarePort",port);
				// The time is sent as a string, so its format is whatever the caller supplies.
				adapter.InsertCommand.Parameters.Add("@hardwareTime",time);
			}
			catch
			{
				throw new Exception("存储过程执行失败");
			}
			#endregion
			
			#region 连接数据库
			try
			{
				if(adapter.InsertCommand.Connection.State==ConnectionState.Closed)adapter.InsertCommand.Connection.Open();
			}
			catch
			{
				throw new Exception("数据库连接失败");
			}
			#endregion

			#region 
			try
			{
				adapter.InsertCommand.ExecuteNonQuery();
			}

			catch
			{
				adapter.InsertCommand.Connection.Close();
				throw new Exception("数据执行失败");
			}
			#endregion
			
			#region 关闭数据库连接
			// Closed only after a successful insert, because the failure path has already closed
			// it and rethrown.
			adapter.InsertCommand.Connection.Close();
			#endregion
			
		}
    }
}
