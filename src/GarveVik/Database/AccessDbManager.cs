/*
 * Builds or updates a Microsoft Access database file, through ADOX and OLE DB, from table
 * definitions given as DataTableBase objects. ValidateSchema runs four steps in order and stops at
 * the first that fails: BuildSchemaScript turns the definitions into table, column and primary-key
 * rows in the base-class schemaScript data set; Create makes the file if it is absent; Update
 * creates, recreates or alters each table and then sets its primary key; ExecuteScript runs
 * statements stored in XML script files. The DDL builders and AlterPrimaryKey read only those
 * schemaScript rows, so BuildSchemaScript must run before Update. Create and ExecuteScript share
 * one pending flag so the create script runs once after a new file is made. Some failures come
 * back as false or as error text; others are shown in a message box and the work goes on.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using ADOX;
using GarveVik.Shared.DataAccess;

namespace GarveVik.Database
{
	public class AccessDbManager : DbManager, IDbManager
	{
		/// <summary>
		/// When true, ValidateTable drops an existing table and creates it again from the script
		/// instead of altering its columns. Being static, it applies to every instance.
		/// </summary>
		protected static bool overwriteExistingTable;
		/// <summary>
		/// When true, AlterColumn drops each existing scripted column and adds it again, which
		/// discards the column's data. When false, it uses ALTER COLUMN instead.
		/// </summary>
		protected static bool overwriteExistingColumn;

		/// <summary>
		/// Set by Create only when it has just made a new file. ExecuteScript reads it and then
		/// clears it.
		/// </summary>
		protected bool executeFinalizeCreateScriptIsPending;

		protected DbConnectionInfo connectionInfo;

		#region Data types
		/// <summary>
		/// Access SQL type names that TranslateDataType stores in the column rows. The DDL code
		/// compares stored types with OleDbTypeText and OleDbTypeBit, and ProcessDataType compares
		/// them with "VARCHAR". These fields are public and writable, so changing one changes every
		/// later translation.
		/// </summary>
		public static string OleDbTypeBigInt = "BigInt";
		public static string OleDbTypeBinary = "Binary";
		public static string OleDbTypeBit = "Bit";
		public static string OleDbTypeBSTR = "BSTR";
		public static string OleDbTypeChar = "Char";
		public static string OleDbTypeDateTime = "DateTime";
		public static string OleDbTypeDecimal = "Decimal";
		public static string OleDbTypeFloat = "Float";
		public static string OleDbTypeInteger = "Integer";
		public static string OleDbTypeMoney = "Money";
		public static string OleDbTypeNumeric = "Numeric";
		public static string OleDbTypeReal = "Real";
		public static string OleDbTypeSmallInt = "SmallInt";
		public static string OleDbTypeText = "Text";
		public static string OleDbTypeTinyInt = "TinyInt";
		public static string OleDbTypeVarChar = "VarChar";
		#endregion

		public AccessDbManager()
		{
		}

		protected string backupFolder = null; 

		/// <summary>
		/// Path of an XML file that ExecuteScript loads into a DataSet and runs only after a new
		/// database file has been created.
		/// </summary>
		protected string finalizeCreateScript = null; 

		/// <summary>
		/// Path of an XML file that ExecuteScript loads and runs on every call, as long as the file
		/// exists.
		/// </summary>
		protected string finalizeUpdateScript = null;

		public string BackupFolder {
			get { return backupFolder; }
			set { backupFolder = value; }
		}
			
		public DbConnectionInfo ConnectionInfo {
			get { return connectionInfo; }
		}
	
		public string FinalizeCreateScript {
			get { return finalizeCreateScript; }
			set { finalizeCreateScript = value; }
		}
			
		public string FinalizeUpdateScript {
			get { return finalizeUpdateScript; }
			set { finalizeUpdateScript = value; }
		}
			
		/// <summary>
		/// Reads and writes the base-class dataSource, which GetConnectionString uses as the Data
		/// Source path.
		/// </summary>
		public string Schema {
			get { return dataSource; }
			set { dataSource = value; }
		}

		public SchemaScript SchemaScript {
            get { return schemaScript; }
            set { schemaScript = value; }
        }

		public bool Backup() {
			return false;
		}

		/// <summary>
		/// When the file named by DataSource is absent, ADOX creates an empty database from the
		/// connection string and marks the create script as pending. An existing file is left
		/// untouched and the method still returns true. Any exception is shown in a message box and
		/// gives false.
		/// </summary>
		public bool Create() {
			try {
				if(!File.Exists(DataSource)) {
					ADOX.Catalog pdbRestructure = new ADOX.CatalogClass();
					pdbRestructure.Create(GetConnectionString());
					executeFinalizeCreateScriptIsPending = true;
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message+"\n"+e.StackTrace,"AccessDatabase.Create",
					MessageBoxButtons.OK,MessageBoxIcon.Warning); 
				return false;
			}
			return true;
		}

		/// <summary>
		/// BuildSchemaScriptFromAssembly yields a DataSet here, so this call goes to the DataSet
		/// overload of ValidateSchema. Any error text is dropped and the caller gets only the bool.
		/// </summary>
		public bool Create(string[] assemblyFile) {
			string errorMessage = null;
			return ValidateSchema(BuildSchemaScriptFromAssembly(assemblyFile),ref errorMessage);
		}

		public bool Restore() {
			return false;
		}

		public bool Update() {
			string errorMessage = null;
			// The table list comes from the schema script, so BuildSchemaScript must already have
			// run. With no table rows, the method returns true without opening a connection.
			DataView dvTableList = new DataView();
			dvTableList.Table = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableTable];

			// Each table is first validated for its columns and then has its primary key applied.
			// This order is needed because the key columns must exist before the constraint is
			// added. The first table that fails stops the rest and returns false.
			if(dvTableList.Count > 0 ) {
				for(int i=0; i<dvTableList.Count;i++) {
					if(!ValidateTable(dvTableList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldTableName].ToString(),ref errorMessage)) return false;
					// AlterPrimaryKey shows its own failures in message boxes and returns nothing,
					// so a key failure does not stop the loop.
					AlterPrimaryKey(dvTableList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldTableName].ToString());
				}	
			}
			return true;
		}

		/// <summary>
		/// Tests only that a file exists at the path; the file's contents are not checked.
		/// </summary>
		public bool TestSchema(string schema) {
			if(File.Exists(schema)) return true;
			else return false;
		}

		/// <summary>
		/// Maps an OleDbType to an Access type name from the fields above. Several types share a
		/// name: Date, DBDate, DBTimeStamp and FileTime all give DateTime, and unsigned types give
		/// the signed name of the same width. LongVarChar, LongVarWChar and Variant give Text,
		/// while VarWChar, WChar and PropVariant give VarChar. Any type not listed returns null.
		/// </summary>
		protected string TranslateDataType(OleDbType dataType) {

			if(dataType == OleDbType.BigInt) return OleDbTypeBigInt;
			else if(dataType == OleDbType.Binary) return OleDbTypeBinary;
			else if(dataType == OleDbType.Boolean) return OleDbTypeBit;
			else if(dataType == OleDbType.BSTR) return OleDbTypeBSTR;
			else if(dataType == OleDbType.Char) return OleDbTypeChar;
			else if(dataType == OleDbType.Currency) return OleDbTypeMoney;
			else if(dataType == OleDbType.Date) return OleDbTypeDateTime;
			else if(dataType == OleDbType.DBDate) return OleDbTypeDateTime;
			else if(dataType == OleDbType.DBTimeStamp) return OleDbTypeDateTime;
			else if(dataType == OleDbType.Decimal) return OleDbTypeDecimal;
			else if(dataType == OleDbType.Double) return OleDbTypeFloat;
			else if(dataType == OleDbType.FileTime) return OleDbTypeDateTime;
			else if(dataType == OleDbType.Integer) return OleDbTypeInteger;
			else if(dataType == OleDbType.LongVarBinary) return OleDbTypeBinary;
			else if(dataType == OleDbType.LongVarChar) return OleDbTypeText; 
			else if(dataType == OleDbType.LongVarWChar) return OleDbTypeText; 
			else if(dataType == OleDbType.Numeric) return OleDbTypeNumeric; 
			else if(dataType == OleDbType.PropVariant) return OleDbTypeVarChar; 
			else if(dataType == OleDbType.Single) return OleDbTypeReal;
			else if(dataType == OleDbType.SmallInt) return OleDbTypeSmallInt;
			else if(dataType == OleDbType.TinyInt) return OleDbTypeTinyInt;
			else if(dataType == OleDbType.UnsignedBigInt) return OleDbTypeBigInt;
			else if(dataType == OleDbType.UnsignedInt) return OleDbTypeInteger;
			else if(dataType == OleDbType.UnsignedSmallInt) return OleDbTypeSmallInt;
			else if(dataType == OleDbType.UnsignedTinyInt) return OleDbTypeTinyInt;
			else if(dataType == OleDbType.VarBinary) return OleDbTypeBinary;
			else if(dataType == OleDbType.VarChar) return OleDbTypeVarChar;
			else if(dataType == OleDbType.Variant) return OleDbTypeText;
			else if(dataType == OleDbType.VarNumeric) return OleDbTypeDecimal;
			else if(dataType == OleDbType.VarWChar) return OleDbTypeVarChar;
			else if(dataType == OleDbType.WChar) return OleDbTypeVarChar;
			else return null;
		}

		/// <summary>
		/// Runs build, create, update and script execution in that order and returns false at the
		/// first step that fails. errorMessage is filled only when a step throws; when a step
		/// simply returns false, it keeps the value the caller passed in.
		/// </summary>
		public bool ValidateSchema(string[] assemblyFile, ref string errorMessage) {
			try {
				if(!BuildSchemaScript(BuildSchemaScriptFromAssembly(assemblyFile))) return false;
				if(!Create()) return false;
				if(!Update()) return false;
				if(!ExecuteScript()) return false;
			} catch(Exception e) {
				errorMessage = e.Message +"\n" +e.StackTrace;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as the assembly overload, but it starts from a DataSet already built and
		/// writes a progress marker to the console after each step.
		/// </summary>
		public bool ValidateSchema(DataSet schemaScript, ref string errorMessage) {
			try {
				if(!BuildSchemaScript(schemaScript)) return false;
				Console.Write("After Build");
				if(!Create()) return false;
				Console.Write("After Create");
				if(!Update()) return false;
				Console.Write("After Update");
				if(!ExecuteScript()) return false;
				Console.Write("After Script");
				return true;
			} catch(Exception e) {
				errorMessage = e.Message +"\n" +e.StackTrace;
				return false;
			}
		}				
		
		/// <summary>
		/// Adds one key row holding the key name and the table, plus one key-column row per
		/// PrimaryKey column. The key name is the only link between the two kinds of row, so
		/// ProcessPrimaryKey gathers by name every column row that shares it. Exceptions are shown
		/// and swallowed, so a key row can remain with only some of its column rows.
		/// </summary>
		public void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef){
		
			DataRow dr;
			int i = 0;
		
			try {
				dr = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKey].NewRow();
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldTableName] = tableDef.TableName; 
				schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKey].Rows.Add(dr);
				for(i=0;i<tableDef.PrimaryKey.Length;i++) {
					dr = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKeyColumn].NewRow();
					dr[GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName] = tableDef.PrimaryKeyName;
					dr[GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName] = tableDef.PrimaryKey[i].ColumnName;
					schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKeyColumn].Rows.Add(dr);
				}
			
			} catch(Exception e) {
				MessageBox.Show(e.Message +"\n" +tableDef.PrimaryKeyName,"DatabaseValidator.AppendPrimaryKeyToSchemaScript",
					MessageBoxButtons.OK,MessageBoxIcon.Error); 
			}
		}

		/// <summary>
		/// For each scripted column of the table, asks the provider whether the column already
		/// exists and takes one of three paths. An overwrite drops the column and adds it with NULL
		/// or NOT NULL and a DEFAULT. An existing column is changed with ALTER COLUMN, which
		/// carries no DEFAULT. A missing column is added with its DEFAULT.
		/// </summary>
		protected void AlterColumn(string tableName, OleDbConnection cnn) {


			// The caller's connection is opened here if needed and closed at the end, so the
			// caller gets it back closed.
			if(cnn.State != System.Data.ConnectionState.Open) cnn.Open();

			DataView dvColumnList = new DataView();
			DataTable schemaTable;
			
			OleDbCommand ocmd = new OleDbCommand();
			ocmd.CommandType = System.Data.CommandType.Text;
			ocmd.Connection = cnn;

			dvColumnList.Table = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableColumn];
			// The table name is put inside single quotes in the filter expression, so it must not
			// itself contain a quote.
			dvColumnList.RowFilter = GarveVik.Shared.DataAccess.SchemaScript.FieldTableName + "='" + tableName +"'"; 

			for(int i=0; i<dvColumnList.Count;i++) {

				// The OLE DB Columns restrictions are catalog, schema, table and column. Any
				// returned row means the column already exists in the table.
				schemaTable = ocmd.Connection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Columns, 
						new object[] {null,null,tableName,dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString()});

				if(schemaTable.Rows.Count > 0) { // column exists
					
					if(overwriteExistingColumn) {
					
						ocmd.CommandText = "ALTER TABLE [" 
							+ tableName 
							+ "] DROP COLUMN " 
							+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString();

						// The DROP runs outside the inner try, so an OleDbException here goes up
						// to ValidateTable's catch, which makes Update return false.
						ocmd.ExecuteNonQuery();

						try {
						
							// AllowDBNull is stored as a bool, so its text is "True" or "False",
							// which Convert.ToBoolean parses.
							if(Convert.ToBoolean(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldAllowDBNull].ToString())) {

								// For example, a nullable VarChar column Name with length "50",
								// empty precision and no default gives "ALTER TABLE [T] ADD [Name]
								// VarChar ( 50 )  NULL ".
								ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD [" 
								+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
								+ "] " 
								+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
								+ " NULL " 
								+ ProcessDefaultValue(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDefaultValue].ToString());
							} else {

								ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD [" 
								+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
								+ "] " 
								+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
								+ " NOT NULL " 
								+ ProcessDefaultValue(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDefaultValue].ToString());
							}
							
							ocmd.ExecuteNonQuery();

						} catch(OleDbException e) {
							// Only an OleDbException is caught here: it is shown and the loop
							// moves on to the next column. Any other exception leaves the method.
							MessageBox.Show(ocmd.CommandText +"\n" +e.StackTrace,"DatabaseValidator.AlterColumn",
								MessageBoxButtons.OK,MessageBoxIcon.Warning); 
						}
					} else {

						try {

							// Existing columns of type Text are never altered; they stay as they
							// are unless overwriteExistingColumn is set.
							if(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString() == OleDbTypeText) continue;
						
							if(Convert.ToBoolean(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldAllowDBNull].ToString())) {

								// Because ALTER COLUMN carries no DEFAULT, a changed default value
								// is not applied to a column that already exists.
								ocmd.CommandText = "ALTER TABLE [" 
									+ tableName 
									+ "] ALTER COLUMN [" 
									+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
									+ "] " 
									+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
									+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
									+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
									+ " NULL";

							} else {
								ocmd.CommandText = "ALTER TABLE [" 
									+ tableName 
									+ "] ALTER COLUMN [" 
									+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
									+ "] " 
									+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
									+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
									+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
									+ " NOT NULL";
							}
							ocmd.ExecuteNonQuery();

						} catch(OleDbException e) {
							MessageBox.Show(ocmd.CommandText +"\n" +e.StackTrace,"DatabaseValidator.AlterColumn",
								MessageBoxButtons.OK,MessageBoxIcon.Warning); 
						}
					}
					
				} else { // new column
					// A column missing from the table is added with its nullability and any
					// default, using the same text as the overwrite path.
					try {
						
						if(Convert.ToBoolean(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldAllowDBNull].ToString())) {

							ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD [" 
								+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
								+ "] " 
								+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
								+ " NULL " 
								+ ProcessDefaultValue(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDefaultValue].ToString());
						} else {

							ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD [" 
								+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
								+ "] " 
								+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
								+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
								+ " NOT NULL " 
								+ ProcessDefaultValue(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDefaultValue].ToString());


						}
						
						ocmd.ExecuteNonQuery();

					} catch(OleDbException e) {
						MessageBox.Show(ocmd.CommandText +"\n" +e.StackTrace,"DatabaseValidator.AlterColumn",
							MessageBoxButtons.OK,MessageBoxIcon.Warning); 
					}
				}
			}
			ocmd.Dispose();
			cnn.Close();
		}


		/// <summary>
		/// Opens its own connection. For each key row of the table, it looks up the constraint by
		/// name in Table_Constraints, whose restrictions are catalog, schema and constraint name. A
		/// key that exists is dropped and added again; otherwise it is only added. One specific OLE
		/// DB error code is ignored without a message, while other OleDbExceptions are shown. Any
		/// other exception ends the loop and is shown by the outer catch. The connection is closed
		/// in every case.
		/// </summary>
		protected void AlterPrimaryKey(string tableName){
		
			DataTable schemaTable;
			DataView dvPrimaryKeyList;

			OleDbConnection cnn= new OleDbConnection(GetConnectionString());
			cnn.Open();

			OleDbCommand ocmd = new OleDbCommand();
			ocmd.CommandType = CommandType.Text;
			ocmd.Connection = cnn;

			dvPrimaryKeyList = new DataView();
			dvPrimaryKeyList.Table = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKey];
			dvPrimaryKeyList.RowFilter = GarveVik.Shared.DataAccess.SchemaScript.FieldTableName + "='" + tableName +"'"; 

			try {
		
				for(int i=0; i<dvPrimaryKeyList.Count;i++) {

					schemaTable = ocmd.Connection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Table_Constraints, 
						new object[] {null,null,dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString()});

					if(schemaTable.Rows.Count > 0) { // constraint exists
						try {
							
							ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] DROP CONSTRAINT " 
								+ dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString();

							// The DROP and the ADD share one try block, so if the DROP fails the
							// ADD is not attempted.
							ocmd.ExecuteNonQuery();
									
							ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD CONSTRAINT " 
								+ dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString()
								+ " PRIMARY KEY ( "
								+ ProcessPrimaryKey(dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString())
								+ " )";
							
							ocmd.ExecuteNonQuery();

						} catch(OleDbException e) {
							if(e.ErrorCode == -2147217900) {
							} else MessageBox.Show(ocmd.CommandText +"\n" +e.StackTrace,"DatabaseValidator.AlterPrimaryKey",
								MessageBoxButtons.OK,MessageBoxIcon.Warning); 
						}
					} else {
						try {
							ocmd.CommandText = "ALTER TABLE [" 
								+ tableName 
								+ "] ADD CONSTRAINT " 
								+ dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString()
								+ " PRIMARY KEY ( "
								+ ProcessPrimaryKey(dvPrimaryKeyList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName].ToString())
								+ " )";
							
							ocmd.ExecuteNonQuery();

						} catch(OleDbException e) {
							if(e.ErrorCode == -2147217900) {
							} else MessageBox.Show(ocmd.CommandText +"\n" +e.StackTrace,"DatabaseValidator.AlterPrimaryKey",
									   MessageBoxButtons.OK,MessageBoxIcon.Warning); 
						}
					}
				}
			} catch(Exception e) {
				MessageBox.Show(e.Message +"\n" +e.StackTrace,"DatabaseValidator.AlterPrimaryKey",
					MessageBoxButtons.OK,MessageBoxIcon.Warning); 
			}
			ocmd.Dispose();
			cnn.Close();
		}
		
		/// <summary>
		/// Adds one table row and then one column row per column. The type is stored as its
		/// translated Access name, and the length and precision are taken by column index from the
		/// DataTableBase helpers. There is no try block, so exceptions reach BuildSchemaScript's
		/// catch, which returns false.
		/// </summary>
		public void AppendTableToSchemaScript(DataTableBase tableDef){
									
			DataRow dr = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableTable].NewRow();
			dr[GarveVik.Shared.DataAccess.SchemaScript.FieldTableName] = tableDef.TableName;
			schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableTable].Rows.Add(dr);
			for(int j=0;j<tableDef.Columns.Count; j++) {
				dr = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableColumn].NewRow();
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldTableName] = tableDef.TableName;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldAllowDBNull] = tableDef.Columns[j].AllowDBNull;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldAutoIncrement] = tableDef.Columns[j].AutoIncrement;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldAutoIncrementSeed] = tableDef.Columns[j].AutoIncrementSeed;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldAutoIncrementStep] = tableDef.Columns[j].AutoIncrementStep;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName] = tableDef.Columns[j].ColumnName;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldDataType] = TranslateDataType(tableDef.GetOleDbType(j));
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldDefaultValue] = tableDef.Columns[j].DefaultValue;
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength] = tableDef.GetFieldLength(j);
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision] = tableDef.GetPrecision(j);
				dr[GarveVik.Shared.DataAccess.SchemaScript.FieldUnique] = tableDef.Columns[j].Unique;
				schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableColumn].Rows.Add(dr);
			}
		}

		/// <summary>
		/// Disposes the previous SchemaScript and starts a fresh one, so rows from an earlier call
		/// do not build up. Only tables that are DataTableBase instances contribute rows; plain
		/// DataTables are skipped. Key errors are swallowed inside AppendPrimaryKeyToSchemaScript,
		/// so they do not turn the result false.
		/// </summary>
		protected bool BuildSchemaScript(DataSet dsScript){
			
			DataTableBase dtBaseTable = null;
			
			try {
				if(SchemaScript != null) SchemaScript.Dispose();
				SchemaScript = new GarveVik.Shared.DataAccess.SchemaScript();
				for(int i=0;i<dsScript.Tables.Count;i++) {
					dtBaseTable = dsScript.Tables[i] as DataTableBase;
					if(dtBaseTable != null) {
						AppendTableToSchemaScript(dtBaseTable);
						AppendPrimaryKeyToSchemaScript(dtBaseTable);
					}
				}
				return true;
			} catch(Exception e) {
				// The title names the table being added, if the failure came after one was seen.
				MessageBox.Show(e.Message +"\n" +e.StackTrace,"DatabaseValidator.BuildSchemaScript" + (dtBaseTable == null ? "" : dtBaseTable.TableName),
					MessageBoxButtons.OK,MessageBoxIcon.Error); 
				return false;
			}
		}

		/// <summary>
		/// No separator is added after provider, so provider must end with its own ";". For
		/// example, "Provider=X;" gives "Provider=X; User ID=…; Password=…; Data Source=…", with
		/// the admin password included in the text.
		/// </summary>
		public string GetConnectionString(){
			
			return provider +" User ID=" + admin + "; Password=" +adminPassword +"; Data Source=" + dataSource;
		}

		/// <summary>
		/// Opens its own connection; Open is outside the try, so a failure to open goes up to
		/// ValidateSchema. The third Tables restriction is the table name, so no rows means the
		/// table is missing. On failure, errorMessage gets the last command text and the stack
		/// trace rather than the exception message, and the method returns false.
		/// </summary>
		protected  bool ValidateTable(string tableName, ref string errorMessage) {
		
			DataTable schemaTable;

			OleDbConnection cnn= new OleDbConnection(GetConnectionString());
			cnn.Open();

			OleDbCommand ocmd = new OleDbCommand();
			ocmd.Connection = cnn;
			
			try {
		
				schemaTable = ocmd.Connection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, 
					new object[] {null, null, tableName});
				// A missing table is created with all its scripted columns; its primary key is
				// added afterwards by Update through AlterPrimaryKey.
				if(schemaTable.Rows.Count == 0) { // create new table
					ocmd.CommandType = System.Data.CommandType.Text;
					ocmd.CommandText = BuildCreateTableScript(tableName);
					ocmd.ExecuteNonQuery();
				} else {		// table exists 
					if(overwriteExistingTable) { // delete the existing table and create new one
						ocmd.CommandType = System.Data.CommandType.Text;
						ocmd.CommandText = "DROP TABLE [" 
							+ tableName 
							+ "]";
						ocmd.ExecuteNonQuery();	
						ocmd.CommandText = BuildCreateTableScript(tableName);
						ocmd.ExecuteNonQuery();
					} else AlterColumn(tableName,cnn);
				}
			} catch(Exception e) {
				errorMessage = ocmd.CommandText +"\n" +e.StackTrace;
				ocmd.Dispose();
				cnn.Close();
				return false;
			}
			ocmd.Dispose();
			cnn.Close();
			return true;			
		}

		public bool DropTable(string tableName) {
			return false;
		}

		public bool DropColumn(string tableName, string fieldName, DbConnectionInfo dbConnectionInfo) {
			return true;
		}
		
		/// <summary>
		/// Builds a CREATE TABLE from the table's column rows; it includes no DEFAULT and no
		/// primary key. For example, Id as Integer NOT NULL with empty length and precision, and
		/// Name as VarChar of length 50 allowing NULL, give "CREATE TABLE [T] ([Id] Integer  NOT
		/// NULL ,[Name] VarChar  ( 50 )  NULL )".
		/// </summary>
		protected string BuildCreateTableScript(string tableName){
			
			DataView dvColumnList = new DataView();
			
			dvColumnList.Table = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TableColumn];
			dvColumnList.RowFilter = GarveVik.Shared.DataAccess.SchemaScript.FieldTableName + "='" + tableName +"'"; 
			string sCmd = "CREATE TABLE [" + tableName + "] (";

			for(int i=0;i<dvColumnList.Count;i++) {
				if(Convert.ToBoolean(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldAllowDBNull].ToString())) {
					sCmd += "[" 
						+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() + "] " 
						+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString())
						+ " " 
						+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
						+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
						+ " NULL ,";
				} else {
					sCmd += "[" 
						+ dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() 
						+ "] " 
						+ ProcessDataType(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldDataType].ToString(), dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString())
						+ " " 
						+ ProcessMaxLength(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldMaxLength].ToString()) 
						+ ProcessPrecision(dvColumnList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldPrecision].ToString()) 
						+ " NOT NULL ,";
				}
			}

			// Removes the trailing comma. With no column rows, the character removed is the
			// opening parenthesis instead, giving "CREATE TABLE [T] )".
			sCmd = sCmd.Substring(0,sCmd.Length-1);
			sCmd += ")";
			return sCmd;			
		}
		
		protected string ProcessDefaultValue(string dataType, object DefaultValue){
			
			// Callers pass the text of the field, so a DBNull default arrives as "" and adds
			// nothing. A Bit column with default "True" gives " DEFAULT (1)".
			if(DefaultValue != null) {
				if(DefaultValue.ToString() != "") {
					// Bit columns get DEFAULT (1) or DEFAULT (0) from the value supplied. Other
					// values are inserted as they are, so text defaults must already carry their
					// own quotes.
					if(dataType == OleDbTypeBit) return " DEFAULT (" + (Convert.ToBoolean(DefaultValue) ? "1" : "0") + ")";
					else return " DEFAULT (" + DefaultValue.ToString() + ")";
				} else return "";
			} else return "";
		}
		
		/// <summary>
		/// Lengths from 1 to 255 give " ( n ) "; zero, negative values and anything above 255 give
		/// "". A VarChar longer than 255 becomes memo in ProcessDataType, which takes no length.
		/// </summary>
		protected string ProcessMaxLength(int MaxLength){
			
			if(MaxLength > 0 && MaxLength <= 255 ) return " ( " + MaxLength.ToString() + " ) ";
			else if(MaxLength > 255) return "";
			else return "";
		}

		/// <summary>
		/// A VarChar type, in any letter case, with a length above 255 becomes memo; for example, a
		/// length of "300" gives "memo". The length is parsed only for VarChar rows, so those rows
		/// need a numeric length string.
		/// </summary>
		protected string ProcessDataType(string dataType, string length) {
			
			if(dataType.ToUpper() == "VARCHAR" && Convert.ToInt32(length) > 255 ) {
				return "memo";
			} else return dataType;
		}
		
		protected string ProcessMaxLength(string MaxLength){
			
			// An empty string gives ""; otherwise the text is parsed as an integer, and a
			// non-positive value gives "".
			if(MaxLength != string.Empty && Convert.ToInt32(MaxLength) > 0 ) return ProcessMaxLength(Convert.ToInt32(MaxLength));
			else return "";
		}
		
		/// <summary>
		/// Expects "precision,scale". For example, "10,2" has its comma found at index 2 and gives
		/// "(10,2)". The search starts at index 1, so a non-empty value needs a comma after its
		/// first character; without one, Substring is given -1 and throws. If either part is not
		/// numeric, the result is "".
		/// </summary>
		protected string ProcessPrecision(string Precision) {
			
			if(Precision == "") return "";
			else {
				int commaPosition = Precision.IndexOf(",",1);
				String numeric = "";
				String decimalNumber = "";
				numeric = Precision.Substring(0,commaPosition);
				decimalNumber = Precision.Substring(commaPosition+1,Precision.Length - commaPosition-1);
				if(Microsoft.VisualBasic.Information.IsNumeric(numeric) && Microsoft.VisualBasic.Information.IsNumeric(decimalNumber)){ 
					return "(" + numeric + "," + decimalNumber + ")";
				} else return "";
			}

		}
		
		/// <summary>
		/// Joins the column names of every key-column row with this key name, in the view's order,
		/// and drops the final comma. No matching rows give "".
		/// </summary>
		protected string ProcessPrimaryKey(string PrimaryKeyName){
			string primaryFieldList = "";
			DataView dvPrimaryFieldList = new DataView();
			dvPrimaryFieldList.Table = schemaScript.Tables[GarveVik.Shared.DataAccess.SchemaScript.TablePrimaryKeyColumn];
			dvPrimaryFieldList.RowFilter = GarveVik.Shared.DataAccess.SchemaScript.FieldPrimaryKeyName + "='" + PrimaryKeyName +"'"; 
			
			for(int i=0;i<dvPrimaryFieldList.Count;i++){
				primaryFieldList += dvPrimaryFieldList[i][GarveVik.Shared.DataAccess.SchemaScript.FieldColumnName].ToString() + ",";
			}
			
			if(primaryFieldList.Length >0) primaryFieldList = primaryFieldList.Substring(0,primaryFieldList.Length-1);
			
			return primaryFieldList;
		}

		/// <summary>
		/// Runs the create script only after Create() has made a new file during this run. The
		/// update script, if its file exists, runs every time. A failure of either script makes the
		/// result false.
		/// </summary>
		protected bool ExecuteScript() {
			bool executeSuccess = true;
			if(executeFinalizeCreateScriptIsPending) {
				if(File.Exists(FinalizeCreateScript)) {
					DataSet dsScript = new DataSet();
					dsScript.ReadXml(FinalizeCreateScript);
					executeSuccess = PerformExecuteScript(dsScript,ScriptExecuteWhenEnum.CreateDatabase);
				} 
				// The flag is cleared whether or not the file existed or the script succeeded, so
				// a later call does not run the create script again.
				executeFinalizeCreateScriptIsPending = false;
			}
			if(File.Exists(FinalizeUpdateScript)) {
				DataSet dsScript = new DataSet();
				dsScript.ReadXml(FinalizeUpdateScript);
				// PerformExecuteScript is evaluated before the && check, so the update script runs
				// even after the create script has failed.
				executeSuccess = PerformExecuteScript(dsScript,ScriptExecuteWhenEnum.UpdateDatabase) && executeSuccess;
			}		
			return executeSuccess;
		}

		/// <summary>
		/// Runs each row, in every table of the data set, whose database-type value is Any or
		/// Oracle and whose execute-when value equals when; other rows are skipped. A data set with
		/// no tables returns true without connecting. Any exception closes the connection and
		/// returns false, and statements already run stay applied.
		/// </summary>
		protected bool PerformExecuteScript(DataSet dsScript, ScriptExecuteWhenEnum when) {
			OleDbConnection cnn = null;
			try {
				if(dsScript.Tables.Count > 0) { 
					cnn= new OleDbConnection(GetConnectionString());
					cnn.Open();
					OleDbCommand ocmd = new OleDbCommand() ;
					ocmd.Connection = cnn;
			
					for(int i=0; i<dsScript.Tables.Count;i++) {

						for(int j=0; j<dsScript.Tables[i].Rows.Count; j++)
							if(Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldDatabaseType]) == Convert.ToInt32(DatabaseTypeEnum.Any) 
								|| Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldDatabaseType]) == Convert.ToInt32(DatabaseTypeEnum.Oracle) )
								if(Convert.ToInt32(dsScript.Tables[i].Rows[j][DataTableScript.FieldExecuteWhen]) == Convert.ToInt32(when)) {
									
									// Matches the first run of three words, each followed by one
									// whitespace character. For example, "DELETE FROM Orders WHERE
									// Id=1" gives "DELETE FROM Orders ".
									Regex re= new Regex(@"\w*\s\w*\s\w*\s",RegexOptions.IgnoreCase);
									String text = dsScript.Tables[i].Rows[j][DataTableScript.FieldContent].ToString();

									Match match = re.Match(text);
									// An empty match means the text has no such three-word run, so
									// the row is skipped without being executed.
									if (match == null || match.Value == String.Empty) {
											continue;
										}

									// Splitting on whitespace keeps a trailing empty entry; for
									// example, "INSERT INTO Orders " gives "INSERT", "INTO",
									// "Orders" and "".
									string[] wordsToCheck = Regex.Split(match.Value,@"\s");

									if(wordsToCheck.Length < 3){
										continue;
									}
									
									// Prefixes the table name of the statement with
									// DataTableBase.TableNamePrefix: the third word, or the second
									// after UPDATE. For example "INSERT INTO Orders ..." becomes
									// "INSERT INTO " + prefix + "Orders ...".
									// Replace acts on every occurrence of that three-word run in
									// the text, not only the first one.
									if(wordsToCheck[0].ToUpper() == "UPDATE")
										text = text.Replace(wordsToCheck[0] + " "+ wordsToCheck[1] + " "+ wordsToCheck[2], wordsToCheck[0] + " " +  DataTableBase.TableNamePrefix + wordsToCheck[1] + " "+ wordsToCheck[2]);
									else
										text = text.Replace(wordsToCheck[0] + " "+ wordsToCheck[1] + " "+ wordsToCheck[2], wordsToCheck[0] + " "+ wordsToCheck[1] + " " +  DataTableBase.TableNamePrefix + wordsToCheck[2]);
									
									ocmd.CommandText = text;
									ocmd.CommandType = System.Data.CommandType.Text;
									
									ocmd.ExecuteNonQuery();
								}
					}
			
					// Reached only when every selected row has run without an exception; the catch
					// closes the connection on other paths.
					cnn.Close();
					ocmd.Dispose();
				}
				return true;
			} catch {
				if(cnn != null) cnn.Close();
				return false;
			}
		}
	}
}
