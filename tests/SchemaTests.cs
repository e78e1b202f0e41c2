/*
 * Tests the schema layer. One part reflects table definitions out of an assembly. The other is the
 * SQL Server and Oracle managers, which turn a definition into rows of a SchemaScript and, for SQL
 * Server, into CREATE TABLE text. OrderTable is the sample definition: a not-null key, a string
 * with a length, a decimal with a precision, and a bool with a default. ScriptedSqlServerDbManager
 * only wraps two members of the SQL Server manager in public methods so the tests can call them.
 */
using System.Data;
using GarveVik.Database;
using GarveVik.Shared.DataAccess;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>A caller's table definition.</summary>
    public class OrderTable : DataTableBase
    {
        public OrderTable()
        {
            TableName = "Orders";
            Columns.Add("OrderId", typeof(int)).AllowDBNull = false;
            Columns.Add("Name", typeof(string)).MaxLength = 50;
            // The precision is given as text in this extended property, and it appears as-is in
            // the script and in the Oracle precision field.
            Columns.Add("Amount", typeof(decimal)).ExtendedProperties["Precision"] = "18,2";
            Columns.Add("Shipped", typeof(bool)).DefaultValue = false;
            PrimaryKey = new[] { Columns["OrderId"] };
            PrimaryKeyName = "PK_Orders";
        }
    }

    class ScriptedSqlServerDbManager : SqlServerDbManager
    {
        public string CreateTableScript(string tableName)
        {
            return BuildCreateTableScript(tableName);
        }

        public string TypeName(System.Data.OleDb.OleDbType type)
        {
            return TranslateDataType(type);
        }
    }

    public class SchemaTests
    {
        [Fact]
        public void ReflectDataTableFromAssemblyAddsEachTableDefinition()
        {
            DataSet ds = new DataSet();

            // Loads the test assembly from its own path. It finds OrderTable, returns true, and
            // puts the table in the set under its TableName.
            Assert.True(new DbManager().ReflectDataTableFromAssembly(ref ds, typeof(OrderTable).Assembly.Location));
            Assert.IsAssignableFrom<DataTableBase>(ds.Tables["Orders"]);
            Assert.Equal(4, ds.Tables["Orders"].Columns.Count);
            // A path that does not exist gives false rather than an exception.
            Assert.False(new DbManager().ReflectDataTableFromAssembly(ref ds, "no-such-assembly.dll"));
        }

        [Fact]
        public void SqlServerSchemaScriptBuildsTheCreateTableText()
        {
            var manager = new ScriptedSqlServerDbManager();
            // Each test gives the manager a new SchemaScript, and the Append calls fill its
            // tables.
            manager.SchemaScript = new SchemaScript();
            manager.AppendTableToSchemaScript(new OrderTable());
            manager.AppendPrimaryKeyToSchemaScript(new OrderTable());

            DataTable columns = manager.SchemaScript.Tables[SchemaScript.TableColumn];
            // Column types are stored as OleDb type names: int to Integer, string to VarChar,
            // decimal to Decimal, bool to Bit.
            Assert.Equal(new[] { "Integer", "VarChar", "Decimal", "Bit" }, new[] { columns.Rows[0]["DataType"], columns.Rows[1]["DataType"], columns.Rows[2]["DataType"], columns.Rows[3]["DataType"] });
            Assert.Equal("OrderId", manager.SchemaScript.Tables[SchemaScript.TablePrimaryKeyColumn].Rows[0][SchemaScript.FieldColumnName]);
            Assert.Equal("Orders", manager.SchemaScript.Tables[SchemaScript.TablePrimaryKey].Rows[0][SchemaScript.FieldTableName]);
            // The expected text pins the exact spacing: the length as ( 50 ), the precision as
            // (18,2), NOT NULL only on OrderId, and a false default written as 0.
            Assert.Equal("CREATE TABLE [Orders] ([OrderId] Integer  NOT NULL ,[Name] VarChar  ( 50 )  NULL ,"
                + "[Amount] Decimal (18,2) NULL ,[Shipped] Bit  NULL  DEFAULT (0))", manager.CreateTableScript("Orders"));
        }

        [Fact]
        public void SqlServerScriptKeepsBitDefaultsAndBinaryTypes()
        {
            var manager = new ScriptedSqlServerDbManager();
            manager.SchemaScript = new SchemaScript();
            OrderTable table = new OrderTable();
            table.Columns["Shipped"].DefaultValue = true;
            manager.AppendTableToSchemaScript(table);

            // A true default is written as 1.
            Assert.EndsWith("[Shipped] Bit  NULL  DEFAULT (1))", manager.CreateTableScript("Orders"));
            // VarBinary maps to the manager's OleDbTypeBinary constant.
            Assert.Equal(SqlServerDbManager.OleDbTypeBinary, manager.TypeName(System.Data.OleDb.OleDbType.VarBinary));
        }

        [Fact]
        public void SchemaScriptRelationRowsNameTheirTables()
        {
            // The relation row is filled by hand to show that the table has fields for the
            // relation, parent table and child table names.
            DataTable relation = new SchemaScript().Tables[SchemaScript.TableRelation];
            DataRow row = relation.NewRow();
            row[SchemaScript.FieldRelationName] = "FK_Lines_Orders";
            row[SchemaScript.FieldParentTableName] = "Orders";
            row[SchemaScript.FieldChildTableName] = "OrderLines";
            relation.Rows.Add(row);

            Assert.Equal("Orders", relation.Rows[0][SchemaScript.FieldParentTableName]);
        }

        [Fact]
        public void OracleSchemaScriptUsesOracleTypeNames()
        {
            var manager = new OracleDbManager();
            manager.SchemaScript = new SchemaScript();
            manager.AppendTableToSchemaScript(new OrderTable());

            DataTable columns = manager.SchemaScript.Tables[SchemaScript.TableColumn];
            // The Oracle manager maps int, decimal and bool all to NUMBER, and string to VARCHAR2.
            Assert.Equal(new[] { "NUMBER", "VARCHAR2", "NUMBER", "NUMBER" }, new[] { columns.Rows[0]["DataType"], columns.Rows[1]["DataType"], columns.Rows[2]["DataType"], columns.Rows[3]["DataType"] });
            // The length and the precision are kept as strings in their own fields.
            Assert.Equal("50", columns.Rows[1][SchemaScript.FieldMaxLength]);
            Assert.Equal("18,2", columns.Rows[2][SchemaScript.FieldPrecision]);
        }
    }
}
