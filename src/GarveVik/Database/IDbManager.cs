/*
 * Declares the operations a database manager offers: creating, backing up, restoring, updating and
 * validating a schema, dropping a table, and appending table and primary key definitions, plus
 * properties for the schema, a backup folder and a SchemaScript.
 */
using System.Data;
using GarveVik.Shared.DataAccess;

namespace GarveVik.Database
{
	public interface IDbManager
	{
		#region Method

		void AppendPrimaryKeyToSchemaScript(DataTableBase tableDef);
		void AppendTableToSchemaScript(DataTableBase tableDef);
		bool Backup();
		bool Create();
		/// <summary>
		/// Overload taking assembly files, from which the schema is read.
		/// </summary>
		bool Create(string[] assemblyFile);
		bool Restore();
		bool TestSchema(string schema);
		bool Update();
		/// <summary>
		/// The two ValidateSchema overloads take either assembly files or a ready DataSet; the ref
		/// parameter lets an error text come back alongside the bool result.
		/// </summary>
		bool ValidateSchema(string[] assemblyFile, ref string errorMessage);
		bool ValidateSchema(DataSet schemaScript, ref string errorMessage);

		bool DropTable(string tableName);
		#endregion

		#region Properties

		string Schema
		{
			get;
			set;
		}

		string BackupFolder
		{
			get;
			set;
		}

		SchemaScript SchemaScript
		{
			get;
			set;
		}

		#endregion Properties
	}
}
