/*
 * Builds and maintains an Oracle schema from a DataSet of DataTableBase tables. ValidateSchema
 * first flattens the tables into the SchemaScript tables (tables, columns, primary keys and
 * primary key columns). Create then makes the tablespace and user over the admin connection if the
 * tablespace is missing. Update creates or alters each table and then its primary key over the
 * user's connection. ExecuteScript last runs XML script rows filtered by database type and phase.
 * The flag set by Create is what lets ExecuteScript run the create-phase script once, after a new
 * tablespace. Most failures are shown in a message box or written to the console and turned into a
 * false return.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.OracleClient;
using GarveVik.Shared.DataAccess;

namespace GarveVik.Database
{
	public class OracleDbManager : DbManager , IDbManager
	{
		#region Class Variable
		/// <summary>
		/// SQL type names written into the column rows and compared by ordinal string equality.
		/// OracleTypeBit is "Number", which differs in case from "NUMBER", so ProcessDefaultValue
		/// treats the two as different types. Int16, Int32 and Number all translate to "NUMBER", so
		/// after translation they can no longer be told apart.
		/// </summary>
		public static string OracleTypeBit = "Number";      
		public static string OracleTypeBFile = "BFile";     
		public static string OracleTypeBlob = "Blob";       
		public static string OracleTypeByte = "Byte";       
		public static string OracleTypeChar = "Char";       
		public static string OracleTypeClob = "Clob";       
		public static string OracleTypeCursor = "Cursor";   
		public static string OracleTypeDateTime = "DATE";
		public static string OracleTypeDouble = "Double";   
		public static string OracleTypeInt16 = "NUMBER";     
		public static string OracleTypeInt32 = "NUMBER";     
		public static string OracleTypeNumber = "NUMBER";   
		public static string OracleTypeVarChar = "VARCHAR2"; 
		public static string OracleTypeFloat = "FLOAT";
		/// <summary>
		/// When true, ValidateTable drops and recreates an existing table instead of altering it,
		/// and AlterColumn drops and re-adds an existing column; both lose the stored data. Nothing
		/// in this class sets them.
		/// </summary>
		protected static bool overwriteExistingTable = false;
		protected static bool overwriteExistingColumn = false;

		#endregion Class Variable
		
		#region Class Members

		#region Field Variables
		/// <summary>
		/// Set by Create as soon as the tablespace is found missing, before the creation statements
		/// run, and cleared by ExecuteScript. This keeps the create-phase script to one run per new
		/// tablespace.
		/// </summary>
		protected bool executeFinalizeCreateScriptIsPending = false;
		protected string backupFolder = null;
		protected string userName;
		protected string password;		
		protected string tableSpaceName;
		protected string tableSpaceFolder;		
		protected bool tableSpaceAutoIncrease;
		/// <summary>
		/// Size in megabytes; Create appends "M", so 100 gives "SIZE 100M".
		/// </summary>
		protected int tableSpaceInitSize;
		protected int tableSpaceAutoIncreaseStep;
		protected int tableSpaceMaxSize;
		/// <summary>
		/// File paths of XML files read with DataSet.ReadXml by ExecuteScript. A null or missing
		/// path simply skips that phase.
		/// </summary>
		protected string finalizeCreateScript=null;
		protected string finalizeUpdateScript=null;
		#endregion Field Variables
		
		#region Constructor
		public OracleDbManager()
		{
		}
		#endregion Constructor

		#region Properties
		public string TableSpaceName 
		{
			get
			{
				return tableSpaceName;
			}
			set
			{
				tableSpaceName = value;
			}
		}
		public string UserName 
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;
			}
		}
		public string TableSpaceFolder 
		{
			get
			{
				return tableSpaceFolder;
			}
			set
			{
				tableSpaceFolder = value;
			}
		}
		public bool TableSpaceAutoIncrease 
		{
			get
			{
				return tableSpaceAutoIncrease;
			}
			set
			{
				tableSpaceAutoIncrease = value;
			}
		}
		public int TableSpaceInitSize 
		{
			get
			{
				return tableSpaceInitSize;
			}
			set
			{
				tableSpaceInitSize = value;
			}
		}
		public int TableSpaceAutoIncreaseStep 
		{
			get
			{
				return tableSpaceAutoIncreaseStep;
			}
			set
			{
				tableSpaceAutoIncreaseStep = value;
			}
		}
		public int TableSpaceMaxSize 
		{
			get
			{
				return tableSpaceMaxSize;
			}
			set
			{
				tableSpaceMaxSize = value;
			}
		}
		#endregion Properties
		
		#endregion Class Members
	
		#region Interface member

		#region Properties
		public string BackupFolder 
		{
			get
			{
				return backupFolder;
			}
			set
			{
				backupFolder = value;
			}
		}
		public string FinalizeCreateScript 
		{
			get
			{
				return finalizeCreateScript;
			}
			set
			{
				finalizeCreateScript = value;
			}
		}
		public string FinalizeUpdateScript 
		{
			get
			{
				return finalizeUpdateScript;
			}
			set
			{
				finalizeUpdateScript = value;
			}
		}
		public string Password 
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}
		/// <summary>
		/// Alias of TableSpaceName, so setting Schema also changes the tablespace that Create,
		/// TestSchema, BuildCreateTableScript and DropTable use.
		/// </summary>
		public string Schema 
		{
			get
			{
				return tableSpaceName;
			}
			set
			{
				tableSpaceName = value;
			}
		}
    /// <summary>
    /// BuildSchemaScript disposes and replaces the script through this property. Every other method
    /// reads the schemaScript field it wraps.
    /// </summary>
    public SchemaScript SchemaScript 
		{
			get
			{
				return schemaScript;
			}
			set
			{
				schemaScript = value;
			}
		}
		#endregion Properties

		#region Methods
		public bool Backup()
		{
			return false;
		}
		/// <summary>
		/// Holds one admin connection open for the whole call, and TestSchema opens a second admin
		/// connection of its own. The method returns true when the tablespace already exists, when
		/// every statement succeeds, or when the error code checked below is raised. Any other
		/// OracleException returns false, after its message is shown.
		/// </summary>
		public bool Create()
		{
			OracleConnection OraDbCn= new OracleConnection();
			OraDbCn.ConnectionString =  GetAdminConnectionString();
			OraDbCn.Open();
            
			// Only the tablespace is checked. When it exists, the user, grants and quota are
			// assumed to exist too and none of them is issued.
			if(!TestSchema(TableSpaceName))
			{
				// set ExecuteFinalizeScript to true
				executeFinalizeCreateScriptIsPending = true;
				try
				{
					// tablespace does not exist
					// create tablespace
				OracleCommand OraCmdExec = new OracleCommand();
					OraCmdExec.Connection=OraDbCn;
					
					// Builds the datafile path so exactly one backslash separates folder and file.
					// For example, folder "D:\ora" with tablespace "APP" gives 'D:\ora\APP.ora',
					// and "D:\ora\" gives the same path.
					if( tableSpaceFolder.EndsWith("\\"))
					{
						OraCmdExec.CommandText="CREATE TABLESPACE "
							+ tableSpaceName
							+ " LOGGING  DATAFILE  '"
							+ tableSpaceFolder
							+ tableSpaceName
							+ ".ora'  SIZE "+tableSpaceInitSize+"M EXTENT MANAGEMENT LOCAL";
					}
					else
					{
						OraCmdExec.CommandText="CREATE TABLESPACE "
							+ tableSpaceName
							+ " LOGGING  DATAFILE  '"
							+ tableSpaceFolder
							+ "\\"
							+ tableSpaceName
							+ ".ora'  SIZE "+tableSpaceInitSize+"M EXTENT MANAGEMENT LOCAL";
					}			
					OraCmdExec.ExecuteNonQuery();
					
					// The user's default tablespace is USERS. Tables still land in tableSpaceName
					// because BuildCreateTableScript appends an explicit TABLESPACE clause, and
					// the quota granted below lets that succeed.
					OraCmdExec.CommandText="CREATE USER "+userName+" PROFILE DEFAULT IDENTIFIED BY "+password+" DEFAULT TABLESPACE USERS ACCOUNT UNLOCK";
					OraCmdExec.ExecuteNonQuery();

					OraCmdExec.CommandText="GRANT CONNECT TO "+userName+" WITH ADMIN OPTION";
					OraCmdExec.ExecuteNonQuery();
					
					// The user gets the rights to create its own objects, and room for them in the
					// new tablespace only.
					OraCmdExec.CommandText="GRANT RESOURCE, CREATE VIEW TO "+userName;
					OraCmdExec.ExecuteNonQuery();

					OraCmdExec.CommandText="ALTER USER "+userName+" QUOTA UNLIMITED ON "+tableSpaceName;
					OraCmdExec.ExecuteNonQuery();
				
					// close command object
					OraCmdExec.Dispose();
				
					// close connection
					OraDbCn.Close();
				}
				catch(OracleException oEx)
				{
					MessageBox.Show(oEx.Message);
					// With this code the failure is tolerated: the connection is closed and
					// execution falls through to return true, so later steps run as if creation
					// had succeeded.
					if(oEx.Code == -2147217900)
						OraDbCn.Close();
					else
					{
						OraDbCn.Close();
						return false;
					}
				}
			}

			OraDbCn.Close();
			return true;
		}
		/// <summary>
		/// Runs the full build, create, update and script pipeline on the tables found in the given
		/// assembly files. The error text is discarded, so a caller sees only the boolean.
		/// </summary>
		public bool Create(string[] assemblyFile)
		{
			string errorMessage = null;

			// validate schema
			return this.ValidateSchema(BuildSchemaScriptFromAssembly(assemblyFile),ref errorMessage);
		}
		/// <summary>
		/// Runs the create-phase script only when Create has just found the tablespace missing, and
		/// the update-phase script on every call. The flag is cleared even when the create script
		/// file does not exist. With neither file present the result is true.
		/// </summary>
		protected bool ExecuteScript()
		{
			bool rValue = true;
			
			if(executeFinalizeCreateScriptIsPending)
			{
				if(File.Exists(FinalizeCreateScript))
				{
					DataSet dsScript = new DataSet();
					dsScript.ReadXml(FinalizeCreateScript);
					rValue = PerformExecuteScript(dsScript,ScriptExecuteWhenEnum.CreateDatabase );
				}
				executeFinalizeCreateScriptIsPending = false;
			}
			if(File.Exists(FinalizeUpdateScript))
			{
				DataSet dsScript = new DataSet();
				dsScript.ReadXml(FinalizeUpdateScript);
				// A failed create script keeps the result false even when the update script succeeds.
				rValue = PerformExecuteScript(dsScript,ScriptExecuteWhenEnum.UpdateDatabase) && rValue;
			}
			return rValue;
		}
		/// <summary>
		/// Runs every row of every table in the script DataSet whose database type is Oracle or Any
		/// and whose phase equals `when`, over one user connection. An empty DataSet returns true
		/// without connecting. The first failing statement stops the remaining rows and returns
		/// false; statements already run stay applied.
		/// </summary>
		protected  bool PerformExecuteScript(DataSet dsScript,ScriptExecuteWhenEnum when)
		{
			string sqlCommand=string.Empty;
			string tmpStr = string.Empty;
			OracleConnection OracleDbCnExec = null;
			try
			{
				if(dsScript.Tables.Count <= 0)
					return true;

				OracleDbCnExec = new OracleConnection(GetConnectionString());
				OracleDbCnExec.Open();
				// create command object
				OracleCommand OraCmdExec = new OracleCommand();
				OraCmdExec.Connection = OracleDbCnExec;
				for(int i=0;i<dsScript.Tables.Count;i++)
				{
					for(int j=0;j<dsScript.Tables[i].Rows.Count;j++)
					{ 
						if(Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldDatabaseType])==Convert.ToInt32(DatabaseTypeEnum.OracleDatabase) || Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldDatabaseType])==Convert.ToInt32(DatabaseTypeEnum.AnyDatabase))
							if(Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldExecuteWhen])== Convert.ToInt32(when) )
							{  Regex c = new Regex("\\w*\\s\\w*\\s\\w*\\.?\\w*\\s", RegexOptions.IgnoreCase);
							   sqlCommand=dsScript.Tables[i].Rows[j][DataTableScript.FieldContent].ToString();
							   Match m = c.Match(sqlCommand);
							   // Rows whose text does not start with such a word pattern are
							   // skipped without being run.
							   if(m == null || m.Value==string.Empty)
								{
									continue;
								}
							   else
									tmpStr=Regex.Replace(m.Value, "[.]", " ",  RegexOptions.IgnoreCase  );
							   string[] tmpArray=Regex.Split(tmpStr, "\\s");
							   if(tmpArray.Length<4)
							   {   
								   continue;
							   }
							   // A qualified name gets its owner replaced by UserName and the
							   // table prefix inserted. The example above becomes "CREATE VIEW
							   // <user>.<prefix>ORDERS". An unqualified "CREATE VIEW ORDERS AS
							   // ..." splits into four pieces with an empty fourth. It takes the
							   // else branch and becomes "CREATE VIEW <user>.ORDERS", with no
							   // prefix added.
							   if(tmpArray[3]!=string.Empty)
							   {
								   sqlCommand=sqlCommand.Replace(tmpArray[0]+" "+tmpArray[1]+" "+tmpArray[2]+"."+tmpArray[3],tmpArray[0]+" "+tmpArray[1]+" "+tmpArray[2]+"."+DataTableBase.TableNamePrefix+tmpArray[3]);
								   sqlCommand=sqlCommand.Replace(tmpArray[0]+" "+tmpArray[1]+" "+tmpArray[2],tmpArray[0]+" "+tmpArray[1]+" "+this.UserName);
								
							   }
							   else
							   {
								   sqlCommand=sqlCommand.Replace(tmpArray[0]+" "+tmpArray[1]+" "+tmpArray[2], tmpArray[0]+" "+tmpArray[1]+" "+this.UserName+"."+tmpArray[2]);
							   }
							   OraCmdExec.CommandText=sqlCommand;
							   OraCmdExec.CommandType=CommandType.Text;
							   OraCmdExec.ExecuteNonQuery();
							}
					}
				}
				
				
				// close connection and command object
				OracleDbCnExec.Close();
				OraCmdExec.Dispose();
				
				return true;
			}
			catch(Exception e1)
			{
				Console.WriteLine(e1.Message+"\n"+sqlCommand);
				if(OracleDbCnExec != null)
					OracleDbCnExec.Close();
				return false;
			}			
		}
		public bool Restore()
		{
			return false;
		}
		/// <summary>
		/// Looks the name up in dba_tablespaces over the admin connection, uppercased to match how
		/// Oracle stores unquoted names. The method returns false when no row comes back or an
		/// OracleException other than the tolerated code is raised; otherwise it returns true. A
		/// failure to open the connection is not caught here and reaches the caller.
		/// </summary>
		public bool TestSchema(string schema)
		{
			OracleConnection oraDbCn = new OracleConnection();
			oraDbCn.ConnectionString =  this.GetAdminConnectionString();
			oraDbCn.Open();
            
			OracleCommand oraCmdExec=new OracleCommand();
			oraCmdExec.Connection=oraDbCn;
			OracleDataReader oraReader=null;
			try
			{
				oraCmdExec.CommandText="select tablespace_name from dba_tablespaces where tablespace_name = :tablespaceName";
				oraCmdExec.Parameters.AddWithValue("tablespaceName", schema.ToUpper());

				oraReader=oraCmdExec.ExecuteReader();
				if(!oraReader.Read()) // the tablespace does not exist
				{
					oraReader.Close();
					oraCmdExec.Dispose();
					oraDbCn.Close();
					return false;
				}
			}
			catch(OracleException oEx)
			{
				if(oEx.Code == -2147217900)
					oraDbCn.Close();
				else
				{
					oraDbCn.Close();
					return false;
				}
			}
			// close reader object
			if(oraReader != null)
				oraReader.Close();
			oraCmdExec.Dispose();
			oraDbCn.Close();
			
			return true;
		}
		public bool Update()
		{
			string errorMessage=null;

			// create table view from schema script
			DataView dvTable = new DataView();
			// Each table is first created, or altered column by column, and only then gets its
			// primary key. AlterPrimaryKey needs the columns to exist already. The first table that
			// ValidateTable fails on stops the rest and returns false.
			dvTable.Table = schemaScript.Tables[SchemaScript.TableTable];
 
			// loop each row in table view
			for(int i=0; i < dvTable.Count; i++)
			{
				// validate table
				if(!this.ValidateTable(dvTable[i][SchemaScript.FieldTableName].ToString(),ref errorMessage))
					return false;
				// AlterPrimaryKey reports its own errors and returns nothing, so a key that cannot
				// be created never stops the loop.
				this.AlterPrimaryKey(dvTable[i][SchemaScript.FieldTableName].ToString());
			}
			return true;
		}
		/// <summary>
		/// Steps run in a fixed order, and the first false return stops the rest. errorMessage is
		/// filled only when an exception reaches this method. A false result from a step leaves it
		/// unchanged, because Update discards the message from ValidateTable.
		/// </summary>
		public bool ValidateSchema(string[] assemblyFile,ref string errorMessage)
		{
			try
			{
				if(!this.BuildSchemaScript(BuildSchemaScriptFromAssembly(assemblyFile)))
					return false;

				if(!this.Create())
					return false;
							
				if(!this.Update())
					return false;
                	 
				if(!this.ExecuteScript())
					return false;
			}
			catch(Exception xcp)
			{
				errorMessage = xcp.Message + "\n" + xcp.StackTrace;
				return false;
			}
	
			return true;
		}
		/// <summary>
		/// The parameter hides the schemaScript field. BuildSchemaScript reads it and rebuilds the
		/// field from it, so later steps see only the flattened copy.
		/// </summary>
		public bool ValidateSchema(DataSet schemaScript,ref string errorMessage)
		{
			try
			{
				if(!this.BuildSchemaScript(schemaScript))
					return false;

				if(!this.Create())
					return false;
							
				if(!this.Update())
					return false;
                	 
				if(!this.ExecuteScript())
					return false;
			}
			catch(Exception xcp)
			{
				errorMessage = xcp.Message + "\n" + xcp.StackTrace;
				return false;
			}
	
			return true;
		}
		#endregion Methods

		#endregion Interface member

		#region Class member
		/// <summary>
		/// Adds one key row and then one key-column row per column, in PrimaryKey order. A table
		/// with a null PrimaryKeyName adds nothing. ProcessPrimaryKey later gathers columns by key
		/// name alone, so key names must be unique across tables. An exception is shown and
		/// swallowed, which can leave a key row without all of its columns.
		/// </summary>
		public void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef)
		{
			DataRow newRow;
			int i=0;
			
			try
			{
				if(tableDef.PrimaryKeyName == null)
					return;
				
				// add primary key
				newRow = schemaScript.Tables[SchemaScript.TablePrimaryKey].NewRow();
				newRow[SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
				newRow[SchemaScript.FieldTableName] = tableDef.TableName;
				schemaScript.Tables[SchemaScript.TablePrimaryKey].Rows.Add(newRow);
                	
				// add primary key column(s)
				for(i=0;i<tableDef.PrimaryKey.Length;i++)
				{
					newRow = schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn].NewRow();
					newRow[SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
					newRow[SchemaScript.FieldColumnName] = tableDef.PrimaryKey[i].ColumnName;
					schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn].Rows.Add(newRow);
				}
			}
			catch(Exception Xcp)
			{
				MessageBox.Show(Xcp.Message+"\n"+tableDef.PrimaryKeyName,"DatabaseValidator.AppendPrimaryKeyToSchemaScript",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Adds one table row and one column row per DataColumn. The data type comes from
		/// TranslateDataType. The length and precision come from the table definition's helpers;
		/// the precision string is later parsed by ProcessPrecision as "precision,scale".
		/// </summary>
		public void AppendTableToSchemaScript(DataTableBase tableDef)
		{
			DataRow newRow = schemaScript.Tables[SchemaScript.TableTable].NewRow();
			newRow[SchemaScript.FieldTableName] = tableDef.TableName;
			schemaScript.Tables[SchemaScript.TableTable].Rows.Add(newRow);

			for(int i=0; i<tableDef.Columns.Count; i++)
			{
				newRow = schemaScript.Tables[SchemaScript.TableColumn].NewRow();
				newRow[SchemaScript.FieldTableName] = tableDef.TableName;
				newRow[SchemaScript.FieldAllowDBNull] = tableDef.Columns[i].AllowDBNull;
				newRow[SchemaScript.FieldAutoIncrement] = tableDef.Columns[i].AutoIncrement;
				newRow[SchemaScript.FieldAutoIncrementSeed] = tableDef.Columns[i].AutoIncrementSeed;
				newRow[SchemaScript.FieldAutoIncrementStep] = tableDef.Columns[i].AutoIncrementStep;
				newRow[SchemaScript.FieldColumnName] = tableDef.Columns[i].ColumnName;
				newRow[SchemaScript.FieldDataType] = OracleDbManager.TranslateDataType(tableDef.GetOracleType(i)) ;
				newRow[SchemaScript.FieldDefaultValue] = tableDef.Columns[i].DefaultValue;
				newRow[SchemaScript.FieldMaxLength] = tableDef.GetFieldLength(i);
				newRow[SchemaScript.FieldPrecision] = tableDef.GetPrecision(i);
				newRow[SchemaScript.FieldUnique] = tableDef.Columns[i].Unique;
				schemaScript.Tables[SchemaScript.TableColumn].Rows.Add(newRow);
			}
		}
		/// <summary>
		/// Filters column rows by exact table name and joins them into one CREATE TABLE statement.
		/// For example, user APP, tablespace TS, a non-null ID with precision "10,0" and a nullable
		/// NAME VARCHAR2 of length 50 give "CREATE TABLE APP.ORDERS(ID NUMBER (10,0) NOT NULL ,NAME
		/// VARCHAR2  ( 50 ) ) TABLESPACE TS".
		/// </summary>
		protected string BuildCreateTableScript(string tableName)
		{
			DataView dvTableColumn = new DataView();
			dvTableColumn.Table = schemaScript.Tables[SchemaScript.TableColumn]; 
			dvTableColumn.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";
			
			string sqlCommand = "CREATE TABLE " + this.userName + "." + tableName + "(";
			for(int i=0;i<dvTableColumn.Count;i++)
			{
				if(Convert.ToBoolean(dvTableColumn[i][SchemaScript.FieldAllowDBNull].ToString()) == true)
				{
					// field allowed null
					sqlCommand+=dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
						+ " "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
						+" "
						+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
						+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
						+ ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString())
						+",";
				}
				else
				{
					// field not allowed null
					sqlCommand+=dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
						+ " "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
						+" "
						+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
						+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
						+ " NOT NULL "
						+ ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString())
						+ ",";
				}
			}
			// remove the rightmost comma
			sqlCommand=sqlCommand.Substring(0,sqlCommand.Length-1);
			sqlCommand+=")";
			sqlCommand=sqlCommand+" TABLESPACE "+this.tableSpaceName;

			return sqlCommand;
		}

		/// <summary>
		/// Disposes any previous script, starts an empty one and appends every table of the input
		/// in order. Each table must be a DataTableBase; any other type makes the cast throw, which
		/// is shown and returns false.
		/// </summary>
		protected bool BuildSchemaScript(DataSet schemaScript)
		{
			try
			{
				if(SchemaScript != null)
					SchemaScript.Dispose();
			
				// Instantiate new object of schemaScript class
				SchemaScript = new SchemaScript();
                
				DataTableBase dtTable;
				for(int tb=0; tb<schemaScript.Tables.Count; tb++)
				{
					dtTable = (DataTableBase)schemaScript.Tables[tb];
					// update schemaScript table structure
					this.AppendTableToSchemaScript(dtTable);
					// update schemaScript primary key structure
					this.AppendPrimaryKeyToSchemaScript(dtTable);
				}
 
				return true;
			}
			catch(Exception Xcp)
			{
				MessageBox.Show(Xcp.Message+"\n"+Xcp.StackTrace,"DatabaseValidator.BuildSchemaScript",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
		}
		/// <summary>
		/// Opens its own user connection, separate from the one ValidateTable holds. For each
		/// defined column it looks the column up in user_tab_columns by uppercased table and column
		/// names. An existing column is dropped and re-added, modified or left alone; a missing
		/// column is added.
		/// </summary>
		protected void AlterColumn(string tableName)
		{
			DataView dvTableColumn= new DataView();

			OracleConnection oraDbCn = new OracleConnection(GetConnectionString());
			oraDbCn.Open();

			OracleCommand oraCmdExec=new OracleCommand();
			oraCmdExec.CommandType=CommandType.Text;
			oraCmdExec.Connection=oraDbCn;
			OracleDataReader oraReader=null;

			dvTableColumn.Table = schemaScript.Tables[SchemaScript.TableColumn]; 
			dvTableColumn.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";
            

			// Each column costs one lookup and at most two DDL statements. An OracleException in
			// an ADD or MODIFY is shown and the loop moves on to the next column.
			for(int i=0;i<dvTableColumn.Count;i++)
			{
				string sqlCommand;
				sqlCommand="select column_name,nullable from user_tab_columns where table_name = :tableName and column_name = :columnName";
				oraCmdExec.CommandText=sqlCommand;
				oraCmdExec.Parameters.AddWithValue("tableName", tableName.ToUpper());
				oraCmdExec.Parameters.AddWithValue("columnName", dvTableColumn[i][SchemaScript.FieldColumnName].ToString().ToUpper());
				oraReader=oraCmdExec.ExecuteReader();
				// Parameters are cleared right after the query runs, so the DDL issued next
				// carries no bind values and the next lookup does not add a second pair.
				oraCmdExec.Parameters.Clear();

				if(oraReader.Read()) //  column exists--> now alter the column
				{
					// The DROP COLUMN sits outside the try below, so its failure leaves this
					// method and ends ValidateTable with false.
					if(overwriteExistingColumn)
					{
						// drop the column first
						oraCmdExec.CommandText = "ALTER TABLE "+this.userName+"."+tableName+""
							+" DROP COLUMN "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString();
						oraCmdExec.ExecuteNonQuery();

						try
						{
							if(Convert.ToBoolean(dvTableColumn[i][SchemaScript.FieldAllowDBNull].ToString()) == true)
							{
								oraCmdExec.CommandText = "ALTER TABLE "+this.userName+"."+tableName+""
									+" ADD "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
									+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
									+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
									+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
									+" NULL "
									+ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString());
							}
							else
							{
								oraCmdExec.CommandText = "ALTER TABLE "+this.userName+"."+tableName+""
									+" ADD "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
									+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
									+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
									+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
									+ " NOT NULL "
									+ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString());
							}
							oraCmdExec.ExecuteNonQuery();
						}
						catch(OracleException e1)
						{
							MessageBox.Show(oraCmdExec.CommandText+"\n"+e1.StackTrace,"DatabaseValidator.AlterColumn",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						try
						{
							// An existing column whose defined type is VARCHAR2 is left exactly as
							// it is.
							if (dvTableColumn[i][SchemaScript.FieldDataType].ToString()==OracleTypeVarChar)
							{
							}
							else
							{
								sqlCommand = "";
								// modify existing column(s)
								if(Convert.ToBoolean(dvTableColumn[i][SchemaScript.FieldAllowDBNull].ToString()) == true)
								{
									sqlCommand = "ALTER TABLE "+this.userName+"."+tableName+""
										+ " MODIFY( "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
										+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
										+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
										+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString());
									// NULL or NOT NULL is added only when the dictionary's
									// NULLABLE flag differs, because Oracle raises an error when
									// MODIFY sets the nullability a column already has. For
									// example, PRICE NUMBER "10,2", nullable in the definition but
									// "N" in the database, gives "ALTER TABLE APP.ORDERS MODIFY(
									// PRICE NUMBER(10,2) NULL)".
									if(oraReader["NULLABLE"].ToString()=="N")
										sqlCommand +=" NULL";
									sqlCommand +=")";
									oraCmdExec.CommandText = sqlCommand;
								}
								else
								{
									sqlCommand = "ALTER TABLE "+this.userName+"."+tableName+""
										+" MODIFY( "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
										+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
										+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
										+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString());
									if(oraReader["NULLABLE"].ToString()=="Y")
										sqlCommand +=" NOT NULL";
									sqlCommand +=")";
									oraCmdExec.CommandText = sqlCommand;
								}
								oraCmdExec.ExecuteNonQuery();
							}		
						}
						catch(OracleException e1)
						{
							MessageBox.Show(oraCmdExec.CommandText+"\n"+e1.StackTrace,"DatabaseValidator.AlterColumn",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}

				}
				else
				{
					try
					{
						if(Convert.ToBoolean(dvTableColumn[i][SchemaScript.FieldAllowDBNull].ToString()) == true)
						{
							oraCmdExec.CommandText = "ALTER TABLE "+this.userName+"."+tableName+""
								+" ADD "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
								+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
								+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
								+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
								+ " NULL "
								+ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString());
						}
						else
						{
							oraCmdExec.CommandText = "ALTER TABLE "+this.userName+"."+tableName+""
								+" ADD "+ dvTableColumn[i][SchemaScript.FieldColumnName].ToString()
								+" "+dvTableColumn[i][SchemaScript.FieldDataType].ToString()
								+ ProcessMaxLength(dvTableColumn[i][SchemaScript.FieldMaxLength].ToString())
								+ ProcessPrecision(dvTableColumn[i][SchemaScript.FieldPrecision].ToString())
								+ " NOT NULL "
								+ProcessDefaultValue(dvTableColumn[i][SchemaScript.FieldDataType].ToString(),dvTableColumn[i][SchemaScript.FieldDefaultValue].ToString());
						}
						oraCmdExec.ExecuteNonQuery();
					}
					catch(OracleException e1)
					{
						MessageBox.Show(oraCmdExec.CommandText+"\n"+e1.StackTrace,"DatabaseValidator.AlterColumn",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
				// The reader stays open until here because the MODIFY branch reads its NULLABLE
				// value.
				oraReader.Close();
			}
			oraCmdExec.Dispose();
			oraDbCn.Close();
		}

		/// <summary>
		/// For each key defined on the table, it drops any existing constraint of that name and
		/// adds it again, so the column list from ProcessPrimaryKey is reapplied on every run. For
		/// example, PK_ORDERS on ORDER_ID and LINE_NO gives "ALTER TABLE APP.ORDERS ADD CONSTRAINT
		/// PK_ORDERS PRIMARY KEY ( ORDER_ID,LINE_NO ) USING INDEX TABLESPACE TS".
		/// </summary>
		protected void AlterPrimaryKey(string tableName)
		{
			DataView dvTablePrimaryKey;
		
			OracleConnection oraDbCn = new OracleConnection(GetConnectionString());
			oraDbCn.Open();

			OracleCommand oraCmdExec=new OracleCommand();
			oraCmdExec.CommandType=CommandType.Text;
			oraCmdExec.Connection=oraDbCn;
			OracleDataReader oraReader=null;

			dvTablePrimaryKey = new DataView();
			dvTablePrimaryKey.Table = schemaScript.Tables[SchemaScript.TablePrimaryKey]; 
			dvTablePrimaryKey.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";

			try
			{
				for(int i=0;i<dvTablePrimaryKey.Count;i++)
				{
					string sqlPkey;
					sqlPkey = "select * from user_constraints where constraint_Type = 'P' and table_name = :tableName and constraint_name = :constraintName";
					oraCmdExec.CommandText=sqlPkey;
					oraCmdExec.Parameters.AddWithValue("tableName", tableName.ToUpper());
					oraCmdExec.Parameters.AddWithValue("constraintName", dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString().ToUpper());
					oraReader=oraCmdExec.ExecuteReader();
					// Cleared before the DDL below for the same reason as in AlterColumn: the
					// ALTER statements have no bind variables.
					oraCmdExec.Parameters.Clear();
					if(oraReader.Read())  // primary key exists
					{
	
						try
						{
							oraCmdExec.CommandText="ALTER TABLE "+this.userName+"."+tableName+"" +
								" DROP CONSTRAINT "+dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString();
							oraCmdExec.ExecuteNonQuery();

							oraCmdExec.CommandText="ALTER TABLE "+this.userName+"."+tableName+" "+
								"ADD CONSTRAINT "
								+ dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString()
								+ " PRIMARY KEY ( "
								+this.ProcessPrimaryKey(dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString())
								+" ) USING INDEX TABLESPACE "+this.tableSpaceName;
							oraCmdExec.ExecuteNonQuery();
						}
						catch(OleDbException e1)
						{
							if(e1.ErrorCode == -2147217900)
							{}
							else
								MessageBox.Show(oraCmdExec.CommandText+"\n"+e1.StackTrace,"DatabaseValidator.AlterPrimaryKey",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						try
						{
							oraCmdExec.CommandText="ALTER TABLE "+this.userName+"."+tableName+" "+
								"ADD CONSTRAINT "
								+ dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString()
								+ " PRIMARY KEY ( "
								+this.ProcessPrimaryKey(dvTablePrimaryKey[i][SchemaScript.FieldPrimaryKeyName].ToString())
								+" ) USING INDEX TABLESPACE "+this.tableSpaceName;
							oraCmdExec.ExecuteNonQuery();
						}
						catch(OleDbException e1)
						{
							if(e1.ErrorCode == -2147217900)
							{}
							else
								MessageBox.Show(oraCmdExec.CommandText+"\n"+e1.StackTrace,"DatabaseValidator.AlterPrimaryKey",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					oraReader.Close();
				}
			}
			catch(Exception ex)
			{
				// An exception reaching here stops the remaining key rows of this table. It is
				// shown, and the method still closes the command and connection below.
				MessageBox.Show(oraCmdExec.CommandText+"\n"+ex.Message+"\n"+ex.StackTrace,"DatabaseValidator.AlterPrimaryKey",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

			oraCmdExec.Dispose();
			oraDbCn.Close();
		}
		
		/// <summary>
		/// Used only by Create and TestSchema, which need rights the new user does not have. The
		/// format is "User ID=&lt;admin&gt;; Password=&lt;adminPassword&gt;; Data
		/// Source=&lt;dataSource&gt;".
		/// </summary>
		public string GetAdminConnectionString()
		{
			return "User ID=" + admin + "; Password=" + adminPassword + "; Data Source=" + dataSource;
		}
		/// <summary>
		/// Every step after Create connects through this string, so the user Create makes, or an
		/// existing one with these credentials, must exist before Update or ExecuteScript runs.
		/// </summary>
		public string GetConnectionString()
		{
			return "User ID=" + this.userName + "; Password=" + this.password + "; Data Source=" + dataSource;
		}
		/// <summary>
		/// Null or empty values give no clause, and DBNull read from a row turns into "" through
		/// ToString. The Bit type always gives " DEFAULT 0". Any other value goes into the SQL
		/// exactly as written, so text defaults need their own quotes.
		/// </summary>
		protected string ProcessDefaultValue(string dataType,object DefaultValue)
		{
			if(DefaultValue != null)
				if(DefaultValue.ToString() != "")
					if(dataType == OracleDbManager.OracleTypeBit)
						return " DEFAULT 0";
					else
					return " DEFAULT "+DefaultValue.ToString(); 
				else
					return "";
			else 
				return "";
		}
		/// <summary>
		/// For example, 50 gives " ( 50 ) ". Zero or negative values give no length clause.
		/// </summary>
		protected string ProcessMaxLength(int MaxLength)
		{
			if(MaxLength>0)
				return " ( "+MaxLength.ToString() +" ) ";
			else 
				return "";
		}
		/// <summary>
		/// Non-numeric text, including "", gives no clause. Text that IsNumeric accepts but
		/// Convert.ToInt32 rejects, such as "5.5", throws a FormatException.
		/// </summary>
		protected string ProcessMaxLength(string MaxLength)
		{
			if(Information.IsNumeric(MaxLength))
				return ProcessMaxLength(Convert.ToInt32(MaxLength));
			else 
				return "";
		}
		/// <summary>
		/// Splits at the first comma found from index 1 onward. For example, "10,2" gives pos1 = 2,
		/// numeral "10" and decimal "2", and returns "(10,2)". "10," returns "" because the empty
		/// scale is not numeric. A non-empty string with no comma after its first character makes
		/// Substring throw, so precision must be "" or "p,s".
		/// </summary>
		protected string ProcessPrecision(string Precision)
		{
			if(Precision =="")
				return "";
			
			int pos1 = Precision.IndexOf(",",1);
			string strNumeral="";
			string strDecimal="";
			strNumeral = Precision.Substring(0,pos1);
			strDecimal = Precision.Substring(pos1+1, Precision.Length-pos1-1);
			if(Information.IsNumeric(strNumeral) && Information.IsNumeric(strDecimal))
				return "("+strNumeral+","+strDecimal+")";
			else
				return "";
		}
		/// <summary>
		/// Joins the key's column names with commas in row order, for example "ORDER_ID,LINE_NO". A
		/// key with no column rows gives "".
		/// </summary>
		protected string ProcessPrimaryKey(string PrimaryKeyName)
		{
			string PrimaryKey="";
			
			DataView dvTablePrimaryKeyColumn = new DataView();
			dvTablePrimaryKeyColumn.Table = schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn]; 
			dvTablePrimaryKeyColumn.RowFilter = SchemaScript.FieldPrimaryKeyName + "='" + PrimaryKeyName + "'";
			
			for(int i=0;i<dvTablePrimaryKeyColumn.Count;i++)
			{
				PrimaryKey+=dvTablePrimaryKeyColumn[i][SchemaScript.FieldColumnName].ToString()+",";
			}

			if(PrimaryKey.Length>0)
				PrimaryKey= PrimaryKey.Substring(0,PrimaryKey.Length-1);

			return PrimaryKey;
		}
		/// <summary>
		/// Every OracleType not listed here returns null, and that null is stored as the column
		/// row's data type.
		/// </summary>
		protected static string TranslateDataType(OracleType dataType)
		{
			if(dataType== OracleType.BFile)
				return OracleDbManager.OracleTypeBFile;     
			else if(dataType== OracleType.Blob)
				return OracleDbManager.OracleTypeBlob;      
			else if(dataType== OracleType.Byte)
				return OracleDbManager.OracleTypeByte;      
			else if(dataType== OracleType.Char)
				return OracleDbManager.OracleTypeChar;      
			else if(dataType== OracleType.Clob)
				return OracleDbManager.OracleTypeClob;      
			else if(dataType== OracleType.Cursor)
				return OracleDbManager.OracleTypeCursor;    
			else if(dataType== OracleType.DateTime)
				return OracleDbManager.OracleTypeDateTime;  
			else if(dataType== OracleType.Double)
				return OracleDbManager.OracleTypeDouble;    
			else if(dataType== OracleType.Float)
				return OracleDbManager.OracleTypeFloat;    
			else if(dataType== OracleType.Int16)
				return OracleDbManager.OracleTypeInt16;     
			else if(dataType== OracleType.Int32)
				return OracleDbManager.OracleTypeInt32;     
			else if(dataType== OracleType.Number)
				return OracleDbManager.OracleTypeNumber;    
			else if(dataType== OracleType.VarChar)
				return OracleDbManager.OracleTypeVarChar;   
			else 
				return null;
		}
		/// <summary>
		/// Uses its own user connection. The table is looked up in user_tables by uppercased name.
		/// A missing table is created; an existing one is recreated when overwriteExistingTable is
		/// set and otherwise altered column by column. Any exception is logged to the console and
		/// copied, with the failing statement, into errorMessage, and the method returns false.
		/// </summary>
		protected bool ValidateTable(string tableName,ref string errorMessage)
		{
			OracleConnection oraDbCn = new OracleConnection(GetConnectionString());
            oraDbCn.Open();
            
			string sqlScript = "select table_name from user_tables where table_name = :tableName";
			OracleCommand oraCmdExec=new OracleCommand();
			oraCmdExec.CommandText=sqlScript;
			oraCmdExec.Connection=oraDbCn;
			oraCmdExec.Parameters.AddWithValue("tableName", tableName.ToUpper());
			OracleDataReader oraReader=null;

			// executes the sql query
			try
			{
				oraReader=oraCmdExec.ExecuteReader();
				oraCmdExec.Parameters.Clear();
				if(!oraReader.Read()) // the table doesn't exist --> create it
				{
					oraCmdExec.CommandType=CommandType.Text;
					oraCmdExec.CommandText=this.BuildCreateTableScript(tableName);
					oraCmdExec.ExecuteNonQuery();
				}
				else
				{
					if(overwriteExistingTable)
					{
						oraCmdExec.CommandType=CommandType.Text;
						oraCmdExec.CommandText="DROP TABLE "+userName+"."+tableName+"";
						oraCmdExec.ExecuteNonQuery();

						oraCmdExec.CommandText=this.BuildCreateTableScript(tableName);
						oraCmdExec.ExecuteNonQuery();
					}
					else
						this.AlterColumn(tableName);
				}
			}
			catch(Exception ex)
			{
				Console.WriteLine(oraCmdExec.CommandText+"\n"+ex.Message);
				// close connection and command object
				oraCmdExec.Dispose();
				oraDbCn.Close();
				errorMessage=ex.Message+"\n"+ex.StackTrace+"\n"+oraCmdExec.CommandText;
				return false;
			}

			// close connection and command object
			oraCmdExec.Dispose();
			oraDbCn.Close();

			return true;
		}
		/// <summary>
		/// Qualifies the table with tableSpaceName, which is the Schema value, while the create and
		/// alter statements qualify with userName. It connects as the user. A failure is shown and
		/// returns false.
		/// </summary>
		public bool DropTable(string tableName)
		{
			string sqlDropTable = "DROP TABLE "+tableSpaceName+"."+tableName;
			OracleConnection oraDbCn = null;

			try
			{
				oraDbCn = new OracleConnection(GetConnectionString());
				OracleCommand oraCmdExec=new OracleCommand(sqlDropTable,oraDbCn);
				oraDbCn.Open();
				oraCmdExec.ExecuteNonQuery();
				oraDbCn.Close();
				oraDbCn.Dispose();
			}
			catch(Exception xcp)
			{
				MessageBox.Show(sqlDropTable + "\n"+xcp.StackTrace,"OracleDbManager.DropTable",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				if(oraDbCn != null)
					oraDbCn.Close();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Connects with the caller's connection info instead of GetConnectionString. It first runs
		/// "select &lt;field&gt; from &lt;table&gt;" as a probe. Any failure of that probe, whether
		/// the column or table is missing or the connection fails, returns true as if there were
		/// nothing to drop. Only a failing DROP returns false.
		/// </summary>
		public bool DropColumn(string tableName,string fieldName, DbConnectionInfo dbConnectionInfo)
		{

			string sqlDropColumn = "Alter Table "+ tableName + " Drop (" + fieldName + ")";
			string sqlCheckColumn = "select "+fieldName+" from "+tableName;
			OracleConnection oraDbCn = null;

			try
			{
				oraDbCn = new OracleConnection(dbConnectionInfo.ConnectionString);
				OracleCommand oraCmdExec=new OracleCommand(sqlCheckColumn,oraDbCn);
				oraDbCn.Open();
				oraCmdExec.ExecuteNonQuery();
				oraCmdExec.Dispose();
				oraDbCn.Close();
			}
			catch
			{
				if(oraDbCn != null)
					oraDbCn.Close();
				return true;
			}
			try
			{
				oraDbCn = new OracleConnection(dbConnectionInfo.ConnectionString);
				OracleCommand oraCmdExec=new OracleCommand(sqlDropColumn,oraDbCn);
				oraDbCn.Open();
				oraCmdExec.ExecuteNonQuery();
				oraCmdExec.Dispose();
				oraDbCn.Close();
			}
			catch(Exception xcp)
			{
				MessageBox.Show(sqlDropColumn + "\n"+xcp.StackTrace,"OracleDbManager.DropColumn",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				oraDbCn.Close();
				return false;
			}
			return true;
		}
		#endregion Class member

	}
}
