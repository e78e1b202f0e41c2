/*
 * Seeds the clerk and server_ip tables through dboper's select, edit and update round trips, then
 * prints what Chkclerk, ClientSend and InsertErrorMessage return or leave in the database, reading
 * the results back with scalar queries.
 */
using System;
using System.Data;
using database;

namespace Example
{
    /// <summary>
    /// A caller of Back end against the stand-ins that stubs/up starts: a clerk logs in, a
    /// front-desk message is stored and sent to the message server, and an error is logged.
    /// </summary>
    class Program
    {
        static void Main()
        {
            function fc = new function();
            dboper db = new dboper();
            DataSet clerks = db.SelectDataBase("select * from clerk where code = 'demo'", "clerk", 1);
            // The demo clerk is added only when the select found none, and Rows.Add fills values
            // by column position, so the four values must follow the clerk table's column order.
            if (clerks.Tables["clerk"].Rows.Count == 0)
                clerks.Tables["clerk"].Rows.Add("demo", "Front desk", fc.EncryptPassword("demo-pass", "SHA1"), 0);
            db.UpdateDataBase(clerks, "clerk", 1);

            db = new dboper();
            // Emptying server_ip first means the loopback address is the table's only row after
            // the update below.
            db.UpdateDataBase("delete from server_ip", 0);
            DataSet server = db.SelectDataBase("select ip from server_ip", "server_ip", 0);
            server.Tables["server_ip"].Rows.Add("127.0.0.1");
            db.UpdateDataBase(server, "server_ip", 0);

            Console.WriteLine("Chkclerk(demo, demo-pass) = " + fc.Chkclerk("demo", "demo-pass") + " (1: logged in)");
            Console.WriteLine("Chkclerk(demo, wrong) = " + fc.Chkclerk("demo", "wrong") + " (2: wrong password)");

            DataTable message = new DataTable();
            // Columns added without a type are string columns, so each value in the message row is
            // held as a string.
            foreach (string column in new[] { "code", "sobj_code", "sobj_type", "sdatetime", "room" })
                message.Columns.Add(column);
            DataRow row = message.Rows.Add("006", "demo", "000", fc.GetSystime(), "808");
            Console.WriteLine("ClientSend(room 808 cancelled) = " + new send_news().ClientSend(row) + " (0: stored and sent)");
            Console.WriteLine("message number sent to " + fc.getserver_ip() + ":5656 = " + db.ExecuteScalar("select max(xh) from JCXX_News", 0));

            DataBase.ErrorMessage.connString = "Data Source=127.0.0.1,1433;Initial Catalog=backend;User ID=backend;Password=backend";
            new DataBase.ErrorMessage().InsertErrorMessage("example: it's a test");
            Console.WriteLine("SysLogs now holds " + db.ExecuteScalar("select count(*) from SysLogs", 0) + " error message(s), the last: "
                + db.ExecuteScalar("select LogContents from SysLogs order by LogId desc limit 1", 0));
        }
    }
}
