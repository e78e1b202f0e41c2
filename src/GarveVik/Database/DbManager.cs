/*
 * Builds a DataSet of table schemas by loading assemblies from file paths and creating one table
 * for each type whose direct base class is named DataTableBase. A DataTableSequence table is added
 * first. BuildSchemaScriptFromAssembly calls ReflectDataTableFromAssembly once per path and throws
 * on the first failure. The connection and admin strings are plain settable properties.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using GarveVik.Shared.DataAccess;


namespace GarveVik.Database
{
	public class DbManager
	{
		#region Var

		protected static SchemaScript		schemaScript;

		protected string					dataSource="";

		protected string					databaseNamePrefix="";

		protected string					admin="";

		protected string					adminPassword="";

		protected string					provider="";
		#endregion

		public DbManager()
		{
		}

		#region property

		public string DataSource
		{
			get{ return dataSource; }
			set{ dataSource = value;  }
		}

		public string DatabaseNamePrefix
		{
			get{ return databaseNamePrefix; }
			set{ databaseNamePrefix = value;  }
		}

		public string AdminPassword
		{
			get{ return adminPassword; }
			set{ adminPassword = value;  }
		}

		public string Provider
		{
			get{return provider;}
			set{ provider = value;  }
		}

		public string Admin
		{
			get{ return admin; }
			set{ admin = value; }
		}
		#endregion


		#region SQL Method

		/// <summary>
		/// An empty array yields a dataset holding only the sequence table.
		/// </summary>
		protected DataSet BuildSchemaScriptFromAssembly(string[] assemblyFile)
		{
			DataSet		dsSchemaScript= new DataSet();
			DataTableSequence			table = new DataTableSequence();
			// The sequence table is added here, and reflection skips types named
			// DataTableSequence, so it appears exactly once.
			dsSchemaScript.Tables.Add(table);

			for(int i=0;i<assemblyFile.Length;i++)
				if(!ReflectDataTableFromAssembly(ref dsSchemaScript,assemblyFile[i]))
					throw new Exception("Can not read the tables of " + assemblyFile[i]);

			return dsSchemaScript;

		}

		/// <summary>
		/// Returns false when the file is missing, or when a type fails to load or construct, which
		/// also shows a message box. Tables added before the failure stay in the dataset.
		/// </summary>
		public bool ReflectDataTableFromAssembly(ref DataSet dsSchemaScript,string assemblyFile)
		{
			if(!File.Exists(assemblyFile))
				return false;

			// Loading and GetTypes sit outside the try, so failures there throw instead of
			// returning false.
			Assembly	assembly = Assembly.LoadFile(assemblyFile);
			Type[]		types	= assembly. GetTypes();
			string		typeName = string.Empty;

			try
			{
				for(int i=0; i<types.Length;i++)
				{
					// Only the direct base class's simple name is compared, so a type deriving
					// from a DataTableBase subclass is skipped.
					if(null != types[i].BaseType && "DataTableBase" == types[i].BaseType.Name
						&& "DataTableSequence"	!= types[i].Name)

					{
						// Kept so the error message names the type whose construction failed.
						typeName = types[i].Name;
						dsSchemaScript.Tables.Add((DataTableBase)Activator.CreateInstance(types[i]));
					}
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(exp.Message + "\n|"+ typeName+ "|" + exp.StackTrace,"Error",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		
		#endregion
	}
}
