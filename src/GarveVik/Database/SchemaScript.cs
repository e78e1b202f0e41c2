/*
 * Describes a database schema as relational data in a DataSet subclass whose constructor creates
 * eight tables: tables, columns, primary keys and their columns, relations and their column pairs,
 * procedures and miscellaneous scripts. Table, column and constraint names are kept in protected
 * constants, and public static properties return many of them so other code can reach tables and
 * columns without literal strings. Six of the tables carry a unique primary key, so adding a
 * duplicate name throws a ConstraintException. PrimaryKeyColumn and RelationColumn have no key and
 * match their parent rows only by equal name values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using GarveVik.Shared.DataAccess;

namespace GarveVik.Database
{
	/// <summary>
	/// 资料数据集
	/// </summary>
	[
	Serializable(),
	DesignerCategoryAttribute("Code")
	]
	public class SchemaScript : DataSet
	{
		#region Constructor

		/// <summary>
		/// Every instance has the full table structure as soon as it is constructed, so rows can be
		/// added with no further setup call.
		/// </summary>
		public SchemaScript()
		{
			// BuildDataTable must run only once per instance: a second call would add tables whose
			// names are already in Tables, which the DataTableCollection rejects with a
			// DuplicateNameException.
			BuildDataTable();
		}

		#endregion

		#region Table Names

		//新增时一定要在BuildDataTable方法中加入相应的表
		protected const string tableScripts = "Scripts";
		/// <summary>
		/// These strings become DataTable.TableName values, so they are also the keys for finding
		/// tables in Tables, e.g. Tables["Column"].
		/// </summary>
		protected const string tableTable = "Table";
		protected const string tableColumn = "Column";
		protected const string tablePrimaryKey = "PrimaryKey";
		protected const string tablePrimaryKeyColumn = "PrimaryKeyColumn";
		protected const string tableRelation = "Relation";
		protected const string tableRelationColumn = "RelationColumn";
		protected const string tableProcedure = "Procedure";
		protected const string tableMiscellaneous = "Miscellaneous";

		/// <summary>
		/// The static accessors expose the protected constants to code outside the class hierarchy,
		/// e.g. script.Tables[SchemaScript.TableColumn].
		/// </summary>
		public static string TableScripts
		{
			get
			{
				return tableScripts;
			}
		}

		public static string TableTable
		{
			get
			{
				return tableTable;
			}
		}

		public static string TableColumn
		{
			get
			{
				return tableColumn;
			}
		}

		public static string TablePrimaryKey
		{
			get
			{
				return tablePrimaryKey;
			}
		}

		public static string TablePrimaryKeyColumn
		{
			get
			{
				return tablePrimaryKeyColumn;
			}
		}

		public static string TableRelation
		{
			get
			{
				return tableRelation;
			}
		}

		#endregion Table Names

		#region Constraint Names

		//新增时一定要在BuildDataTable方法中加入相应的约束
		protected const string pkTable = "PK_Table";
		/// <summary>
		/// The PK_ names are passed as constraint names when BuildDataTable adds each unique key,
		/// so a key can be found by name, e.g. Tables["Table"].Constraints["PK_Table"].
		/// </summary>
		protected const string pkColumn = "PK_Column";
		protected const string pkPrimaryKey = "PK_PrimaryKey";
		protected const string pkRelation = "PK_Relation";
		protected const string pkProcedure = "PK_Procedure";
		protected const string pkMiscellaneous = "PK_Miscellaneous";
		protected const string fkTable_Column = "FK_Table_Column";
		protected const string fkRelation_RelationColumn = "FK_Relation_RelationColumn";
		protected const string fkPrimaryKey_PrimaryKeyColumn = "FK_PrimaryKey_PrimaryKeyColumn";

		#endregion Constraint Names

		#region Field names

		//Table Schema
		protected const string fieldTableName = "TableName";

		//Column Schema
		protected const string fieldAllowDBNull = "AllowDBNull";
		/// <summary>
		/// TableName, declared above, is also a column of the Column and PrimaryKey tables, where
		/// it refers back by value to a row of the Table table.
		/// </summary>
		protected const string fieldAutoIncrement = "AutoIncrement";
		protected const string fieldAutoIncrementSeed = "AutoIncrementSeed";
		protected const string fieldAutoIncrementStep = "AutoIncrementStep";
		protected const string fieldColumnName = "ColumnName";
		protected const string fieldDefaultValue = "DefaultValue";
		protected const string fieldDataType = "DataType";
		protected const string fieldMaxLength = "MaxLength";
		protected const string fieldPrecision = "Precision";
		protected const string fieldUnique = "Unique";

		//PrimaryKey Schema
		protected const string fieldPrimaryKeyName = "PrimaryKeyName";

		//Relation Schema
		protected const string fieldRelationName = "RelationName";
		/// <summary>
		/// A Relation row names the parent and child tables. Each parent/child column pair is
		/// stored as a separate RelationColumn row under the same RelationName.
		/// </summary>
		protected const string fieldParentTableName = "ParentTableName";
		protected const string fieldChildTableName = "ChildTableName";
		protected const string fieldParentColumnName = "ParentColumnName";
		protected const string fieldChildColumnName = "ChildColumnName";

		//Procedures Schema
		public static string FieldProcedureName
		{
			get { return fieldProcedureName; }
		}
		/// <summary>
		/// Procedure and Miscellaneous both use the column names "Name" and "Content", so
		/// FieldProcedureName equals FieldMiscellaneousName and FieldProcedureContent equals
		/// FieldMiscellaneousContent.
		/// </summary>
		protected const string fieldProcedureName = "Name";
		public static string FieldProcedureContent
		{
			get { return fieldProcedureContent; }
		}
		protected const string fieldProcedureContent = "Content";

		//Miscellaneous Schema
		protected const string fieldDatabaseType = "DatabaseType";
		/// <summary>
		/// DatabaseType and DependentOn are columns of both the Procedure and Miscellaneous tables;
		/// ExecuteWhen is a column of Miscellaneous only.
		/// </summary>
		protected const string fieldDependentOn = "DependentOn";
		protected const string fieldExecuteWhen = "ExecuteWhen";
		public static string FieldDatabaseType
		{
			get { return fieldDatabaseType; }
		}
		public static string FieldDependentOn
		{
			get { return fieldDependentOn; }
		}
		public static string FieldExecuteWhen
		{
			get { return fieldExecuteWhen; }
		}
		public static string FieldMiscellaneousName
		{
			get { return fieldMiscellaneousName; }
		}
		protected const string fieldMiscellaneousName = "Name";
		public static string FieldMiscellaneousContent
		{
			get { return fieldMiscellaneousContent; }
		}
		protected const string fieldMiscellaneousContent = "Content";

		#endregion Field names

		#region PublicMember

		/// <summary>
		/// Each accessor returns its protected field-name constant, for use as a column index when
		/// reading or writing rows, e.g. row[SchemaScript.FieldColumnName].
		/// </summary>
		public static string FieldTableName
		{
			get
			{
				return fieldTableName;
			}
		}

		public static string FieldAllowDBNull
		{
			get
			{
				return fieldAllowDBNull;
			}
		}

		public static string FieldAutoIncrement
		{
			get
			{
				return fieldAutoIncrement;
			}
		}

		public static string FieldAutoIncrementSeed
		{
			get
			{
				return fieldAutoIncrementSeed;
			}
		}

		public static string FieldAutoIncrementStep
		{
			get
			{
				return fieldAutoIncrementStep;
			}
		}

		public static string FieldColumnName
		{
			get
			{
				return fieldColumnName;
			}
		}

		public static string FieldDefaultValue
		{
			get
			{
				return fieldDefaultValue;
			}
		}

		public static string FieldDataType
		{
			get
			{
				return fieldDataType;
			}
		}

		public static string FieldMaxLength
		{
			get
			{
				return fieldMaxLength;
			}
		}

		public static string FieldPrecision
		{
			get
			{
				return fieldPrecision;
			}
		}

		public static string FieldUnique
		{
			get
			{
				return fieldUnique;
			}
		}

		public static string FieldPrimaryKeyName
		{
			get
			{
				return fieldPrimaryKeyName;
			}
		}

		public static string FieldRelationName
		{
			get
			{
				return fieldRelationName;
			}
		}

		public static string FieldParentTableName
		{
			get
			{
				return fieldParentTableName;
			}
		}

		public static string FieldChildTableName
		{
			get
			{
				return fieldChildTableName;
			}
		}

		public static string FieldParentColumnName
		{
			get
			{
				return fieldParentColumnName;
			}
		}

		public static string FieldChildColumnName
		{
			get
			{
				return fieldChildColumnName;
			}
		}

		#endregion PublicMember

		/// <summary>
		/// Builds the eight tables of the schema description with their columns and keys;
		/// runs once from the constructor, so every instance starts with the same empty structure.
		/// </summary>
		private void BuildDataTable()
		{
			//Define tables
			DataTable tableTable = new DataTable(SchemaScript.tableTable);
			// The local DataTable variables share their names with the table-name constants, so
			// the constants must be qualified with SchemaScript.; an unqualified tableColumn here
			// would refer to the local being declared.
			DataTable tableColumn = new DataTable(SchemaScript.tableColumn);
			DataTable tablePrimaryKey = new DataTable(SchemaScript.tablePrimaryKey);
			DataTable tablePrimaryKeyColumn = new DataTable(SchemaScript.tablePrimaryKeyColumn);
			DataTable tableRelation = new DataTable(SchemaScript.tableRelation);
			DataTable tableRelationColumn = new DataTable(SchemaScript.tableRelationColumn);
			DataTable tableProcedure = new DataTable(SchemaScript.tableProcedure);
			DataTable tableMiscellaneous = new DataTable(SchemaScript.tableMiscellaneous);

			//For multicolumned constraints
			DataColumn[] columns = new DataColumn[2];

			//Define Columns in Table table
			tableTable.Columns.Add(SchemaScript.fieldTableName, Type.GetType("System.String"));

			//Define constraints in Table table
			tableTable.Constraints.Add(
				SchemaScript.pkTable,
				tableTable.Columns[SchemaScript.fieldTableName],
				true);

			//Add Table Tables To Data Set
			base.Tables.Add(tableTable);

			//Define Columns in Column table
			tableColumn.Columns.Add(fieldAllowDBNull, Type.GetType("System.Boolean"));
			tableColumn.Columns.Add(fieldAutoIncrement, Type.GetType("System.Boolean"));
			// Seed and step are Int32 columns, so a row value that cannot be converted to Int32 is
			// rejected when it is assigned.
			tableColumn.Columns.Add(fieldAutoIncrementSeed, Type.GetType("System.Int32"));
			tableColumn.Columns.Add(fieldAutoIncrementStep, Type.GetType("System.Int32"));
			tableColumn.Columns.Add(fieldColumnName, Type.GetType("System.String"));
			// DefaultValue is typed Object, so a default of any type can be stored as is; DataType
			// holds a type name as text rather than a Type.
			tableColumn.Columns.Add(fieldDefaultValue, Type.GetType("System.Object"));
			tableColumn.Columns.Add(fieldDataType, Type.GetType("System.String"));
			// MaxLength and Precision are string columns, so they hold text and any numeric use
			// needs a conversion.
			tableColumn.Columns.Add(fieldMaxLength, Type.GetType("System.String"));
			tableColumn.Columns.Add(fieldPrecision, Type.GetType("System.String"));
			tableColumn.Columns.Add(fieldTableName, Type.GetType("System.String"));
			tableColumn.Columns.Add(fieldUnique, Type.GetType("System.Boolean"));

			//Define constraints in Column table
			columns[0] = tableColumn.Columns[fieldTableName];
			// The Column key is the pair (TableName, ColumnName). For example, (Orders, Id) and
			// (Customers, Id) can coexist, but a second (Orders, Id) row throws a
			// ConstraintException.
			columns[1] = tableColumn.Columns[fieldColumnName];

			// Passing true makes this the table's PrimaryKey, which also sets AllowDBNull to false
			// on both columns, so every Column row needs a table name and a column name.
			tableColumn.Constraints.Add(
				SchemaScript.pkColumn,
				columns,
				true);

			//Add Column Tables To Data Set
			base.Tables.Add(tableColumn);

			//Define Columns in PrimaryKey Table
			tablePrimaryKey.Columns.Add(fieldPrimaryKeyName, Type.GetType("System.String"));
			// The PrimaryKey table is keyed on PrimaryKeyName alone, so key names must be unique
			// across all tables, not just within one.
			tablePrimaryKey.Columns.Add(fieldTableName, Type.GetType("System.String"));

			//Define constraints in PrimaryKey table
			tablePrimaryKey.Constraints.Add(
				SchemaScript.pkPrimaryKey,
				tablePrimaryKey.Columns[fieldPrimaryKeyName],
				true);

			//Add PrimaryKey Tables To Data Set
			base.Tables.Add(tablePrimaryKey);

			//Define Columns in PrimaryKeyColumn table
			tablePrimaryKeyColumn.Columns.Add(fieldPrimaryKeyName, Type.GetType("System.String"));
			// PrimaryKeyColumn has no key, so one key name can list several columns in several
			// rows. Nothing checks that the name exists in PrimaryKey or rejects a repeated pair.
			tablePrimaryKeyColumn.Columns.Add(fieldColumnName, Type.GetType("System.String"));

			//Add PrimaryKeyColumn Tables To Data Set
			base.Tables.Add(tablePrimaryKeyColumn);

			//Define Columns in Relation Table
			tableRelation.Columns.Add(fieldRelationName, Type.GetType("System.String"));
			tableRelation.Columns.Add(fieldParentTableName, Type.GetType("System.String"));
			tableRelation.Columns.Add(fieldChildTableName, Type.GetType("System.String"));

			//Define constraints in Relation table
			tableRelation.Constraints.Add(
				pkRelation,
				tableRelation.Columns[fieldRelationName],
				true);

			//Add Relation Tables To Data Set
			base.Tables.Add(tableRelation);

			//Define Columns in RelationColumn table
			tableRelationColumn.Columns.Add(fieldRelationName, Type.GetType("System.String"));
			// Like PrimaryKeyColumn, RelationColumn has no key: rows join their Relation row only
			// through an equal RelationName.
			tableRelationColumn.Columns.Add(fieldParentColumnName, Type.GetType("System.String"));
			tableRelationColumn.Columns.Add(fieldChildColumnName, Type.GetType("System.String"));
			base.Tables.Add(tableRelationColumn);

			//Define Columns in Miscellaneous table
			tableMiscellaneous.Columns.Add(SchemaScript.fieldMiscellaneousName, Type.GetType("System.String"));
			tableMiscellaneous.Columns.Add(SchemaScript.fieldDatabaseType, Type.GetType("System.String"));
			tableMiscellaneous.Columns.Add(SchemaScript.fieldDependentOn, Type.GetType("System.String"));
			tableMiscellaneous.Columns.Add(SchemaScript.fieldExecuteWhen, Type.GetType("System.String"));
			// The Name key below is added after the table joins the set. The table is still empty
			// then, so the order of these two steps makes no difference.
			tableMiscellaneous.Columns.Add(SchemaScript.fieldMiscellaneousContent, Type.GetType("System.String"));

			//Add Miscellaneous Tables To Data Set
			base.Tables.Add(tableMiscellaneous);

			//Define constraints in Miscellaneous table
			tableMiscellaneous.Constraints.Add(
				SchemaScript.pkMiscellaneous,
				tableMiscellaneous.Columns[SchemaScript.fieldMiscellaneousName],
				true);

			//Define Columns in Procedure table
			tableProcedure.Columns.Add(SchemaScript.fieldProcedureName, Type.GetType("System.String"));
			// Procedure rows have the same layout as Miscellaneous rows without ExecuteWhen, and
			// are keyed on Name in the same way.
			tableProcedure.Columns.Add(SchemaScript.fieldDatabaseType, Type.GetType("System.String"));
			tableProcedure.Columns.Add(SchemaScript.fieldDependentOn, Type.GetType("System.String"));
			tableProcedure.Columns.Add(SchemaScript.fieldProcedureContent, Type.GetType("System.String"));

			//Add Procedure Tables To Data Set
			base.Tables.Add(tableProcedure);

			//Define constraints in Procedure table
			tableProcedure.Constraints.Add(
				SchemaScript.pkProcedure,
				tableProcedure.Columns[SchemaScript.fieldProcedureName],
				true);
		}
	}
}
