/*
 * Keeps a SQL Server database in step with table definitions held as DataTableBase tables in a
 * DataSet, sending every command over OleDb. ValidateSchema sets the order of work.
 * BuildSchemaScript flattens the definitions into the shared static schemaScript as table, column
 * and primary-key rows. Create makes the catalog through the master connection if it is missing.
 * Update then creates, recreates or alters each table and rebuilds its key, and ExecuteScript runs
 * SQL statements read from XML script files. Backup and Restore act on the whole catalog through
 * master. Most failures show a message box and come back as false.
 */
namespace GarveVik.Database
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Data.OleDb;
	using System.IO;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using System.Xml;
	using Microsoft.VisualBasic;
	using GarveVik.Shared.DataAccess;

	/// <summary>
	/// The provider, admin, adminPassword and dataSource values used in the connection strings, and
	/// the static schemaScript, are not declared here, so they come from the DbManager base class.
	/// </summary>
	public class SqlServerDbManager : DbManager, IDbManager
	{
		/// <summary>
		/// These strings are pasted straight into the generated DDL as SQL Server type names, and
		/// TranslateDataType picks among them. They are public, static and writable, so changing
		/// one affects every instance and every later script.
		/// </summary>
		static public string OleDbTypeBigInt = "BigInt";
		static public string OleDbTypeBinary = "Binary";
		static public string OleDbTypeBit = "Bit";
		static public string OleDbTypeBSTR = "BSTR";
		static public string OleDbTypeChar = "Char";
		static public string OleDbTypeDateTime = "DateTime";
		static public string OleDbTypeDecimal = "Decimal";
		static public string OleDbTypeFloat = "Float";
		static public string OleDbTypeInteger = "Integer";
		static public string OleDbTypeMoney = "Money";
		static public string OleDbTypeNumeric = "Numeric";
		static public string OleDbTypeReal = "Real";		
		static public string OleDbTypeSmallInt = "SmallInt";
		static public string OleDbTypeText = "Text";
		static public string OleDbTypeTinyInt = "TinyInt";		
		static public string OleDbTypeVarChar = "VarChar";
		/// <summary>
		/// When true, ValidateTable drops an existing table and creates it again, which loses its
		/// rows. When false, it alters the table column by column. The flag is static, so all
		/// instances share it.
		/// </summary>
		protected static bool overwriteExistingTable;
		/// <summary>
		/// When true, AlterColumn drops an existing column and adds it again with its default,
		/// which loses the column's data. When false, it issues ALTER COLUMN instead.
		/// </summary>
		protected static bool overwriteExistingColumn;
		
		/// <summary>
		/// Holds the full path of the backup file, not a folder. Backup writes to this path, and
		/// Restore reads from it and takes the database file name from its last segment.
		/// </summary>
		protected string backupFolder = null;
		/// <summary>
		/// Name of the target database, exposed by both Schema and Catalog. It is concatenated
		/// unquoted into CREATE DATABASE, BACKUP and RESTORE, and into the Initial Catalog of
		/// GetConnectionString.
		/// </summary>
		protected string catalog;
		/// <summary>
		/// Catalog used for server-level work: checking which databases exist, creating a database,
		/// backing up and restoring.
		/// </summary>
		protected string catalogMaster;
		/// <summary>
		/// Path of an XML script file whose CreateDatabase entries ExecuteScript runs once after
		/// Create has made a new database.
		/// </summary>
		protected string finalizeCreateScript = null;		
		/// <summary>
		/// Path of an XML script file whose UpdateDatabase entries ExecuteScript runs on every
		/// call, whenever the file exists.
		/// </summary>
		protected string finalizeUpdateScript = null;
		/// <summary>
		/// Create sets this flag when the catalog was missing, and ExecuteScript clears it.
		/// Together they keep the create script to the call that follows a fresh creation.
		/// </summary>
		protected bool executeFinalizeCreateScriptIsPending;

		public SqlServerDbManager() : base()
		{
			catalogMaster = "MASTER";
			executeFinalizeCreateScriptIsPending = false;		
		}

		/// <summary>
		/// Gives the shared schemaScript an empty SchemaScript before any instance is used, so the
		/// Append methods and Update find their tables even before BuildSchemaScript replaces it.
		/// </summary>
		static SqlServerDbManager()
		{
			schemaScript = new SchemaScript();
		}

		public string BackupFolder
		{
			get{ return backupFolder;}
			set{ backupFolder = value;}
		}		

		/// <summary>
		/// Schema is a second name for Catalog; both read and write the same catalog field.
		/// </summary>
		public string Schema
		{
			get{ return catalog;}
			set{ catalog = value;}
		}

		/// <summary>
		/// Reads and writes the static field, so setting it on one instance changes it for all
		/// instances.
		/// </summary>
		public SchemaScript SchemaScript
		{
			get{ return schemaScript;}
			set{ schemaScript = value;}
		}

		public string Catalog
		{
			get{ return catalog;}
			set{ catalog = value;}
		} 

		public string CatalogMaster
		{
			get{ return catalogMaster;}
			set{ catalogMaster = value;}
		} 

		public string FinalizeCreateScript
		{
			get{ return finalizeCreateScript;}
			set{ finalizeCreateScript = value;}
		}

		public string FinalizeUpdateScript
		{
			get{ return finalizeUpdateScript;}
			set{ finalizeUpdateScript = value;}
		}

		/// <summary>
		/// Runs BACKUP DATABASE over a master connection, writing catalog to the file at
		/// backupFolder. It returns false, after a message box, when the command fails, and returns
		/// false quietly when catalog is empty.
		/// </summary>
		public bool Backup()
		{
			string sql;
			OleDbCommand cmd;
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = GetSqlServerMasterConnectionString();
			cn.Open();

			// The empty check runs after Open. Open sits outside the try, so a failure to connect
			// throws to the caller instead of returning false.
			if (catalog == "") { cn.Close(); return false; }

			try
			{
				//backing up database
				cmd = new OleDbCommand();
				cmd.Connection = cn;

				// Only the path is escaped. For example, catalog Sales with backupFolder
				// C:\Bak\Sales'1.bak gives BACKUP Database Sales to disk = 'C:\Bak\Sales''1.bak'.
				sql = "BACKUP Database " + catalog + " to disk = '" + EscapeLiteral(backupFolder) + "'";
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
			catch ( Exception ex )
			{
				MessageBox.Show( ex.Message + "\n" + ex.StackTrace ,"Backup Database ",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				cn.Close();
				return false;
			}

			cmd.Dispose();
			cn.Close();
			return true;			
		}

		/// <summary>
		/// Returns true when TestSchema finds the catalog or CREATE DATABASE succeeds. An
		/// OleDbException with error code -2147217900 also returns true, and any other
		/// OleDbException returns false. Exceptions of other types propagate, and ValidateSchema
		/// catches them.
		/// </summary>
		public bool Create()
		{
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = GetSqlServerMasterConnectionString();
			cn.Open();

			if (!TestSchema(catalog))
			{
				// The pending flag is set before the command runs, so it stays set even when
				// CREATE DATABASE fails.
				executeFinalizeCreateScriptIsPending = true;

				try
				{
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = cn;
					cmd.CommandText = "CREATE DATABASE " + catalog;
					cmd.ExecuteNonQuery();
					cmd.Dispose();
					cn.Close();
				}
				catch (OleDbException ex)
				{					
					if (ex.ErrorCode == -2147217900) 
						cn.Close();
					else
					{
						cn.Close();
						return false;
					}
				}
			}			
			cn.Close();
			return true;
		}

		/// <summary>
		/// Passes the result of BuildSchemaScriptFromAssembly for the given files to
		/// ValidateSchema, which runs the whole build, create, update and script sequence. The
		/// error text is discarded, so only the boolean reaches the caller.
		/// </summary>
		public bool Create(string[] assemblyFile)
		{
			string errorMessage = null;
			return ValidateSchema(	BuildSchemaScriptFromAssembly(assemblyFile), ref errorMessage);			
		}

		/// <summary>
		/// Restores backupFolder's file over catalog with REPLACE, moving the data and log files
		/// into the folder that holds master's data file. Example: for D:\Bak\Sales.bak, with
		/// master at C:\Data\master.mdf, the targets are C:\Data\Sales.mdf and
		/// C:\Data\Sales_log.ldf. If C:\Data\Sales.mdf already exists, they become SalesBackup.mdf
		/// and SalesBackup_log.ldf.
		/// </summary>
		public bool Restore()	
		{
			string sql, mdfFilePath = "", backupFileName = "";
			OleDbConnection myConnection = null;
			try
			{
				//get backup file name
				if (backupFolder != "")
					backupFileName = backupFolder.Substring(1 + backupFolder.LastIndexOf("\\"), backupFolder.Length - backupFolder.LastIndexOf("\\") - 1);
				// This also runs when backupFolder is empty, and for a name without a dot.
				// LastIndexOf then returns -1 and Substring throws; the catch below shows the
				// error and returns false.
				backupFileName = backupFileName.Substring(0, backupFileName.LastIndexOf("."));
				
				//get master primary file name 
				sql = "Select filename From sysdatabases Where Name='master'";
				myConnection = new OleDbConnection( GetSqlServerMasterConnectionString() );
				OleDbCommand myCommand = new OleDbCommand(sql, myConnection);
				
				myConnection.Open();

				OleDbDataReader myReader = myCommand.ExecuteReader();
				if (myReader.Read()) mdfFilePath = myReader.GetString(0);
				myCommand.Dispose();
				myReader.Close();
				// Keeps only the folder of master's file, without a trailing backslash, because
				// the backslash is added again when the target paths are built.
				if (mdfFilePath != "") mdfFilePath = mdfFilePath.Substring(0, mdfFilePath.LastIndexOf("\\"));
				//reading header of file, to know the logical name
				sql = "restore filelistonly from disk = '" + EscapeLiteral(backupFolder) + " '";
				OleDbCommand myCommand2 = new OleDbCommand(sql, myConnection);
				OleDbDataReader myReader2 = myCommand2.ExecuteReader();
				ArrayList logicalFileName = new ArrayList();

				// RESTORE FILELISTONLY returns one row per file in the backup, and column 0 holds
				// the logical name. The restore below moves entry 0 as the data file and entry 1
				// as the log file, so a backup listing fewer than two files throws and ends in
				// false.
				while (myReader2.Read())
				{
					logicalFileName.Add(myReader2.GetString(0));
				}
				myCommand2.Dispose();
				myReader2.Close();

				//construct mdf and ldf file name
				if (File.Exists(mdfFilePath + "\\" + backupFileName + ".mdf")) 
					backupFileName = backupFileName + "Backup";

				//restoring backup
				sql = "restore database " + catalog + 
					" from disk='" +  EscapeLiteral(backupFolder) + " 'with replace " + 
					",move '" + logicalFileName[0] + "' to '" + mdfFilePath + "\\" + backupFileName + ".mdf '" + 
					",move '" + logicalFileName[1] + "' to '" + mdfFilePath + "\\" + backupFileName + "_log.ldf '" ;
				// This runs on the master connection and overwrites the target database's existing
				// files.
				OleDbCommand myCommand3 = new OleDbCommand(sql, myConnection);
				myCommand3.ExecuteNonQuery();
				myCommand3.Dispose();
				myConnection.Close();
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show( e.Message + "\n" + e.StackTrace ,"Restore Database ",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				if (myConnection != null) myConnection.Close();
				return false;
			}
		}


		/// <summary>
		/// Returns true when master's sysdatabases has a row named schema; a null schema is
		/// searched as an empty name. An OleDbException shows a message and returns false, except
		/// for error code -2147217900, which still returns true.
		/// </summary>
		public bool TestSchema(string schema)
		{
			OleDbConnection cn = new OleDbConnection();
			cn.ConnectionString = GetSqlServerMasterConnectionString();

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = cn;
			OleDbDataReader dr = null;
		
			try
			{
				cn.Open();

				cmd.CommandText = "select * from sysdatabases where name=?";
				// OleDb binds ? placeholders by position, so the parameter name is only a label.
				cmd.Parameters.AddWithValue("@name", schema ?? "");

				// CloseConnection makes closing the reader close cn as well.
				dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if ( dr.Read() == false )
				{
					dr.Close();
					cmd.Dispose();
					cn.Close();
					return false;			
				}	
			}
			catch (OleDbException ex)
			{
				MessageBox.Show(ex.Message + ":" + ex.StackTrace);
				if (ex.ErrorCode == -2147217900) 
					cn.Close();
				else
				{
					cn.Close();
					return false;
				}
			}
			
			if (dr != null) dr.Close();
			cmd.Dispose();
			cn.Close();
			return true;
		}

		/// <summary>
		/// Each table gets its columns fixed first and its primary key second, because the key
		/// needs its columns to exist. The first table that fails stops the rest and returns
		/// false.
		/// </summary>
		public bool Update()
		{
			string errorMessage = null;

			DataView dvTable = new DataView();
			// Reads the table list from the shared schemaScript, so BuildSchemaScript must have
			// filled it first; ValidateSchema keeps that order.
			dvTable.Table = schemaScript.Tables[SchemaScript.TableTable];

			if (dvTable.Count > 0)
			{
				for (int idx = 0; idx < dvTable.Count; idx ++)
				{				
					if (!ValidateTable(dvTable[idx][SchemaScript.FieldTableName].ToString(), ref errorMessage)) return false;
					// The key step's outcome is not checked: AlterPrimaryKey reports its own
					// errors in message boxes and never makes Update return false.
					AlterPrimaryKey(dvTable[idx][SchemaScript.FieldTableName].ToString());
				}
			}
			return true;
		}

		/// <summary>
		/// Steps run in a fixed order: fill the schema rows, make sure the database exists, shape
		/// the tables, then run scripts. The first step to return false stops the chain. This
		/// overload leaves errorMessage unchanged and reports exceptions in a message box.
		/// </summary>
		public bool ValidateSchema(string[] assemblyFile, ref string errorMessage)
		{
			try
			{
				if (!BuildSchemaScript(BuildSchemaScriptFromAssembly(assemblyFile))) return false;
				if (!Create()) return false;
				if (!Update()) return false;
				if (!ExecuteScript()) return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "SqlServerDbManager.ValidateSchema",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the same sequence as the assembly overload, but writes an exception's message and
		/// stack trace into errorMessage instead of showing them. A false returned by a step leaves
		/// errorMessage untouched, because Update keeps its own local message.
		/// </summary>
		public bool ValidateSchema(DataSet schemaScript, ref string errorMessage)
		{
		
			try
			{
				if (!BuildSchemaScript(schemaScript)) return false;
				if (!Create()) return false;
				if (!Update()) return false;
				if (!ExecuteScript()) return false;
			}
			catch (Exception ex)
			{					
				errorMessage = ex.Message + "\n" + ex.StackTrace;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Adds one TablePrimaryKey row for the key and one TablePrimaryKeyColumn row per key
		/// column, in key order. ProcessPrimaryKey later joins the column rows by key name alone,
		/// so key names must be unique across tables. A null PrimaryKeyName adds nothing.
		/// Exceptions are shown and swallowed, so BuildSchemaScript continues.
		/// </summary>
		public void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef)
		{
			DataRow dr;
			int idx = 0;

			try
			{
				if (tableDef.PrimaryKeyName == null) return;

				dr = schemaScript.Tables[SchemaScript.TablePrimaryKey].NewRow();
				dr[SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
				dr[SchemaScript.FieldTableName] = tableDef.TableName;
				schemaScript.Tables[SchemaScript.TablePrimaryKey].Rows.Add(dr);

				for (idx = 0; idx < tableDef.PrimaryKey.Length; idx++)
				{
					dr = schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn].NewRow();
					dr[SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
					dr[SchemaScript.FieldColumnName] = tableDef.PrimaryKey[idx].ColumnName;
					schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn].Rows.Add(dr);
				}							
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + tableDef.PrimaryKeyName,"DatabaseValidator.AppendPrimaryKeyToSchemaScript",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
		}

		/// <summary>
		/// Adds one TableTable row for the table and one TableColumn row per column. The column row
		/// carries nullability, identity settings, uniqueness, and the DDL type name from
		/// TranslateDataType. It also takes the default value, length and precision from the
		/// table's own helpers; the DDL builders later read these rows back.
		/// </summary>
		public void AppendTableToSchemaScript(DataTableBase tableDef)
		{
			DataRow dr = schemaScript.Tables[SchemaScript.TableTable].NewRow();
			dr[SchemaScript.FieldTableName] = tableDef.TableName;
			schemaScript.Tables[SchemaScript.TableTable].Rows.Add(dr);

			//column
			for (int idx = 0; idx < tableDef.Columns.Count; idx ++)
			{
				dr = schemaScript.Tables[SchemaScript.TableColumn].NewRow();
				dr[SchemaScript.FieldTableName] = tableDef.TableName;
				dr[SchemaScript.FieldAllowDBNull] = tableDef.Columns[idx].AllowDBNull;
				dr[SchemaScript.FieldAutoIncrement] = tableDef.Columns[idx].AutoIncrement;
				dr[SchemaScript.FieldAutoIncrementSeed] = tableDef.Columns[idx].AutoIncrementSeed;
				dr[SchemaScript.FieldAutoIncrementStep] = tableDef.Columns[idx].AutoIncrementStep;
				dr[SchemaScript.FieldColumnName] = tableDef.Columns[idx].ColumnName;
				dr[SchemaScript.FieldDataType] = TranslateDataType(tableDef.GetOleDbType(idx));				
				dr[SchemaScript.FieldDefaultValue] = tableDef.GetDefaultValue(idx);
				dr[SchemaScript.FieldMaxLength] = tableDef.GetFieldLength(idx);
				dr[SchemaScript.FieldPrecision] = tableDef.GetPrecision(idx);
				dr[SchemaScript.FieldUnique] = tableDef.Columns[idx].Unique;
				schemaScript.Tables[SchemaScript.TableColumn].Rows.Add(dr);
			}
		}

		/// <summary>
		/// Handles each scripted column of tableName in one of three ways. An existing column is
		/// dropped and re-added with its default when overwriteExistingColumn is set, or else
		/// altered in place without a default. A missing column is added with its default. An OleDb
		/// error on one column shows a warning and the loop moves on. At the end the method closes
		/// the connection it was given.
		/// </summary>
		protected void AlterColumn(string tableName, OleDbConnection cnn)
		{
			if (cnn.State != ConnectionState.Open)					
				cnn.Open();

			DataView dv = new DataView();
			DataTable dt;
			OleDbCommand cmd = new OleDbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.Connection = cnn;
			dv.Table = schemaScript.Tables[SchemaScript.TableColumn];
			// tableName is placed inside a quoted filter literal, so it must not contain a single
			// quote.
			dv.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";
			for(int i = 0 ; i < dv.Count; i ++)
			{
				// The restriction array matches catalog, schema, table and column, so any returned
				// row means the column already exists.
				dt = cmd.Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,new Object[] {null,null,tableName, dv[i][SchemaScript.FieldColumnName].ToString()});
				if(dt.Rows.Count > 0)
					if(overwriteExistingColumn == true)
					{
						// The DROP runs outside the inner try, so a failed drop leaves this method
						// and makes ValidateTable return false.
						cmd.CommandText = "ALTER TABLE [" + tableName +  "] DROP COLUMN " + dv[i][SchemaScript.FieldColumnName].ToString();
						cmd.ExecuteNonQuery();
					
						try
						{
							if(Convert.ToBoolean(dv[i][SchemaScript.FieldAllowDBNull].ToString()))
							{
								cmd.CommandText = "ALTER TABLE [" + tableName + "] ADD [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) + ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString())+ " NULL " + ProcessDefaultValue(dv[i][SchemaScript.FieldDataType].ToString(),dv[i][SchemaScript.FieldDefaultValue].ToString());
							}
							else
							{
								cmd.CommandText = "ALTER TABLE [" + tableName + "] ADD [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) + ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString())+ " NOT NULL " + ProcessDefaultValue(dv[i][SchemaScript.FieldDataType].ToString(),dv[i][SchemaScript.FieldDefaultValue].ToString());
							}
							// Only the type after the column name becomes "image".
							cmd.CommandText = cmd.CommandText.Replace("] " + OleDbTypeBinary,"] image");
							cmd.ExecuteNonQuery();
						}
						catch (OleDbException ex)
						{
							MessageBox.Show(cmd.CommandText + "\n" + ex.StackTrace, "DatabaseValidator.AlterColumn",MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
					else
					{
						try
						{			
							// Existing Text and Binary columns are left unchanged; the empty
							// branch does nothing for them.
							if(dv[i][SchemaScript.FieldDataType].ToString() == OleDbTypeText || dv[i][SchemaScript.FieldDataType].ToString() == OleDbTypeBinary)
							{
							}
							else
							{
								if(Convert.ToBoolean(dv[i][SchemaScript.FieldAllowDBNull].ToString()))
								{
									// Example: a nullable VarChar column Name with MaxLength "50"
									// and an empty precision gives ALTER TABLE [Customer] ALTER
									// COLUMN [Name] VarChar ( 50 )  NULL.
									cmd.CommandText = "ALTER TABLE [" + tableName + "] ALTER COLUMN [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) + ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString()) + " NULL";
								}
								else
								{
									cmd.CommandText = "ALTER TABLE [" + tableName + "] ALTER COLUMN [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) +ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString()) + " NOT NULL";
								}
								cmd.CommandText = cmd.CommandText.Replace("] " + OleDbTypeBinary,"] image");
								cmd.ExecuteNonQuery();
							}
						
						}
						catch (OleDbException ex)
						{
							MessageBox.Show(cmd.CommandText + "\n" + ex.StackTrace, "DatabaseValidator.AlterColumn",MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				else
				{
					try
					{
						if(Convert.ToBoolean(dv[i][SchemaScript.FieldAllowDBNull].ToString()))
						{
							// The default travels with ADD. If SQL Server rejects a NOT NULL
							// column without a default on a table that has rows, the error is
							// shown and the next column is tried.
							cmd.CommandText = "ALTER TABLE [" + tableName + "] ADD [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) +ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString()) + " NULL " + ProcessDefaultValue(dv[i][SchemaScript.FieldDataType].ToString(),dv[i][SchemaScript.FieldDefaultValue].ToString());
						}
						else
						{
							cmd.CommandText = "ALTER TABLE [" + tableName + "] ADD [" + dv[i][SchemaScript.FieldColumnName].ToString() + "] " + dv[i][SchemaScript.FieldDataType].ToString() + ProcessMaxLength(dv[i][SchemaScript.FieldMaxLength].ToString()) +ProcessPrecision(dv[i][SchemaScript.FieldPrecision].ToString()) + " NOT NULL " + ProcessDefaultValue(dv[i][SchemaScript.FieldDataType].ToString(),dv[i][SchemaScript.FieldDefaultValue].ToString());
						}
						cmd.CommandText = cmd.CommandText.Replace("] " + OleDbTypeBinary,"] image");
						cmd.ExecuteNonQuery();
					}
					catch (OleDbException ex)
					{
						MessageBox.Show(cmd.CommandText + "\n" + ex.StackTrace, "DatabaseValidator.AlterColumn",MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			cmd.Dispose();
			cnn.Close();
		}
	
		/// <summary>
		/// Opens its own connection to catalog and handles each key row scripted for tableName. If
		/// Table_Constraints already lists a constraint of that name, the key is dropped and added
		/// again; otherwise it is added. OleDb error code -2147217900 is ignored silently, and
		/// other errors show a warning. Nothing is returned, so callers cannot see a failure.
		/// </summary>
		protected void AlterPrimaryKey(string tableName)
		{

			DataTable dt;
			DataView dv;

			OleDbConnection cnn  = new OleDbConnection(GetConnectionString());

			cnn.Open();

			OleDbCommand cmd = new OleDbCommand();
			cmd.CommandType = CommandType.Text;
			cmd.Connection = cnn;
			dv = new DataView();
			dv.Table = schemaScript.Tables[SchemaScript.TablePrimaryKey];
			dv.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";
			try
			{
				for(int i = 0 ; i < dv.Count; i ++)
				{
					// The third restriction of Table_Constraints is the constraint name, so the
					// lookup matches by key name and not by table.
					dt = cmd.Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Table_Constraints,new Object[] {null ,null,dv[i][SchemaScript.FieldPrimaryKeyName].ToString()});
				
					if(dt.Rows.Count > 0)
					{
						try
						{						
							// An existing key is always dropped and rebuilt, even when unchanged.
							// If the drop fails, the ADD in the same try is skipped.
							cmd.CommandText = "ALTER TABLE [" + tableName +  "] DROP CONSTRAINT " + dv[i][SchemaScript.FieldPrimaryKeyName].ToString();
							cmd.ExecuteNonQuery();

						
							cmd.CommandText = "ALTER TABLE [" + tableName +  "] ADD CONSTRAINT " + dv[i][SchemaScript.FieldPrimaryKeyName].ToString() + " PRIMARY KEY ( " + ProcessPrimaryKey(dv[i][SchemaScript.FieldPrimaryKeyName].ToString()) + " )";
							cmd.ExecuteNonQuery();
						}
						catch (OleDbException ex)
						{
							if (ex.ErrorCode == -2147217900) {}
							else MessageBox.Show(cmd.CommandText + "\n" + ex.StackTrace, "DatabaseValidator.AlterPrimaryKey", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					
						}
					}
					else 
					{
						try
						{
							cmd.CommandText = "ALTER TABLE [" + tableName +  "] ADD CONSTRAINT " + dv[i][SchemaScript.FieldPrimaryKeyName].ToString() + " PRIMARY KEY ( " + ProcessPrimaryKey(dv[i][SchemaScript.FieldPrimaryKeyName].ToString()) + " )";
							cmd.ExecuteNonQuery();
						}
						catch (OleDbException ex)
						{
							if (ex.ErrorCode == -2147217900) {}
							else MessageBox.Show(cmd.CommandText + "\n" + ex.StackTrace, "DatabaseValidator.AlterPrimaryKey", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "DatabaseValidator.AlterPrimaryKey", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}		
			cmd.Dispose();
			cnn.Close();
		}

		/// <summary>
		/// Builds CREATE TABLE from the column rows of tableName, in row order. Example: a non-null
		/// Integer column Id with no length, precision or default gives CREATE TABLE [T] ([Id]
		/// Integer  NOT NULL ). With no column rows, the trim removes the opening parenthesis
		/// instead of a comma.
		/// </summary>
		protected string BuildCreateTableScript(string tableName)
		{
			DataView dv = new DataView();
			dv.Table = schemaScript.Tables[SchemaScript.TableColumn];
			dv.RowFilter = SchemaScript.FieldTableName + "='" + tableName + "'";

			string createTable = "CREATE TABLE [" + tableName + "] (";

			for (int idx = 0; idx < dv.Count; idx ++)
			{
				if(Convert.ToBoolean(dv[idx][SchemaScript.FieldAllowDBNull].ToString())) 
				{
					createTable = createTable + "[" + dv[idx][SchemaScript.FieldColumnName].ToString() + "] "
						+ dv[idx][SchemaScript.FieldDataType].ToString() + " "						
						+ ProcessMaxLength(dv[idx][SchemaScript.FieldMaxLength].ToString())
						+ ProcessPrecision(dv[idx][SchemaScript.FieldPrecision].ToString()) + " NULL " 
						+ ProcessDefaultValue(dv[idx][SchemaScript.FieldDataType].ToString(), dv[idx][SchemaScript.FieldDefaultValue].ToString()) + ",";
				}
				else
				{
					createTable = createTable + "[" + dv[idx][SchemaScript.FieldColumnName].ToString() + "] "
						+ dv[idx][SchemaScript.FieldDataType].ToString() + " "						
						+ ProcessMaxLength(dv[idx][SchemaScript.FieldMaxLength].ToString())
						+ ProcessPrecision(dv[idx][SchemaScript.FieldPrecision].ToString()) + " NOT NULL " 
						+ ProcessDefaultValue(dv[idx][SchemaScript.FieldDataType].ToString(), dv[idx][SchemaScript.FieldDefaultValue].ToString()) + ",";
				}
			}
			// Only a type directly after a closing bracket changes, so "[Data] Binary" becomes
			// "[Data] image".
			createTable = createTable.Replace("] " + OleDbTypeBinary,"] image");
			//to remove the lastcomma
			createTable = createTable.Substring(0, createTable.Length - 1);

			createTable = createTable + ")";

			return createTable;
	
		}

		/// <summary>
		/// Disposes the current shared SchemaScript and starts a new one, so earlier definitions
		/// are dropped. Only tables that are DataTableBase add rows, and other tables in the
		/// DataSet are ignored.
		/// </summary>
		protected bool BuildSchemaScript(DataSet dsScript)
		{
			try
			{
				if ( SchemaScript != null)
					SchemaScript.Dispose();

				SchemaScript = new SchemaScript();

				foreach (DataTable dt in dsScript.Tables)
				{
					DataTableBase dtb = dt as DataTableBase;
                    if (dtb != null)
                    {
						AppendTableToSchemaScript(dtb);
						AppendPrimaryKeyToSchemaScript(dtb);
					}
				}

				return true;				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "DatabaseValidator.BuildSchemaScript",MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;				
			}
		}
		
		/// <summary>
		/// The create script runs at most once, and only after Create() made a new database. The
		/// update script runs on every call if its file exists. A failure of either script makes
		/// the result false.
		/// </summary>
		protected bool ExecuteScript()
		{
			bool success = true;

			if (executeFinalizeCreateScriptIsPending)
			{
				if (File.Exists(FinalizeCreateScript))
				{
					DataSet ds = new DataSet();
					// ReadScriptXml fills the DataSet from the file; PerformExecuteScript then
					// reads each row's database type, execute-when and content.
					ReadScriptXml(ds, FinalizeCreateScript);
					success = PerformExecuteScript(	ds, ScriptExecuteWhenEnum.CreateDatabase);					
				}

				// Cleared even when the file is missing or the script failed, so a later call does
				// not retry the create script.
				executeFinalizeCreateScriptIsPending = false;
			}

			if (File.Exists(FinalizeUpdateScript))
			{
				DataSet ds1 = new DataSet();
				ReadScriptXml(ds1, FinalizeUpdateScript);
				// PerformExecuteScript sits on the left of &&, so the update script still runs
				// after a failed create script.
				success = PerformExecuteScript(	ds1, ScriptExecuteWhenEnum.UpdateDatabase) && success;				
			}
			return success;
		}

		/// <summary>
		/// Prohibits DTDs and sets no resolver, so a script file containing a DTD fails to load
		/// instead of being expanded. ReadXml builds the DataSet's tables from the file's elements.
		/// </summary>
		protected static void ReadScriptXml(DataSet ds, string fileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			using (XmlReader reader = XmlReader.Create(fileName, settings))
				ds.ReadXml(reader);
		}

		/// <summary>
		/// Runs, table by table and row by row, each entry whose database type is SQLServer or DTS
		/// and whose execute-when equals when. An empty DataSet returns true without connecting.
		/// Any exception stops the remaining entries and returns false, while statements already
		/// run stay applied, because no transaction is used here.
		/// </summary>
		protected bool PerformExecuteScript(DataSet dsScript, ScriptExecuteWhenEnum when)
		{
			OleDbConnection cnn = null;
			try
			{
				if (dsScript.Tables.Count > 0)
				{
					cnn  = new OleDbConnection(GetConnectionString());
					cnn.Open();
 
					OleDbCommand cmd = new OleDbCommand();
					cmd.Connection = cnn;

					for (int idx1 = 0; idx1 < dsScript.Tables.Count; idx1++)
					{
						for (int idx2 = 0; idx2 < dsScript.Tables[idx1].Rows.Count; idx2++)
						{
							if(	Convert.ToInt32(dsScript.Tables[idx1].Rows[idx2][DataTableScript.FieldDatabaseType]) == Convert.ToInt32(DatabaseTypeEnum.SQLServer) ||
								Convert.ToInt32(dsScript.Tables[idx1].Rows[idx2][DataTableScript.FieldDatabaseType]) == Convert.ToInt32(DatabaseTypeEnum.DTS))
							{
								if (Convert.ToInt32(dsScript.Tables[idx1].Rows[idx2][DataTableScript.FieldExecuteWhen]) == Convert.ToInt32(when))
								{
									// Takes the first three whitespace-separated words of the
									// script, and the table name among them gets the table name
									// prefix: the third word, or the second after UPDATE. For
									// example, with prefix "tf_", "CREATE TABLE Orders (Id int)"
									// runs as "CREATE TABLE tf_Orders (Id int)".
									Regex rx = new Regex(@"\w*\s\w*\s\w*\s" ,RegexOptions.IgnoreCase);
									string content = dsScript.Tables[idx1].Rows[idx2][DataTableScript.FieldContent].ToString();
									Match match = rx.Match(content);
									// Content without three words, each followed by whitespace, is
									// skipped without any error.
									if (match == null || match.Value == string.Empty)
									{
										continue;
									}

									// The match ends in whitespace, so the split gives a trailing
									// empty element; only the first three elements are used.
									string[] values = Regex.Split(match.Value, @"\s");
									if (values.Length < 3)
									{
										continue;
									}

									string sourceText = content;
									string oldText = values[0] + " " + values[1] + " " + values[2];
									string newText = values[0] + " " + values[1] + " " + DataTableBase.TableNamePrefix + values[2];
									if (values[0].ToUpper() == "UPDATE")
										newText = values[0] + " " + DataTableBase.TableNamePrefix + values[1] + " " + values[2];

									// Replace changes every occurrence of the three-word phrase in
									// the content, not just the first one.
									content = sourceText.Replace(oldText, newText);

									cmd.CommandText = content;
									cmd.CommandType = CommandType.Text;
									cmd.ExecuteNonQuery();
								}
							}
						}
					}
					cmd.Dispose();
					cnn.Close();
				}
				return true;
			}
			catch
			{
				if (cnn != null) cnn.Close();
				return false;
			}			
		}

		/// <summary>
		/// The provider string is followed directly by " User ID=", so it must end with its own
		/// semicolon. This string targets catalog, and table-level work uses it.
		/// </summary>
		public string GetConnectionString()
		{
			return provider + " User ID=" + admin + "; Password=" + adminPassword + "; Data Source=" + dataSource + "; Initial Catalog=" + catalog;
		}

		/// <summary>
		/// Same as GetConnectionString but with catalogMaster, for server-level commands such as
		/// the database lookup, create, backup and restore.
		/// </summary>
		public string GetSqlServerMasterConnectionString()
		{
			return provider + " User ID=" + admin + "; Password=" + adminPassword + "; Data Source=" + dataSource + "; Initial Catalog=" + catalogMaster;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a SQL string literal: it's becomes
		/// it''s. Null becomes an empty string.
		/// </summary>
		protected static string EscapeLiteral(string value)
		{
			if (value == null) return "";
			return value.Replace("'", "''");
		}

		/// <summary>
		/// A Bit column's default is written as 1 or 0. Other defaults are inserted as written, so
		/// string defaults must carry their own quotes.
		/// </summary>
		protected string ProcessDefaultValue(string dataType, object DefaultValue)
		{
			// Null or empty gives no DEFAULT clause. A Bit default of "True" gives " DEFAULT (1)",
			// and an Integer default of "0" gives " DEFAULT (0)". Callers pass text, and
			// Convert.ToBoolean accepts only "True" or "False" text, so a Bit default stored as
			// "1" throws FormatException.
			if (DefaultValue != null)
				if (DefaultValue.ToString() != "" )
					if (dataType == OleDbTypeBit)
						return " DEFAULT (" + (Convert.ToBoolean(DefaultValue) ? "1" : "0") + ")";
					else
						return " DEFAULT ("+ DefaultValue.ToString() + ")";
				else
					return "";
			else
				return "";
		}

		/// <summary>
		/// 50 gives " ( 50 ) ", while zero or a negative length gives an empty string, so types
		/// without a length get no suffix.
		/// </summary>
		protected string ProcessMaxLength(int MaxLength)
		{
			if (MaxLength > 0)
			{
				return " ( "+ MaxLength.ToString() + " ) ";
			}
			else
				return "";
		}

		/// <summary>
		/// Empty or non-numeric text, such as a DBNull turned into a string, gives no length
		/// clause.
		/// </summary>
		protected string ProcessMaxLength(string MaxLength)
		{
			if ( Information.IsNumeric(MaxLength) )
				return ProcessMaxLength(Convert.ToInt32(MaxLength));
			else
				return "";
		}


		/// <summary>
		/// Expects the form "precision,scale": "18,2" finds the comma at 2 and returns "(18,2)".
		/// Empty text gives an empty string. Any other text without a comma after its first
		/// character throws ArgumentOutOfRangeException from Substring.
		/// </summary>
		protected string ProcessPrecision(string Precision)
		{
			if (Precision=="") return "";
			int pos=Precision.IndexOf(",",1);
			string Precision1="";
			string Precision2="";
			Precision1=Precision.Substring(0,pos);
			Precision2=Precision.Substring(pos+1,Precision.Length-pos-1);

			if ((Information.IsNumeric(Precision1)) && (Information.IsNumeric(Precision2)))
				return("("+Precision1+","+Precision2+")");
			else
				return("");
		}

		/// <summary>
		/// Joins the column names of the key rows with commas, in row order. Key rows OrderId and
		/// LineNo give "OrderId,LineNo", and a key with no rows gives an empty string. The names
		/// are not bracketed.
		/// </summary>
		protected string ProcessPrimaryKey(string PrimaryKeyName)
		{
			string PrimaryKey = "";
			DataView dv = new DataView();

			dv.Table = schemaScript.Tables[SchemaScript.TablePrimaryKeyColumn];
			dv.RowFilter = SchemaScript.FieldPrimaryKeyName + "='" + PrimaryKeyName + "'";

			for (int idx = 0; idx < dv.Count; idx ++)
				PrimaryKey = PrimaryKey  +  dv[idx][SchemaScript.FieldColumnName].ToString() + ",";
			
			if (PrimaryKey.Length > 0)
				PrimaryKey = PrimaryKey.Substring(0, PrimaryKey.Length - 1);

			return PrimaryKey;
		}

		/// <summary>
		/// Several OleDb types share one DDL name. All date and time kinds become DateTime, and
		/// unsigned integers become the signed name of the same width. Wide and narrow strings
		/// become VarChar, long strings and Variant become Text, and the binary kinds become
		/// Binary, which later turns into image. Any unlisted type returns null.
		/// </summary>
		protected string TranslateDataType(OleDbType dataType)
		{
			if ( dataType == OleDbType.BigInt)
				return OleDbTypeBigInt;
			else if (dataType == OleDbType.Binary)
				return OleDbTypeBinary;		
			else if (dataType == OleDbType.Boolean)
				return OleDbTypeBit;		
			else if (dataType == OleDbType.BSTR)
				return OleDbTypeBSTR;		
			else if (dataType == OleDbType.Char)
				return OleDbTypeChar;		
			else if (dataType == OleDbType.Currency)
				return OleDbTypeMoney;		
			else if (dataType == OleDbType.Date)
				return OleDbTypeDateTime;		
			else if (dataType == OleDbType.DBDate)
				return OleDbTypeDateTime;		
			else if (dataType == OleDbType.DBTimeStamp)
				return OleDbTypeDateTime;		
			else if (dataType == OleDbType.Decimal)
				return OleDbTypeDecimal;		
			else if (dataType == OleDbType.Double)
				return OleDbTypeFloat;		
			else if (dataType == OleDbType.Filetime)
				return OleDbTypeDateTime;		
			else if (dataType == OleDbType.Integer)
				return OleDbTypeInteger;		
			else if (dataType == OleDbType.LongVarBinary)
				return OleDbTypeBinary;		
			else if (dataType == OleDbType.LongVarChar)
				return OleDbTypeText;		
			else if (dataType == OleDbType.LongVarWChar)
				return OleDbTypeText;		
			else if (dataType == OleDbType.Numeric)
				return OleDbTypeNumeric;		
			else if (dataType == OleDbType.PropVariant)
				return OleDbTypeVarChar;		
			else if (dataType == OleDbType.Single)
				return OleDbTypeReal;		
			else if (dataType == OleDbType.SmallInt)
				return OleDbTypeSmallInt;		
			else if (dataType == OleDbType.TinyInt)
				return OleDbTypeTinyInt;		
			else if (dataType == OleDbType.UnsignedBigInt)
				return OleDbTypeBigInt;		
			else if (dataType == OleDbType.UnsignedInt)
				return OleDbTypeInteger;						
			else if (dataType == OleDbType.UnsignedSmallInt)
				return OleDbTypeSmallInt;		
			else if (dataType == OleDbType.UnsignedTinyInt)
				return OleDbTypeTinyInt;		
			else if (dataType == OleDbType.VarBinary)
				return OleDbTypeBinary;		
			else if (dataType == OleDbType.VarChar)
				return OleDbTypeVarChar;		
			else if (dataType == OleDbType.Variant)
				return OleDbTypeText;		
			else if (dataType == OleDbType.VarNumeric)
				return OleDbTypeDecimal;		
			else if (dataType == OleDbType.VarWChar)
				return OleDbTypeVarChar;		
			else if (dataType == OleDbType.WChar)
				return OleDbTypeVarChar;		
			else
				return null;		
		}		

		/// <summary>
		/// Checks whether tableName exists in catalog. A missing table is created. An existing one
		/// is dropped and recreated when overwriteExistingTable is set, or else passed to
		/// AlterColumn. Any exception writes the failed command text and stack trace into
		/// errorMessage and returns false. Open sits outside the try, so a failure to connect
		/// throws to the caller.
		/// </summary>
		protected bool ValidateTable(string tableName, ref string errorMessage)
		{
			DataTable dt;

			OleDbConnection cnn  = new OleDbConnection(GetConnectionString());
			cnn.Open();
			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = cnn;		
			
			try
			{
				dt = cmd.Connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new Object[] {null,null, tableName});

				if(dt.Rows.Count == 0)
				{
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = BuildCreateTableScript(tableName);
					cmd.ExecuteNonQuery();				
				}
				else if (overwriteExistingTable)
				{
					cmd.CommandType = CommandType.Text;
					cmd.CommandText = "DROP TABLE [" + tableName + "]";
					cmd.ExecuteNonQuery();					

					cmd.CommandText = BuildCreateTableScript(tableName);
					cmd.ExecuteNonQuery();
				}
				else
					AlterColumn( tableName, cnn);					
			}			
			catch (Exception ex)
			{
				errorMessage = cmd.CommandText + "\n" + ex.StackTrace;
				cmd.Dispose();
				cnn.Close();
				return false;
			}
			// AlterColumn may already have closed cnn; calling Close again on a closed connection
			// does nothing.
			cmd.Dispose();
			cnn.Close();
			return true;
		}

		/// <summary>
		/// Drops tableName from catalog. The name is bracketed but not escaped. A failure shows a
		/// warning and returns false.
		/// </summary>
		public bool DropTable(string tableName)
		{	
			string query = "DROP TABLE [" + tableName + "]";
			OleDbConnection myConnection = null;
			try
			{				
				myConnection = new OleDbConnection( GetConnectionString() );
				OleDbCommand myCommand = new OleDbCommand(query, myConnection);
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myCommand.Dispose();
				myConnection.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(query + "\n" + ex.StackTrace, "SqlServerDbManager.DropTable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (myConnection != null) myConnection.Close();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the connection string from dbConnectionInfo instead of this instance's settings.
		/// The column name is inserted without brackets, and a failure shows a warning and returns
		/// false.
		/// </summary>
		public bool DropColumn( string tableName, string fieldName, DbConnectionInfo dbConnectionInfo)
		{
			string query = "Alter Table [" + tableName + "] Drop Column " + fieldName;
			OleDbConnection myConnection = null;
			try
			{
				myConnection = new OleDbConnection( dbConnectionInfo.ConnectionString );
				OleDbCommand myCommand = new OleDbCommand(query, myConnection);
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myCommand.Dispose();
				myConnection.Close();			
			}
			catch (Exception ex)
			{
				MessageBox.Show(query + "\n" + ex.StackTrace, "SqlServerDbManager.DropColumn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (myConnection != null) myConnection.Close();
				return false;
			}
			return true;
		}
	}
}
