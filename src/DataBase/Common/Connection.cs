/*
 * Holds an instance SqlConnection and connection string, plus a static connDB shared by every
 * caller; nothing here opens a connection or ties ConnString to either one.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
namespace DataBase.Common
{
    public class Connection
    {
        private SqlConnection _Conn;

        public SqlConnection Conn
        {
            get { return _Conn; }
            set { _Conn = value; }
        }
        public static SqlConnection connDB = new SqlConnection();

        private string _ConnString;

        public string ConnString
        {
            get { return _ConnString; }
            set { _ConnString = value; }
        }
        
    }
}
