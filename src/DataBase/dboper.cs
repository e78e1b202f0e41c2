/*
 * Runs SQL against two SQL Server databases, chosen by a flag of 0 or 1, and supplies login,
 * logout and lookup helpers built on top of it. The connection strings come from the xxpt_con and
 * web_con properties when both are set, or else from the newsid= and hyid= lines of config.txt.
 * dboper makes a new SqlConnection on every call through getconn and runs ad hoc SQL, adapter
 * fills and stored procedures. An instance keeps state between calls: the table-named
 * SelectDataBase stores its query and a shared DataSet, which the DataSet form of UpdateDataBase
 * then reuses. The function class builds quoted SQL strings over dboper, GetSysContent reads four
 * output values from a stored procedure, and open_process starts desktop programs with a chosen
 * window style.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web.Security;
using System.IO;
using System.Text;
using System.Net;

namespace database
{
	/// <summary>
	/// dboper 的摘要说明。
	/// </summary>
	public class dboper
	{
        /// <summary>
        /// 信息平台连接库字符串
        /// </summary>
        private string connectionString = "";

        /// <summary>
        /// 信息平台连接库字符串
        /// </summary>
        public string xxpt_con
        {
            // con_init uses this value only when web_con is also non-empty; if only one of the two
            // is set, both strings are read from config.txt instead.
            get { return _xxpt_con; }
            set { _xxpt_con = value; }
        }

        /// <summary>
        /// web连接库字符串
        /// </summary>
        private string connectionString_web = "";

        /// <summary>
        /// web连接库字符串
        /// </summary>
        public string web_con
        {
            get { return _web_con; }
            set { _web_con = value; }
        }

		/// <summary>
		/// Holds the query from the last table-named SelectDataBase call, because the DataSet
		/// overload of UpdateDataBase builds its adapter from it.
		/// </summary>
		string      strSQL;

		/// <summary>
		/// Shared by every table-named SelectDataBase call on this instance, which returns this
		/// same object each time, so tables filled under different names live side by side.
		/// </summary>
		private DataSet ds=new DataSet();
		/// <summary>
		/// Replaced by getconn at the start of every operation; the command methods open and close
		/// it themselves, while the adapter-only paths leave opening and closing to Fill and
		/// Update.
		/// </summary>
		SqlConnection myConnection;
		SqlCommandBuilder sqlCmdBld;
		SqlDataAdapter da;

        // 用于配置连接字符串
        private string _xxpt_con = "";
        private string _web_con = "";
        public dboper()
		{
		}
        /// <summary>
        /// 初始化数据库连接
        /// </summary>
        public void con_init()
        {
            // Both properties must be non-empty to take effect; otherwise config.txt is read,
            // which happens again on every operation because getconn calls this each time.
            if ((xxpt_con != "") && (web_con != ""))
            {
                connectionString = xxpt_con.ToString();
                connectionString_web = web_con.ToString();
            }
            else
                getconstr();
        }
        //获取连接字符串
        public void getconstr()
        {
            // The relative path resolves against the process working directory, so the file must
            // sit wherever the host process is started.
            String filePath = "config.txt";
            StreamReader sr = null;
            String poststr = "\r\n";
            String newsidbegin = "newsid=";
            String hyidbegin = "hyid=";
            String conttxt = "";
            // Any failure, including a missing file, is swallowed and the strings keep their
            // previous values (empty on a fresh instance), so the problem shows only when a
            // connection is later opened.
            try
            {
                sr = new StreamReader(filePath, System.Text.Encoding.Default);
                conttxt = sr.ReadToEnd();
                // Splitting on the '\r' and '\n' characters separately leaves an empty piece
                // between the two halves of each CRLF, and the check below skips those pieces.
                String[] getcont = conttxt.Split(poststr.ToCharArray());
                foreach (String d in getcont)
                {
                    if (d != "")
                    {
                        if (d.IndexOf(newsidbegin) >= 0)
                        {
                            // Takes everything after the marker, removes all double and single
                            // quotes and trims, so the line newsid="Server=s;Database=d" gives
                            // Server=s;Database=d; a later matching line overwrites an earlier
                            // one.
                            connectionString = d.Substring(d.IndexOf(newsidbegin) + newsidbegin.Length, d.Length - d.IndexOf(newsidbegin) - newsidbegin.Length).Replace("\"", "").Replace("'", "").TrimEnd().TrimStart();
                        }
                        if (d.IndexOf(hyidbegin) >= 0)
                        {
                            connectionString_web = d.Substring(d.IndexOf(hyidbegin) + hyidbegin.Length, d.Length - d.IndexOf(hyidbegin) - hyidbegin.Length).Replace("\"", "").Replace("'", "").TrimEnd().TrimStart();
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

		public void  getconn(int flag)
		{
            function MyFun = new function();
            try
            {
                // Connection strings are resolved again on each call, so changes to the properties
                // or to config.txt apply to the next operation.
                con_init();
                // Flag 0 selects the newsid= connection and flag 1 the hyid= one; any other value
                // leaves myConnection as it was, which is null on a fresh instance.
                if (flag==0)
				{
                    myConnection = new SqlConnection(connectionString);
				}
				else if (flag == 1)
				{
					myConnection = new SqlConnection(connectionString_web);
                }
			}
			catch (Exception ex)
			{
                // The message goes to log.txt, and the bare throw rethrows the original exception
                // with its stack intact.
                MyFun.WriteLog(ex.Message);
				throw;
			}
		}

		///
		public DataSet SelectDataBase(string tempStrSQL,string tempTableName,int flag)
		{
			//调用连接函数
			strSQL = tempStrSQL;
            // The query is kept in strSQL before connecting, so a later UpdateDataBase(DataSet,
            // ...) on this instance regenerates its commands from the same SELECT.
            getconn(flag);

                // Clearing an existing table first makes Fill replace its rows rather than append
                // to the earlier result.
                if (ds.Tables.Contains(tempTableName))
                    ds.Tables[tempTableName].Clear();
                da = new SqlDataAdapter(strSQL,myConnection);
                // Fill opens the closed connection itself and closes it again afterwards.
                da.Fill(ds,tempTableName);
            return(ds);
 
		}		

		//数据库修改
		public DataSet UpdateDataBase(DataSet changedDataSet,string tableName,int flag)
		{
			// Precondition: SelectDataBase(sql, tableName, flag) must have run first on this same
			// instance, since strSQL is the only source of the SELECT used here.
			getconn(flag);
			da=new SqlDataAdapter(strSQL,myConnection);
			// The builder derives INSERT, UPDATE and DELETE commands from the stored SELECT, which
			// therefore has to read a single table that has a key.
			sqlCmdBld=new SqlCommandBuilder(da);
			// Only rows whose RowState is Added, Modified or Deleted are written, and they are
			// accepted afterwards.
			da.Update(changedDataSet,tableName);
			return(changedDataSet);
		}

		public DataTable SelectDataBase(string tempStrSQL,int flag)
		{
			//调用连接函数
			getconn(flag);
			// A local DataSet shadows the shared field, so this overload neither touches nor
			// returns the instance's stored results.
			DataSet ds = new DataSet();
			da = new SqlDataAdapter(tempStrSQL,myConnection);
            da.Fill(ds);
			// Only the first result set is returned; a statement that yields no result set leaves
			// no table and this index throws.
			return(ds.Tables[0]);
 	
		}

		//数据库修改
        public int UpdateDataBase(String tempStrSQL, int flag)
		{
			getconn(flag);
			// This and the other command methods open the connection explicitly because
			// SqlCommand, unlike an adapter, does not open it.
			myConnection.Open();
			try
			{
				SqlCommand simpleCommand= new SqlCommand(tempStrSQL, myConnection);
				// Returns the number of rows affected, or -1 for statements such as DDL that
				// report no row count.
				return(simpleCommand.ExecuteNonQuery());
			}
			finally
			{
				myConnection.Close();
			}

		}

		/// <summary>
		/// 执行存储器
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="collection"></param>
		public void ExecutePorcedure(String procName, SqlParameter[] collection,int flag)
		{
			getconn(flag);
            SqlCommand cmd = new SqlCommand(procName, myConnection);
            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                myConnection.Open();

				
				// The caller's SqlParameter objects are attached directly, so output values
				// written by the procedure can be read back from the same array after the call.
				for (int i = 0; i < collection.Length; i++)
                    cmd.Parameters.Add(collection[i]);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                // Any failure is rethrown as a plain Exception that keeps only the message, so
                // callers cannot catch SqlException here.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Detaching the parameters lets the same SqlParameter objects be added to another
                // command later; a parameter already in one collection cannot join another.
                cmd.Parameters.Clear();
                myConnection.Close();
            }

		}

		/// <summary>
		/// 预执行存储器
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="spp"></param>
		public void PreExecutePorcedure(String procName, SP_Parameter[] spp,int flag)
		{
			// Converts the lightweight descriptors into input SqlParameters one for one, so an
			// empty array calls the procedure with no arguments.
			SqlParameter[] sp = new SqlParameter[spp.Length];
			for (int i = 0; i < sp.Length; i++)
			{
				// A Size of 0 means no size is given, so ("@n", NVarChar, 50) gets size 50 while
				// ("@n", Int) keeps the type's default.
				if (spp[i].Size == 0)
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType);
				else
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType, spp[i].Size);
				sp[i].Value = spp[i].Value;
			}

			ExecutePorcedure(procName, sp,flag);
		}

		public int PreExecutePorcedureWithReturnValue(String procName, SP_Parameter[] spp, int flag)
		{
			SqlParameter[] sp = new SqlParameter[spp.Length];
			for (int i = 0; i < sp.Length; i++)
			{
				if (spp[i].Size == 0)
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType);
				else
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType, spp[i].Size);
				sp[i].Value = spp[i].Value;
			}
			// The converted parameters are input only; the value returned comes from the RETURN
			// statement of the procedure.
			return ExecuteReturnValuePorcedure(procName, sp, flag);
		}

		/// <summary>
		/// 返回流水号
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="spp"></param>
		/// <param name="flag"></param>
		/// <returns></returns>
		public long PreExecutePorcedureWithReturnSerial(String procName, SP_Parameter[] spp, int flag)
		{
			SqlParameter[] sp = new SqlParameter[spp.Length];
			for (int i = 0; i < sp.Length; i++)
			{
				if (spp[i].Size == 0)
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType);
				else
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType, spp[i].Size);
				sp[i].Value = spp[i].Value;
			}
			// The procedure must declare @mp_xh as an OUTPUT parameter, and spp must not contain
			// it too, because the callee adds it.
			return ExecuteReturnSerialPorcedure(procName, sp, flag);
		}
		///
		public void PreExecutePorcedure(String procName, SP_Parameter[] spp,ref DataSet ds,int flag)
		{
			SqlParameter[] sp = new SqlParameter[spp.Length];
			for (int i = 0; i < sp.Length; i++)
			{
				if (spp[i].Size == 0)
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType);
				else
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType, spp[i].Size);
				sp[i].Value = spp[i].Value;
			}

			// Result sets are loaded into the caller's DataSet; ref is not needed to fill it, only
			// to replace the reference.
			ExecutePorcedure(procName, sp,ref ds, flag);
		}		
		
		public void PreExecutePorcedure(String procName, SP_Parameter[] spp,ref DataTable datatable,int flag)
		{
			SqlParameter[] sp = new SqlParameter[spp.Length];
			for (int i = 0; i < sp.Length; i++)
			{
				if (spp[i].Size == 0)
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType);
				else
					sp[i] = new SqlParameter(spp[i].Name, spp[i].DbType, spp[i].Size);
				sp[i].Value = spp[i].Value;
			}

			// Fills the caller's table with the first result set of the procedure.
			ExecutePorcedure(procName, sp,ref datatable, flag);
		}

		/// <summary>
		/// 执行存储器
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="collection"></param>
		public int ExecuteReturnValuePorcedure(String procName, SqlParameter[] collection,int flag)
		{
			getconn(flag);
            SqlCommand cmd = new SqlCommand(procName, myConnection);
            cmd.CommandType = CommandType.StoredProcedure;
			int iResult = -1;
            try
            {
                myConnection.Open();

				for (int i = 0; i < collection.Length; i++)
                    cmd.Parameters.Add(collection[i]);

                // The extra parameter receives the procedure's RETURN value and is added after the
                // caller's parameters, so it does not shift their order.
                SqlParameter returnValue = new SqlParameter("ReturnValue", SqlDbType.BigInt,8);
                returnValue.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(returnValue);

				cmd.ExecuteNonQuery();
				
				// The value is read only after ExecuteNonQuery has finished, when return and
				// output parameters are populated.
				iResult = (int)returnValue.Value;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Parameters.Clear();
                myConnection.Close();
            }
			return iResult;

		}

		public long ExecuteReturnSerialPorcedure(String procName, SqlParameter[] collection, int flag)
		{
			getconn(flag);
			SqlCommand cmd = new SqlCommand(procName, myConnection);
			cmd.CommandType = CommandType.StoredProcedure;
			long iResult = -1;
			try
			{
				myConnection.Open();

				for (int i = 0; i < collection.Length; i++)
					cmd.Parameters.Add(collection[i]);

				// Added as InputOutput with no value set, so the procedure supplies the number by
				// assigning @mp_xh.
				SqlParameter returnValue = new SqlParameter("@mp_xh", SqlDbType.BigInt, 8);
				returnValue.Direction = ParameterDirection.InputOutput;
				cmd.Parameters.Add(returnValue);

				cmd.ExecuteNonQuery();

				// If the procedure leaves @mp_xh NULL, the value is DBNull, the cast throws, and
				// the error is rethrown as a plain Exception.
				iResult = (long)returnValue.Value;
			}
			catch (Exception ex)
			{

				throw new Exception(ex.Message);
			}
			finally
			{
				cmd.Parameters.Clear();
				myConnection.Close();
			}
			return iResult;

		}
		/// <summary>
		/// 执行存储器
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="collection"></param>
		public  void ExecutePorcedure(String procName, SqlParameter[] collection,ref DataSet dataset,int flag)
		{
			getconn(flag);
            SqlCommand cmd = new SqlCommand(procName, myConnection);
            cmd.CommandType = CommandType.StoredProcedure;
           
            try
            {
                myConnection.Open();
     
				// The adapter gets only a SelectCommand, and the connection is already open, so
				// Fill leaves it open and the finally block closes it.
				SqlDataAdapter adapter = new SqlDataAdapter();	

                for (int i = 0; i < collection.Length; i++)
                    cmd.Parameters.Add(collection[i]);

				adapter.SelectCommand = cmd;
				// Each result set becomes a table named Table, Table1 and so on; rows are appended
				// if tables with those names already exist in the DataSet.
				adapter.Fill(dataset);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Parameters.Clear();
                myConnection.Close();
            }
		}		
		
		/// <summary>
		/// 执行存储器
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="collection"></param>
		public  void ExecutePorcedure(String procName, SqlParameter[] collection,ref DataTable datatable,int flag)
		{
			getconn(flag);
			SqlCommand cmd = new SqlCommand(procName, myConnection);
			cmd.CommandType = CommandType.StoredProcedure;
           
			try
			{
				myConnection.Open();
     
				SqlDataAdapter adapter = new SqlDataAdapter();	

				for (int i = 0; i < collection.Length; i++)
					cmd.Parameters.Add(collection[i]);

				adapter.SelectCommand = cmd;
				// Only the first result set is loaded, appended to any rows already in the table
				// unless a primary key lets them be merged.
				adapter.Fill(datatable);
			}
			catch (Exception ex)
			{

				throw new Exception(ex.Message);
			}
			finally
			{
				cmd.Parameters.Clear();
				myConnection.Close();
			}
		}
		/// <summary>
		/// 取得SQL首行首列
		/// </summary>
		/// <param name="sqlstr"></param>
		/// <returns></returns>
		public  object ExecuteScalar(string sqlstr,int flag)
		{
			getconn(flag);
            SqlCommand cmd = new SqlCommand(sqlstr, myConnection);

            object returnValue = null;
            try
            {
                myConnection.Open();

                // Gives the first column of the first row, null when no rows come back, and DBNull
                // when that cell is NULL.
                returnValue = cmd.ExecuteScalar();
                
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {

                myConnection.Close();
            }
			return returnValue;
		}

        /// <summary>
        /// 预处理存储器参数结构体
        /// </summary>
        public class SP_Parameter
		{
			/// <summary>
			/// Holds a parameter's value, name, SQL type and size until the Pre* methods turn it
			/// into a SqlParameter; Size stays 0 unless the four-argument constructor is used.
			/// </summary>
			private   object _value;
			private   string _name;
			private   SqlDbType _dbType;
			private   int _size;
			public object Value
			{
				get { return _value; }
				set { _value = value; }
			}
			public string Name
			{
				get { return _name; }
				set { _name = value; }
			}
			public SqlDbType DbType
			{
				get { return _dbType; }
				set { _dbType = value; }

			}
			public int Size
			{
				get { return _size; }
				set { _size = value; }

			}
			/// <summary>
			/// Sets no value, so Value stays null for parameters created this way.
			/// </summary>
			public SP_Parameter(string name, SqlDbType dbType)
			{
				_name = name;
				_dbType = dbType;
				_size = 0;
			}

			public SP_Parameter(object value, string name, SqlDbType dbType)
			{
				_value = value;
				_name = name;
				_dbType = dbType;
				_size = 0;
			}
			public SP_Parameter(object value, string name, SqlDbType dbType, int size)
			{
				_value = value;
				_name = name;
				_dbType = dbType;
				_size = size;
			}
		}
        /// <summary>
        /// 取得连接方式
        /// </summary>
		public static string database_name="";
	}

    /// <summary>
    /// 公共函数类
    /// </summary>
	public class function
	{
        // 配置连接字符串
        private string _xxpt_con = "";
        /// <summary>
        /// Only getserver_ip and GetObjCode copy these two strings into their dboper; the other
        /// methods here create dboper without them, so those connections come from config.txt.
        /// </summary>
        private string _web_con = "";

        /// <summary>
        /// 信息平台连接库字符串
        /// </summary>
        public string xxpt_con
        {
            get { return _xxpt_con; }
            set { _xxpt_con = value; }
        }

        /// <summary>
        /// web连接库字符串
        /// </summary>
        public string web_con
        {
            get { return _web_con; }
            set { _web_con = value; }
        }

		public function()
		{
		}

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil inside a quoted SQL literal;
            // null passes through unchanged.
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 取得计算机IP地址
        /// </summary>
        /// <returns></returns>
		public static string GetIPAddresses() 
		{
			//获取本地IP方法

			//取得本机名
			string hostName=Dns.GetHostName(); 

			//解析地址信息;
			string s ="";
			try
			{
				IPHostEntry   hostentity1=Dns.Resolve(hostName);
				
                // Only the first address in the list is used, because of the break after the inner
                // loop.
                foreach(IPAddress ipaddress in hostentity1.AddressList)
				{       
					Byte[] ByteIP= ipaddress.GetAddressBytes();
					// The bytes are written in decimal with a dot after each, so an IPv4 address
					// with bytes a, b, c, d gives "a.b.c.d." before the trailing dot is cut off.
					for(int i=0;i<ByteIP.Length;i++)
						s+=ByteIP[i].ToString()+".";
					break;
				} 
				// With an empty address list s is "", Substring(0, -1) throws, and the catch
				// returns "".
				s=s.Substring(0,s.Length-1);
			}
			catch (Exception)
			{
				s = "";
			}
			return s;
		}

        /// <summary>
        /// 取得计算机IP
        /// </summary>
        /// <returns></returns>
		public static string GetIPAddresses2()
		{
			string mechIP = null;
			IPHostEntry ipEntry = Dns.GetHostByName(Dns.GetHostName());
			IPAddress[] addr = ipEntry.AddressList;
			
			// Every address is appended with no separator; mechIP stays null when the list is
			// empty.
			for(int i=0;i<addr.Length;i++)
				mechIP += addr[i].ToString();            
			
			return mechIP;
		}

        /// <summary>
        /// 密码加密
        /// </summary>
        /// <param name="PasswordString"></param>
        /// <param name="PasswordFormat"></param>
        /// <returns></returns>
        public string EncryptPassword(string PasswordString, string PasswordFormat)
		{
	
			string thePassword = "";
			
			// The hash from FormsAuthentication is uppercase hex text; any format other than
			// exactly "SHA1" or "MD5" gives "".
			if( PasswordFormat == "SHA1" )
			{
				thePassword = FormsAuthentication.HashPasswordForStoringInConfigFile(
					PasswordString.ToString(), "SHA1" );
				
			}
			else if ( PasswordFormat == "MD5" )
			{
				thePassword = FormsAuthentication.HashPasswordForStoringInConfigFile(
					PasswordString.ToString(), "MD5" );
				
			}
			else
			{
				thePassword = "";
			
			}

			return thePassword.ToString();
		}

        /// <summary>
        /// 记录登陆记录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
 		public int setobjstatic(string code)
		{
			// This dboper is created without connection strings, so both databases are reached
			// through config.txt.
			dboper MyDb = new dboper();
            // 读取用户名下的姓名
            string getstr = "select name from clerk where code='" + SqlEscape(code) + "'";
            // The clerk's name comes from the flag-1 database, while the login record lives in the
            // flag-0 database.
            DataTable dtread = MyDb.SelectDataBase(getstr, 1);
			string setstr="select code from jcxx_object where Type_code='000' and code='"+SqlEscape(code)+"'";
			DataTable dtjcxx = MyDb.SelectDataBase(setstr, 0);
			// An existing login record is updated with the current host IP and iscz=1; otherwise a
			// new one is inserted.
			if (dtjcxx.Rows.Count>0)
			{
				setstr="update jcxx_object set ip='"+ GetIPAddresses() +"',iscz=1 where Type_code='000' and code='"+SqlEscape(code)+"'";
			}
			else
			{
				// The insert uses the name read above, so it needs a clerk row to exist; Chkclerk
				// checks that before calling here.
				setstr="insert into jcxx_object(code,Type_code,descp,ip,iscz) values('"+SqlEscape(code)+"','000','" + SqlEscape(dtread.Rows[0][0].ToString()) + "','"+ GetIPAddresses() +"',1)";
			}
			// Returns the rows affected, which Chkclerk treats as success when it is above 0.
			return (MyDb.UpdateDataBase(setstr, 0));
 		}

        /// <summary>
        /// 取得用户信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
		public DataTable getuser(string code)
		{
			dboper MyDb = new dboper();
            string getstr = "select descp,ip,M_phone,E_MAIL,phone,fax,iscz,Login_time,Logout_time from jcxx_object where code='" + SqlEscape(code) + "' and Type_code='000'";
            DataTable dt = MyDb.SelectDataBase(getstr, 0);
			return(dt);
		}
		/// <summary>
		/// 检验用户是否存在
		/// </summary>
		/// <param name="code"></param>
		/// <param name="pass"></param>
		/// <returns></returns>
		public int Chkclerk(string code,string pass)
		{
			dboper MyDb = new dboper();
			// The clear-text password is replaced by its SHA1 hex hash, so the password column
			// must hold hashes in that same form.
			pass=EncryptPassword(pass,"SHA1");
			// The first query checks for an active clerk (del=0), which decides between result 0
			// and the password check.
			string setstr="select * from clerk where code='" + SqlEscape(code)+ "' AND del=0";
			DataTable dt=MyDb.SelectDataBase(setstr,1);
			if (dt.Rows.Count>0)
			{
				// The password query does not test del again and relies on the active check above.
				setstr="select * from clerk where code='"+SqlEscape(code)+"' and password='"+SqlEscape(pass)+"'";
				DataTable dt2=MyDb.SelectDataBase(setstr,1);
				if (dt2.Rows.Count>0)
				{
					// Results are 1 for a match with the login recorded, 0 for no active clerk or
					// a record that changed no rows, and 2 for a wrong password.
					if (this.setobjstatic(code)>0)
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
				else
				{
					return 2;
				}
			}
			else
			{
				return 0;
			}
		}

        /// <summary>
        /// 取得登陆记录
        /// </summary>
        /// <param name="clerk"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public int GetClerkIpChange(string clerk, string ip)
        { 
            dboper MyDb = new dboper();
            int changeflag = 0;
            // Matches on code without filtering Type_code, and only the first row returned is
            // compared.
            string getstr = "select ip from jcxx_object where code='" + SqlEscape(clerk) + "'";
            DataTable dt = MyDb.SelectDataBase(getstr, 0);
            if (dt.Rows.Count > 0)
            {
                // Both sides are trimmed before comparing, so padding in the stored ip does not
                // count as a change; no matching row gives 0.
                if (dt.Rows[0][0].ToString().Trim() != ip.ToString().Trim())
                {
                    changeflag = 1;
                }
            }
            return changeflag;
        }

        /// <summary>
        /// 注销、退出
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
 		public int logoutuser(string userid)
		{
			dboper MyDb = new dboper();
			// Clears the stored ip and sets iscz=0; returns 0 when there is no login record for
			// the user.
			string setstr="update jcxx_object set ip='',iscz=0 where Type_code='000' and code='" + SqlEscape(userid) + "'";
			return(MyDb.UpdateDataBase(setstr, 0));
 		}

		/// <summary>
		/// 获取服务器端IP
		/// </summary>
		/// <returns></returns>
		public string getserver_ip()
		{
			dboper MyDb = new dboper();
            // 读取连接串
            MyDb.xxpt_con = xxpt_con;
            MyDb.web_con = web_con;
			string setstr="select ip from server_ip";
			DataTable dt=MyDb.SelectDataBase(setstr, 0);
			if (dt.Rows.Count>0)
			{
				return dt.Rows[0][0].ToString();
			}
			else
			{
				return "";
			}

		}

        /// <summary>
        /// 时间格式转换
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
		public string formatdate(string datetime)
		{

		    // Parsed with the current culture and rewritten in 24-hour form; unparseable text
		    // throws FormatException.
		    return System.DateTime.Parse(datetime.ToString()).ToString("yyyy-MM-dd HH:mm:ss");

		}
        
        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns></returns>
		public string GetSystime()
		{

			return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

		}
		
		/// <summary>
		/// 获取性别
		/// </summary>
		/// <param name="code"></param>
		/// <returns></returns>
		public string get_sex(string code)
		{
			// Only uppercase M and F are recognised; any other code, including lowercase, gives
			// "".
			if(code=="M")
				return "男";
			else if (code=="F")
				return "女";
			else
				return "";
		}

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="msg"></param>
        public void WriteLog(string msg)
        {
            string filePath = "log.txt"; //日志文件路径
            // Each line is prefixed with the bracketed local time from GetSystime.
            msg = "[" + GetSystime() + "]" + msg;
            if (filePath.Trim() == "")
            {
                return;
            }
            StreamWriter sw = null;
            try
            {
                // Appends to log.txt in the working directory using the system default encoding;
                // any write failure is dropped silently.
                sw = new StreamWriter(filePath, true, Encoding.Default);
                sw.WriteLine(msg);
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
		
		/// <summary>
		/// 取库名
		/// </summary>
		/// <returns></returns>
		public string GetDataBase()
		{
			string conttxt = "";
			string dbName = "";
			String filePath = "config.txt";
			StreamReader sr = null;
			String linestr = "\r\n";
			String database = "database=";
			String hyidbegin = "hyid=";
			String dengfenhao = ";";
			try
			{
				sr = new StreamReader(filePath, System.Text.Encoding.Default);
				conttxt = sr.ReadToEnd();
				// The file is parsed the same way as dboper.getconstr, and empty pieces from CRLF
				// pairs are skipped.
				String[] getcont = conttxt.Split(linestr.ToCharArray());
				foreach (String d in getcont)
				{
					if (d != "")
					{
						if (d.IndexOf(hyidbegin) >= 0)
						{							
							// Only the first hyid= line is used, with quotes removed and trimmed
							// before the connection string is split into its parts.
							conttxt = d.Substring(d.IndexOf(hyidbegin) + hyidbegin.Length, d.Length - d.IndexOf(hyidbegin) - hyidbegin.Length);
							conttxt = conttxt.Replace("\"", "");
							conttxt = conttxt.Replace("'", "");
							conttxt = conttxt.TrimEnd().TrimStart();

							String[] getcont2 = conttxt.Split(dengfenhao.ToCharArray());
							foreach (String d2 in getcont2)
							{
								// The key is matched case-sensitively, so "Database=" in the file
								// is not found; hyid="server=s;database=shop;uid=u" gives "shop".
								if (d2.IndexOf(database) >= 0)
								{	
									dbName = d2.Substring(d2.IndexOf(database) + database.Length, d2.Length - d2.IndexOf(database) - database.Length);
									dbName = dbName.TrimEnd().TrimStart();
									break;
								}
							}

							// The outer loop stops at the first hyid= line whether or not a
							// database= part was found; a missing file or key returns "".
							break;
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				if (sr != null)
					sr.Close();
			}
			return(dbName);

		}

		/// <summary>
		/// 获取单位对象代码
		/// </summary>
		/// <param name="obj_type"></param>
		/// <returns></returns>
		public string GetObjCode(string obj_type)
		{
			string getstr="";
			dboper opdb=new dboper();
            // 读取连接串
            opdb.xxpt_con = xxpt_con;
            opdb.web_con = web_con;
			// Codes sort as strings, which matches numeric order only while they are zero-padded
			// to the same width.
			getstr="select code from jcxx_object where type_code='"+SqlEscape(obj_type)+"' order by code";
			DataTable dt=opdb.SelectDataBase(getstr, 0);
			if (dt.Rows.Count>0)
			{
				int newsid=0;
                string returnstr = dt.Rows[0]["code"].ToString(); 
				for (int i=0;i<dt.Rows.Count;i++)
				{
                    string str = dt.Rows[i]["code"].ToString();
                    // Looks for the first row whose numeric code differs from its position: codes
                    // 0000, 0001, 0003 mismatch at i=2 and give newsid 2.
                    if (i != int.Parse(str))
					{
						newsid=int.Parse(dt.Rows[i]["code"].ToString())-1;
						break;
					}
				}

				// A result of 0, either because no row mismatched or because the mismatch was at
				// i=0, falls back to the largest code plus one, so 0000 and 0001 give 2.
				if(newsid==0)
					newsid=int.Parse(dt.Rows[dt.Rows.Count-1]["code"].ToString())+1;

				// Left-pads to four digits, so 2 becomes "0002"; numbers of five or more digits
				// are returned unpadded.
				if(newsid.ToString().Length==1)
					returnstr="000"+newsid.ToString();
				else if(newsid.ToString().Length==2)
					returnstr="00"+newsid.ToString();
				else if(newsid.ToString().Length==3)
					returnstr="0"+newsid.ToString();
				else
					returnstr=newsid.ToString();

				return returnstr.ToString();
			}
			// An empty table returns the three-character "000" and does not go through the padding
			// above.
			return "000";
		}
        /// <summary>
        /// 根据代码获取新闻组名
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
		public string GetNewsName(string code)
		{
			dboper opdb=new dboper();
			// Returns the first matching description, or "" when no news type has this code.
			string getstr="select descp from JCXX_NewsType where code='"+SqlEscape(code)+"'";
			DataTable dt=opdb.SelectDataBase(getstr, 0);
			if (dt.Rows.Count>0)
				return dt.Rows[0][0].ToString();
			else
				return "";
		}
	}

    /// <summary>
    /// 处理系统公共部分
    /// </summary>
	public class GetSysContent
	{
		public GetSysContent()
		{
		}
		
		/// <summary>
		///  取得系统数据汇总
		/// </summary>
		/// <returns></returns>
		public string[] GetSysTotal()
		{
			// Entries stay null if the call fails, because the catch below swallows every
			// exception.
			string[] sum_totle=new string[4];
			try
			{
				dboper dbo = new dboper();
				SqlParameter[] collection = new SqlParameter[4];

				collection[0] = new SqlParameter("@mp_occupyroom",SqlDbType.Int);
				collection[0].Direction = ParameterDirection.Output;//OUTPUT
											
				collection[1] = new SqlParameter("@mp_occupygst",SqlDbType.Int);
				collection[1].Direction = ParameterDirection.Output;//OUTPUT
											
				collection[2] = new SqlParameter("@mp_expectsharerate",SqlDbType.Int);
				collection[2].Direction = ParameterDirection.Output;//OUTPUT
											
				collection[3] = new SqlParameter("@mp_actualoccpercent",SqlDbType.Int);
				collection[3].Direction = ParameterDirection.Output;//OUTPUT
									

				// Runs on the flag-1 database; all four parameters are output only, so no input
				// values are sent.
				dbo.ExecutePorcedure("hy2005_rmmanage_p_rmstatics",collection,1);
				// The values can still be read after the call because ExecutePorcedure only
				// detaches the parameters and does not reset them; a NULL output gives "".
				for(int i=0;i<collection.Length;i++)
					sum_totle[i]=collection[i].Value.ToString();
			}
			catch
			{}
			return sum_totle;
		}
	}
	/// <summary>
	/// 打开各种文件
	/// </summary>
	public class open_process
	{
		public open_process()
		{
		}

        /// <summary>
        /// 打开网页
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flag"></param>
        public static void open_IE(String url,String flag)
		{
			// The program name is passed without a path, so it has to be found by the shell's
			// usual lookup.
			Process process = new Process();
		
			process.StartInfo.FileName = "iexplore.exe";

			process.StartInfo.Verb = "Open";

			process.StartInfo.CreateNoWindow = true;

			// H, M, N and R pick Hidden, Maximized, Minimized and Normal; any other text also
			// gives Normal, and a null flag throws.
			switch (flag.Trim())
			{
				case "H":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;

				case "M":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
					break;

				case "N":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
					break;

				case "R":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;

				default:
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}

			// The url is passed unchanged as the whole argument string, with no quoting added.
			process.StartInfo.Arguments = url;

			process.Start();
			// Close releases this Process object's handle without waiting for or stopping the
			// started program.
			process.Close();
		}

        /// <summary>
        /// 打开word文档
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flag"></param>
        public static void open_doc(String url, String flag)
		{


			// Starts Word the same way open_IE starts the browser, with the same flag handling.
			Process process = new Process();
		
			process.StartInfo.FileName = "winword.exe";

			process.StartInfo.Verb = "Open";

			process.StartInfo.CreateNoWindow = true;


			switch (flag.Trim())
			{
				case "H":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;

				case "M":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
					break;

				case "N":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
					break;

				case "R":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;

				default:
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}

			process.StartInfo.Arguments = url;

			process.Start();
			process.Close();
		}

        /// <summary>
        /// 打开txt文本文件
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flag"></param>
        public static void open_txt(String url, String flag)
		{


			// Starts Notepad the same way open_IE starts the browser, with the same flag handling.
			Process process = new Process();
		
			process.StartInfo.FileName = "notepad.exe";

			process.StartInfo.Verb = "Open";

			process.StartInfo.CreateNoWindow = true;


			switch (flag.Trim())
			{
				case "H":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;

				case "M":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
					break;

				case "N":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
					break;

				case "R":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;

				default:
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}

			process.StartInfo.Arguments = url;

			process.Start();
			process.Close();
		}

        /// <summary>
        /// 打开excel文档
        /// </summary>
        /// <param name="url"></param>
        /// <param name="flag"></param>
        public static void open_excel(String url, String flag)
		{
			// Starts Excel the same way open_IE starts the browser, with the same flag handling.
			Process process = new Process();
		
			process.StartInfo.FileName = "excel.exe";

			process.StartInfo.Verb = "Open";

			process.StartInfo.CreateNoWindow = true;


			switch (flag.Trim())
			{
				case "H":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
					break;

				case "M":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
					break;

				case "N":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
					break;

				case "R":
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;

				default:
					process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
					break;
			}

			process.StartInfo.Arguments = url;

			process.Start();
			process.Close();
		}
	}

}
