/*
 * Tests four data helpers against the test database: DataBase, which finds users and records their
 * hardware; ErrorMessage, which writes to SysLogs; self_database, through NoteProcedures; and
 * clsOpenDB, which runs statements and commands and exports stored files. The constructor replaces
 * the test-% rows in AllNote with test-user and test-other and redefines three procedures, so
 * every test starts from those two notes. NoteProcedures builds each procedure name from Prefix,
 * which one test changes to reach procedures that do not exist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using com.valdalor.database;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>A caller's subclass of self_database, running the caller's procedures.</summary>
    class NoteProcedures : database.self_database
    {
        public NoteProcedures() : base(Db.ConnString)
        {
        }

        /// <summary>
        /// Prefix is put in front of every procedure name, so changing it redirects each call.
        /// </summary>
        public string Prefix = "test_";

        /// <summary>
        /// Run has several forms: one returns a reader, one fills a named table in a DataSet, one
        /// adds parameters to that, and one with parameters only returns the affected row count.
        /// </summary>
        public SqlDataReader List() { return Run(Prefix + "list_notes"); }
        public DataSet ListSet() { return Run(Prefix + "list_notes", "notes"); }
        public DataSet Find(string name) { return Run(Prefix + "find_note", "notes", new IDataParameter[] { new SqlParameter("@note_name", name) }); }
        public int Rename(string oldName, string newName)
        {
            return Run(Prefix + "rename_note", new IDataParameter[] { new SqlParameter("@old_name", oldName), new SqlParameter("@new_name", newName) });
        }
    }

    public class SqlServerJobTests
    {
        public SqlServerJobTests()
        {
            Db.Exec("delete from AllNote where name like 'test-%'");
            Db.Exec("insert into AllNote(name, password) values ('test-user', 'secret'), ('test-other', 'x')");
            Db.Exec("create or replace procedure test_list_notes() select id, name from AllNote where name like 'test-%' order by id");
            Db.Exec("create or replace procedure test_find_note(in note_name varchar(50)) select id, name from AllNote where name = note_name");
            Db.Exec("create or replace procedure test_rename_note(in old_name varchar(50), in new_name varchar(50)) update AllNote set name = new_name where name = old_name");
        }

        [Fact]
        public void DataBaseFindsTheUserAndRecordsItsHardware()
        {
            var db = new DataBase.DataBase();
            // SelectID gives the user's id for a matching name and password.
            int id = db.SelectID("test-user", "secret");

            Assert.Equal(Convert.ToInt32(Db.Scalar("select id from AllNote where name = 'test-user'")), id);
            // A wrong password gives 0.
            Assert.Equal(0, db.SelectID("test-user", "wrong"));

            db.UpdateUserHardware(id, "reader-7", 4001);
            Assert.Equal("reader-7:4001", Db.Scalar("select concat(hardwareIP, ':', hardwarePort) from AllNote where id = " + id));

            db.InsertHardwareUseMessage(id, "reader-7", 4001, "2026-12-14 10:00:00");
            Assert.Equal(1L, Db.Scalar("select count(*) from HardwareLog where id = " + id + " and hardwareTime = '2026-12-14 10:00:00'"));
        }

        [Fact]
        public void DataBaseReportsAFailingProcedureAsItsOwnException()
        {
            var db = new DataBase.DataBase();
            int id = db.SelectID("test-user", "secret");

            // A 60-character address makes the procedure call fail, and DataBase throws its own
            // Exception with a fixed message instead of the database error.
            Exception ex = Assert.Throws<Exception>(() => db.UpdateUserHardware(id, new string('x', 60), 1));
            Assert.Equal("数据执行失败", ex.Message);
        }

        [Fact]
        public void ErrorMessageLandsInSysLogsQuotesAndAll()
        {
            Db.Exec("delete from SysLogs");
            // connString is set on the class itself, before the instance is created.
            DataBase.ErrorMessage.connString = Db.ConnString;
            new DataBase.ErrorMessage().InsertErrorMessage("test: it's broken");

            // The stored text is a fixed prefix followed by the message with its apostrophe
            // intact, and ComputerName holds this machine's name.
            Assert.Equal(1L, Db.Scalar("select count(*) from SysLogs where LogContents = '内部错误信息test: it''s broken' and ComputerName = '" + Environment.MachineName + "'"));
        }

        [Fact]
        public void SelfDatabaseRunsTheCallersProcedures()
        {
            var procedures = new NoteProcedures();
            // The reader is disposed before the next Run uses the connection again.
            using (SqlDataReader reader = procedures.List())
            {
                Assert.True(reader.Read());
                Assert.Equal("test-user", reader["name"]);
            }
            Assert.Equal(2, procedures.ListSet().Tables["notes"].Rows.Count);
            Assert.Equal("test-other", procedures.Find("test-other").Tables["notes"].Rows[0]["name"]);
            // Rename returns the affected row count.
            Assert.Equal(1, procedures.Rename("test-other", "test-renamed"));
            Assert.Equal(1L, Db.Scalar("select count(*) from AllNote where name = 'test-renamed'"));
        }

        [Fact]
        public void SelfDatabaseStaysUsableAfterAProcedureFails()
        {
            // Each form closes the shared connection when its procedure fails, so the next Run can open it.
            var procedures = new NoteProcedures { Prefix = "no_such_" };
            Assert.ThrowsAny<SqlException>(() => procedures.List());
            Assert.ThrowsAny<SqlException>(() => procedures.ListSet());
            Assert.ThrowsAny<SqlException>(() => procedures.Find("test-user"));
            Assert.ThrowsAny<SqlException>(() => procedures.Rename("test-user", "test-x"));

            // Restoring the prefix reaches the real procedures; this succeeds only if every failed
            // call left the connection usable.
            procedures.Prefix = "test_";
            Assert.Equal(2, procedures.ListSet().Tables["notes"].Rows.Count);
        }

        [Fact]
        public void ClsOpenDBReadsWritesAndSavesFiles()
        {
            var db = new clsOpenDB("127.0.0.1,1433", "backend", "backend", "backend");
            // The longblob column holds the raw bytes that GetFileData later writes out.
            db.ExcuteBySQL("create or replace table test_files (name varchar(20), ext varchar(5), data longblob)");
            // getSqlCommnd returns a command that the caller fills with parameters before
            // excuteCommand runs it.
            SqlCommand insert = db.getSqlCommnd("insert into test_files values (@name, @ext, @data)");
            insert.Parameters.AddWithValue("@name", "report");
            insert.Parameters.AddWithValue("@ext", "bin");
            insert.Parameters.AddWithValue("@data", new byte[] { 0, 1, 2, 255 });
            db.excuteCommand(insert);

            DataTable table = new DataTable();
            db.GetData("select name, ext from test_files", table);
            Assert.Equal("report", table.Rows[0]["name"]);

            DataSet set = new DataSet();
            // A procedure name alone fills the set with that procedure's two rows.
            db.GetData("test_list_notes", set);
            Assert.Equal(2, set.Tables[0].Rows.Count);

            // TmpPath is the folder where GetFileData writes the file whose path it returns.
            db.TmpPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "backend-files")).FullName;
            // The second and fourth arguments name the data column and the extension column. The
            // written file holds the stored bytes unchanged.
            string file = db.GetFileData("select data, ext from test_files where name = 'report'", "data", "", "ext");
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(file));
        }

        [Fact]
        public void ClsOpenDBPassesOnTheServersErrorForABadQuery()
        {
            var db = new clsOpenDB("127.0.0.1,1433", "backend", "backend", "backend");

            // Query errors come back as a plain Exception that carries the server's text.
            Exception ex = Assert.Throws<Exception>(() => db.GetData("select * from no_such_table", new DataTable()));
            Assert.Contains("no_such_table", ex.Message);
            ex = Assert.Throws<Exception>(() => db.ExcuteBySQL("delete from no_such_table"));
            Assert.Contains("no_such_table", ex.Message);
            // A statement that failed does not stop the next one from running.
            db.ExcuteBySQL("delete from AllNote where name = 'test-other'");
            Assert.Equal(0L, Db.Scalar("select count(*) from AllNote where name = 'test-other'"));
        }
    }
}
