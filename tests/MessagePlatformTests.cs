/*
 * Tests the messaging back end against a live database: clerk login, message storage through the
 * save routes, the socket senders, custom settings, and the dboper data helper. xUnit makes a new
 * instance for each test, so the constructor's delete statements give every test the same empty
 * tables. Message builds a one-row table shaped like an incoming message. Stored reads a saved
 * message back as code|object_code|content, so each route's result is compared as one string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using database;
using Xunit;

namespace BackEnd.Tests
{
    public class MessagePlatformTests
    {
        public MessagePlatformTests()
        {
            // server_ip is among the emptied tables, so the address the socket test inserts is the
            // only one present.
            Db.Exec("delete from clerk; delete from jcxx_object; delete from JCXX_News; delete from JCXX_CustomSet; delete from JCXX_NewsType; delete from server_ip");
        }

        /// <summary>
        /// Builds a one-row table with fixed columns for the code, a sender c01 of type 000 and a
        /// send time. columnsAndValues is read in pairs, column name then value. For example,
        /// Message("006", "room", "103") gives five columns, with room set to 103.
        /// </summary>
        static DataRow Message(string code, params string[] columnsAndValues)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("code");
            dt.Columns.Add("sobj_code");
            dt.Columns.Add("sobj_type");
            dt.Columns.Add("sdatetime");
            // Every extra column is added before NewRow, so the new row has a slot for each of
            // them.
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                dt.Columns.Add(columnsAndValues[i]);
            DataRow row = dt.NewRow();
            row["code"] = code;
            row["sobj_code"] = "c01";
            row["sobj_type"] = "000";
            row["sdatetime"] = "2026-12-14 10:00:00";
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                row[columnsAndValues[i]] = columnsAndValues[i + 1];
            return row;
        }

        /// <summary>
        /// ifnull turns a missing object code into an empty middle field, as in 038||audit.
        /// </summary>
        static string Stored(long xh)
        {
            return (string)Db.Scalar("select concat(code, '|', ifnull(object_code, ''), '|', content) from JCXX_News where xh = " + xh);
        }

        [Fact]
        public void ChkclerkLogsInARightPasswordOnly()
        {
            // Both clerks have the password pw, stored as the uppercase hex SHA-1 digest. The last
            // value is what getuser later reports as iscz: 0 for c01 and 1 for c02.
            Db.Exec("insert into clerk values ('c01', '张三', upper(sha1('pw')), 0), ('c02', '李四', upper(sha1('pw')), 1)");
            function fc = new function();

            // Chkclerk returns 1 for a right password, 2 for a wrong one, and 0 for an unknown
            // clerk.
            Assert.Equal(1, fc.Chkclerk("c01", "pw"));
            DataTable user = fc.getuser("c01");
            Assert.Equal("张三", user.Rows[0]["descp"]);
            // The successful login has set iscz to 1 for c01.
            Assert.Equal(1, user.Rows[0]["iscz"]);
            // Logging in again while iscz is already 1 still returns 1 for c01.
            Assert.Equal(1, fc.Chkclerk("c01", "pw"));
            Assert.Equal(2, fc.Chkclerk("c01", "wrong"));
            // c02, inserted with iscz 1, gets 0 even with the right password.
            Assert.Equal(0, fc.Chkclerk("c02", "pw"));
            Assert.Equal(0, fc.Chkclerk("nobody", "pw"));

            // logoutuser returns 1 and puts iscz back to 0.
            Assert.Equal(1, fc.logoutuser("c01"));
            Assert.Equal(0, fc.getuser("c01").Rows[0]["iscz"]);
            // After logout, an empty address gives 0 and a different address gives 1.
            Assert.Equal(0, fc.GetClerkIpChange("c01", ""));
            Assert.Equal(1, fc.GetClerkIpChange("c01", "elsewhere"));
        }

        [Fact]
        public void JCXXMsgSaveStoresACheckInAndReadsItBack()
        {
            // JCXX_MsgSave returns the new message number, positive when a row was stored.
            long xh = new savenews_send().JCXX_MsgSave(Message("001", "room", "101", "gstname", "王五", "sex", "M", "arrdate", "2026-12-14", "dptdate", "2026-12-16"));

            Assert.True(xh > 0);
            // The room becomes the object code, and the content joins room, guest name, sex,
            // arrival and departure with commas.
            Assert.Equal("001|101|101,王五,M,2026-12-14,2026-12-16", Stored(xh));
        }

        [Fact]
        public void JCXXMsgSaveRoutesEachCodeToItsProcedure()
        {
            var save = new savenews_send();
            string[] checkIn = { "room", "102", "gstname", "Guest", "sex", "F", "arrdate", "2026-12-14", "dptdate", "2026-12-15" };
            // Codes 034, 035 and 041 follow the same check-in route as 001 and store the same five
            // fields.
            foreach (string code in new[] { "034", "035", "041" })
                Assert.Equal(code + "|102|102,Guest,F,2026-12-14,2026-12-15", Stored(save.JCXX_MsgSave(Message(code, checkIn))));
            // Codes 006, 007 and 042 store only the room, as both the object code and the content.
            foreach (string code in new[] { "006", "007", "042" })
                Assert.Equal(code + "|103|103", Stored(save.JCXX_MsgSave(Message(code, "room", "103"))));
            // 000, 039 and the unlisted 999 all take the general route: acobj_code is the object,
            // and the content is acobj_type then content.
            foreach (string code in new[] { "000", "039", "999" })
                Assert.Equal(code + "|c09|000,note", Stored(save.JCXX_MsgSave(Message(code, "acobj_code", "c09", "acobj_type", "000", "content", "note"))));
            // 038 stores no object code, so the middle field is empty.
            Assert.Equal("038||audit", Stored(save.JCXX_MsgSave(Message("038", "content", "audit"))));
            // 002 files auth_clerk as the object and joins auth_id, auth_type and auth_reason.
            Assert.Equal("002|c09|7,000,late", Stored(save.JCXX_MsgSave(Message("002", "auth_id", "7", "auth_clerk", "c09", "auth_type", "000", "auth_reason", "late"))));
            // 005 files the new room as the object, with the old room listed before the new one.
            Assert.Equal("005|202|201,202", Stored(save.JCXX_MsgSave(Message("005", "newroom", "202", "oldroom", "201"))));
            // The 021 balance is stored with two decimals, so 150.5 comes back as 150.50.
            Assert.Equal("021|104|104,Acct,2,150.50", Stored(save.JCXX_MsgSave(Message("021", "room", "104", "acct_name", "Acct", "acct_type", "2", "balance", "150.5"))));
            // A seven-digit balance keeps every digit.
            Assert.Equal("021|106|106,Acct,2,1234567.89", Stored(save.JCXX_MsgSave(Message("021", "room", "106", "acct_name", "Acct", "acct_type", "2", "balance", "1234567.89"))));
            // 027 files InceptClerk as the object, and its content is the room and IsDefine.
            Assert.Equal("027|c05|105,1", Stored(save.JCXX_MsgSave(Message("027", "room", "105", "InceptClerk", "c05", "IsDefine", "1"))));
            Assert.Equal("033|13800000000|call", Stored(save.JCXX_MsgSave(Message("033", "phone", "13800000000", "content", "call"))));
            // 040 files identitycard as the object and only the name as the content.
            Assert.Equal("040|110101|Zhao", Stored(save.JCXX_MsgSave(Message("040", "name", "Zhao", "identitycard", "110101"))));

            // A row that lacks a column the route's procedure reads, or has a value that does not parse, stores nothing.
            Assert.Equal(0, save.JCXX_MsgSave(Message("001", "room", "101")));
            // An empty acct_type does not parse, so this 021 row returns 0.
            Assert.Equal(0, save.JCXX_MsgSave(Message("021", "room", "104", "acct_name", "Acct", "acct_type", "", "balance", "1")));
            // Checks that the two rejected rows left nothing behind. Within this test, the only
            // 001 or 021 row for room 101 or 104 is the one ending in 150.50.
            Assert.Equal(0L, Db.Scalar("select count(*) from JCXX_News where code in ('001', '021') and object_code in ('101', '104') and content not like '%150.50'"));
        }

        [Fact]
        public void StoreCallsTakeTheirOwnParameters()
        {
            var save = new savenews_send();

            // Each direct call takes code, sender, time and type first, then its own fields.
            // Called directly, JCXX000_save stores the text exactly as given, while the 000 route
            // through JCXX_MsgSave stored 000,note.
            Assert.Equal("000|c07|hello", Stored(save.JCXX000_save("000", "c01", "2026-12-14", "c07", "hello", "000")));
            Assert.Equal("001|301|301,Ann,F,2026-12-14,2026-12-15", Stored(save.JCXXCheckIn_save("001", "c01", "2026-12-14", "000", "301", "Ann", "F", "2026-12-14", "2026-12-15")));
            // JCXXRight_save takes the id as an int.
            Assert.Equal("002|c08|9,000,why", Stored(save.JCXXRight_save("002", "c01", "2026-12-14", "000", 9, "c08", "000", "why")));
            Assert.Equal("005|402|401,402", Stored(save.JCXXChangRoom_save("005", "c01", "2026-12-14", "000", "402", "401")));
            Assert.Equal("033|139|任务", Stored(save.JCXXSendAny_save("033", "c01", "2026-12-14", "000", "139", "任务")));

            // JCXXConRight_save returns 1 instead of a message number, so its row is found by the
            // date and time it was passed, joined into sdatetime.
            Assert.Equal(1, save.JCXXConRight_save("038", "c01", "2026-12-14", "10:00:00", "000", "backend", "A", "1", "ok", "12"));
            // The last argument, 12, becomes the object code, and the four text fields form the
            // content.
            Assert.Equal("038|12|backend,A,1,ok", Db.Scalar("select concat(code, '|', object_code, '|', content) from JCXX_News where sdatetime = '2026-12-14 10:00:00'"));
        }

        [Fact]
        public void ClientSendStoresTheMessageThenSendsItsNumber()
        {
            // The message server's address in server_ip: this machine, where the test listens.
            var server = new TcpListener(IPAddress.Parse("127.0.0.2"), 5656);
            // The listener is started before anything is sent, so each connection waits in its
            // queue until Receive accepts it.
            server.Start();
            try
            {
                // This is the only server_ip row, so the one-argument send and ClientSend connect
                // to it, on port 5656.
                new dboper().UpdateDataBase("insert into server_ip values ('127.0.0.2')", 0);
                var sender = new send_news();

                // ClientSend returns 0 after storing the message and sending its number, which
                // must equal the largest xh now in JCXX_News.
                Assert.Equal(0, sender.ClientSend(Message("006", "room", "501")));
                Assert.Equal(Db.Scalar("select max(xh) from JCXX_News").ToString(), Receive(server));
                Assert.Equal(0, sender.send(77));
                Assert.Equal("77", Receive(server));
                // The two-argument send names the address instead of reading server_ip.
                Assert.Equal(0, sender.send("127.0.0.2", 78));
                Assert.Equal("78", Receive(server));
                // A number of 0 is refused with 1. ClientSend also returns 1 for a 001 message
                // with no check-in fields, a message that JCXX_MsgSave stores as 0.
                Assert.Equal(1, sender.send(0));
                Assert.Equal(1, sender.ClientSend(Message("001")));
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails, so a rerun can
                // listen again.
                server.Stop();
            }
        }

        [Fact]
        public void ServerSendWinMsgSendsToEachWorkstation()
        {
            // Workstations are reached on port 5657, not on the server port 5656.
            var workstation = new TcpListener(IPAddress.Parse("127.0.0.2"), 5657);
            workstation.Start();
            try
            {
                // The list has spaces and empty entries, and 42 still arrives, so the address is
                // trimmed and the blank entries do not stop the send.
                new send_news().ServerSendWinMsg(" 127.0.0.2 ,, ", "42");
                Assert.Equal("42", Receive(workstation));
                new send_news().ServerSend("127.0.0.2", 43);
                Assert.Equal("43", Receive(workstation));
            }
            finally
            {
                workstation.Stop();
            }
        }

        /// <summary>
        /// Accepts one pending connection and reads until the sender closes it. A sender that kept
        /// its socket open would block here.
        /// </summary>
        static string Receive(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
                return new StreamReader(client.GetStream()).ReadToEnd();
        }

        [Fact]
        public void CustomSetAndGetSysTotalReadWhatTheProceduresComputed()
        {
            DataTable settings = new DataTable();
            // The column order matches the values in each row added below.
            foreach (string column in new[] { "code", "account", "phone", "name", "type", "time" })
                settings.Columns.Add(column);
            settings.Rows.Add("001", "7", "137", "Night", "1", "20:00");
            settings.Rows.Add("002", "8", "138", "Day", "1", "08:00");
            // The third row repeats code 001, with an empty account.
            settings.Rows.Add("001", "", "139", "Desk", "1", "08:00");

            int id = new SaveSet_Info().CustomSet(settings);
            // CustomSet returned the id of the last row, Desk. In that row the empty account
            // became -1, obj_code is 000, and Send_type is the code with a trailing comma.
            Assert.Equal("001|000|-1|Desk|001,", Db.Scalar("select concat(pcode, '|', obj_code, '|', account, '|', name, '|', Send_type) from JCXX_CustomSet where id = " + id));
            // All three rows are kept in input order, even though two of them share code 001.
            Assert.Equal("Night,Day,Desk", Db.Scalar("select group_concat(name order by id) from JCXX_CustomSet"));

            // Four rooms: 101 has two guests with status I, 102 has one, 103 has one with status
            // R, and 104 has none.
            Db.Exec("delete from hy_room; delete from hy_guest; insert into hy_room values ('101'), ('102'), ('103'), ('104');"
                + "insert into hy_guest (room_id, status) values ('101', 'I'), ('101', 'I'), ('102', 'I'), ('103', 'R')");
            Assert.Equal(new[] { "2", "3", "75", "50" }, new GetSysContent().GetSysTotal());
        }

        [Fact]
        public void UpdateDataBaseSavesAddedAndChangedRows()
        {
            Db.Exec("insert into JCXX_NewsType values ('001', 'Check in', '01,02,'), ('002', 'Stay', '02,')");
            var db = new dboper();
            // The table is named types, the same name passed to UpdateDataBase below.
            DataSet ds = db.SelectDataBase("select * from JCXX_NewsType", "types", 0);
            ds.Tables["types"].Rows[0]["descp"] = "Arrival";
            ds.Tables["types"].Rows.Add("003", "Change room", "01,");

            // One changed row and one added row are written back in a single call.
            db.UpdateDataBase(ds, "types", 0);

            DataTable types = new SaveSet_Info().GetNews_Type();
            // Three rows are stored but two come back: 002, the only row whose list lacks 01, is
            // left out.
            Assert.Equal(new object[] { "001", "Arrival", "003", "Change room" }, new[] { types.Rows[0][0], types.Rows[0][1], types.Rows[1][0], types.Rows[1][1] });
            Assert.Equal(2, types.Rows.Count);
            Assert.Equal("Change room", new function().GetNewsName("003"));
        }

        [Fact]
        public void DboperRunsStatementsAndProceduresInEachForm()
        {
            var db = new dboper();
            // With a statement, UpdateDataBase returns the affected row count, 1.
            Assert.Equal(1, db.UpdateDataBase("insert into server_ip values ('127.0.0.1')", 0));
            Assert.Equal("127.0.0.1", db.SelectDataBase("select ip from server_ip", 1).Rows[0][0]);
            Assert.Equal("127.0.0.1", db.ExecuteScalar("select ip from server_ip", 0));
            Assert.Equal("127.0.0.1", new function().getserver_ip());
            // A missing table surfaces as a plain Exception whose message names the table.
            Assert.Contains("no_such_table", Assert.Throws<Exception>(() => db.ExecuteScalar("select * from no_such_table", 0)).Message);

            // SP_Parameter takes the value first, then the name and the type, plus a size for each
            // varchar.
            dboper.SP_Parameter[] use =
            {
                new dboper.SP_Parameter(5, "@id", SqlDbType.Int),
                new dboper.SP_Parameter("reader-5", "@hardwareIP", SqlDbType.VarChar, 50),
                new dboper.SP_Parameter(4005, "@hardwarePort", SqlDbType.Int),
                new dboper.SP_Parameter("test-time", "@hardwareTime", SqlDbType.VarChar, 50)
            };
            db.PreExecutePorcedure("sp_InsertHardwareLog", use, 0);
            Assert.Equal(1L, Db.Scalar("select count(*) from HardwareLog where hardwareTime = 'test-time' and hardwarePort = 4005"));
            // Deletes the log row this test added, so the count of 1 holds again on the next run.
            Db.Exec("delete from HardwareLog where hardwareTime = 'test-time'");

            // All four parameters are output only. After the call, the first one holds an int.
            SqlParameter[] statics = { new SqlParameter("@mp_occupyroom", SqlDbType.Int), new SqlParameter("@mp_occupygst", SqlDbType.Int),
                new SqlParameter("@mp_expectsharerate", SqlDbType.Int), new SqlParameter("@mp_actualoccpercent", SqlDbType.Int) };
            foreach (SqlParameter p in statics)
                p.Direction = ParameterDirection.Output;
            db.ExecutePorcedure("hy2005_rmmanage_p_rmstatics", statics, 1);
            Assert.IsType<int>(statics[0].Value);

            // A procedure that returns a result set, used by both the ref DataSet overload and the
            // ref DataTable overload.
            Db.Exec("create or replace procedure test_list_types() select code from JCXX_NewsType");
            Db.Exec("insert into JCXX_NewsType values ('001', 'Check in', '01,')");
            DataSet ds = new DataSet();
            db.PreExecutePorcedure("test_list_types", new dboper.SP_Parameter[0], ref ds, 0);
            DataTable dt = new DataTable();
            db.PreExecutePorcedure("test_list_types", new dboper.SP_Parameter[0], ref dt, 0);
            Assert.Equal("001", ds.Tables[0].Rows[0][0]);
            Assert.Equal("001", dt.Rows[0][0]);

            // The WithReturnSerial form returns the new message number, which is positive here.
            Assert.True(db.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_naudit", new[] {
                new dboper.SP_Parameter("038", "@code", SqlDbType.VarChar, 3), new dboper.SP_Parameter("c01", "@send_code", SqlDbType.VarChar, 20),
                new dboper.SP_Parameter("000", "@sobj_type", SqlDbType.VarChar, 3), new dboper.SP_Parameter("now", "@sdatetime", SqlDbType.VarChar, 50),
                new dboper.SP_Parameter("x", "@content", SqlDbType.VarChar, 200) }, 0) > 0);
            // A missing procedure also comes back as an Exception that names it.
            Exception ex = Assert.Throws<Exception>(() => db.ExecutePorcedure("no_such_procedure", new SqlParameter[0], 0));
            Assert.Contains("no_such_procedure", ex.Message);
        }

        [Fact]
        public void UpdateDataBaseGivesItsConnectionBackWhenTheStatementFails()
        {
            // A pool of one connection: a failed statement that kept it would starve the next call.
            var db = new dboper();
            // Max Pool Size=1 leaves one pooled connection, and the 3-second timeout makes a
            // connection that is still held fail quickly instead of hanging.
            db.xxpt_con = Db.ConnString + ";Max Pool Size=1;Connect Timeout=3";
            db.web_con = db.xxpt_con;
            // This call lets the SqlException through as it is, unlike ExecuteScalar's plain
            // Exception.
            Assert.ThrowsAny<SqlException>(() => db.UpdateDataBase("insert into no_such_table values (1)", 0));
            Assert.Equal(1, db.UpdateDataBase("insert into server_ip values ('127.0.0.1')", 0));
        }

        [Fact]
        public void GetObjCodeNumbersTheNextObject()
        {
            function fc = new function();
            // With no objects of type 009, the first code is the three-character 000.
            Assert.Equal("000", fc.GetObjCode("009"));

            Db.Exec("insert into jcxx_object (code, Type_code) values ('0000', '009'), ('0001', '009'), ('0002', '009')");
            // With 0000 to 0002 taken, the next code is 0003.
            Assert.Equal("0003", fc.GetObjCode("009"));

            Db.Exec("delete from jcxx_object where code = '0001'");
            // Once 0001 is deleted, that gap is handed out before any number past the highest.
            Assert.Equal("0001", fc.GetObjCode("009"));
        }

        [Fact]
        public void ConnectionStringsComeFromTheSettingsOrConfigTxt()
        {
            Assert.Equal("backend", new function().GetDataBase());

            // Both settings given: they are used instead of config.txt.
            var db = new dboper();
            db.xxpt_con = "Data Source=127.0.0.1,1433;Initial Catalog=backend;User ID=backend;Password=wrong";
            db.web_con = db.xxpt_con;
            // With both strings set, the wrong password in them is used and opening the connection
            // fails.
            Assert.Throws<SqlException>(() => db.SelectDataBase("select 1", 0));

            // Only one given: config.txt is read.
            db.web_con = "";
            // Here only xxpt_con is set, and the query still succeeds.
            Assert.Equal(1, Convert.ToInt32(db.SelectDataBase("select 1", 0).Rows[0][0]));
        }

        [Fact]
        public void FunctionHelpersFormatAndLog()
        {
            function fc = new function();
            // Both digests are uppercase hex. An algorithm other than SHA1 or MD5 gives an empty
            // string.
            Assert.Equal("A9472281385AB8283715259282172009FE2BEDCA", fc.EncryptPassword("test", "SHA1"));
            Assert.Equal("09A3F6B815B8D66FF3C329408E910EA0", fc.EncryptPassword("test", "MD5"));
            Assert.Equal("", fc.EncryptPassword("test", "plain"));
            // formatdate pads the month, hour and minute to two digits and appends zero seconds.
            Assert.Equal("2026-12-14 09:05:00", fc.formatdate("2026/12/14 9:05"));
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", fc.GetSystime());
            // Anything other than M or F maps to an empty string.
            Assert.Equal(new[] { "男", "女", "" }, new[] { fc.get_sex("M"), fc.get_sex("F"), fc.get_sex("X") });

            fc.WriteLog("test log line");
            // The log is read with the system default encoding, and the text follows a closing
            // bracket.
            Assert.Contains("]test log line", File.ReadAllText("log.txt", System.Text.Encoding.Default));

            Assert.NotNull(function.GetIPAddresses());
            Assert.False(string.IsNullOrEmpty(function.GetIPAddresses2()));
        }
    }
}
