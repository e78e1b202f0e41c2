using System.Data;
using System.Data.SqlClient;

namespace database
{
    /*
       기본적인 데이터베이스 처리에 관한 클래스 
       
        1. 프로시져를 호출하여 데이터리더 혹은 데이터셋을 생성하여 출력, 파라메터 가능
    */
	public class self_database 
	{

        protected string strconn;     // 접속을 위한 스트링
        protected SqlConnection objconn;  // 데이터베이스 접속 객체

        // 생성자를 이용하여 접속 스트링을 설정
        public self_database(string newStrconn)
        {
            objconn = new SqlConnection(newStrconn);
        }


        // dataReader 포인터를 리턴
        protected SqlDataReader Run(string store_name)
        // 1. 프로시저를 호출하여 데이터리터를 리턴해주는 함수       
        {            

            // All overloads share one connection, so Open throws if it is still open.
            objconn.Open();

            SqlCommand objcmd = new SqlCommand(store_name, objconn);
            objcmd.CommandType = CommandType.StoredProcedure;
            // The connection stays open until the caller closes the returned reader, which then
            // closes it. Until then any other Run on this instance fails at Open. If the procedure
            // fails there is no reader, so the connection is closed here.
            SqlDataReader dr;
            try
            {
                dr = objcmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                objconn.Close();
                throw;
            }

            return dr;
        }

        // DataSet 실행
        protected DataSet Run(string store_name, string table_name)        
        // 2. 프로시저를 호출하여 데이터셋을 리턴해주는 함수       
        {

            objconn.Open();
            try
            {
                SqlCommand objcmd = new SqlCommand(store_name, objconn);
                objcmd.CommandType = CommandType.StoredProcedure;

                SqlDataAdapter sda = new SqlDataAdapter(objcmd);
                DataSet ds = new DataSet();
                // Fill leaves an already open connection open, so it is closed explicitly below.
                sda.Fill(ds, table_name);

                return ds;
            }
            finally
            {
                objconn.Close();
            }

        }

        // DataSet 실행 with Parameter
        protected DataSet Run(string store_name, string table_name, IDataParameter[] parameters)
        // Overloading: 1과 2의 함수 갯수가 서로 맞지 않음, 파라메터 추가     
        {
            objconn.Open();
            try
            {
                SqlCommand objcmd = new SqlCommand(store_name, objconn);
                objcmd.CommandType = CommandType.StoredProcedure;

                // parameters must not be null; an empty array runs the procedure with none.
                foreach (IDataParameter parameter in parameters)
                {
                    // Each item must be a SqlParameter not already added to another command.
                    objcmd.Parameters.Add((SqlParameter)parameter);
                }

                SqlDataAdapter sda = new SqlDataAdapter(objcmd);
                DataSet ds = new DataSet();
                sda.Fill(ds, table_name);

                return ds;
            }
            finally
            {
                objconn.Close();
            }
        }

        // Non Query 실행
        protected int Run(string store_name, IDataParameter[] parameters)
        // 3. Insert, Delete, Update 구문을 실행하여 RowCount를 반환하는 함수      
        {
            objconn.Open();
            try
            {
                SqlCommand objcmd = new SqlCommand(store_name, objconn);
                objcmd.CommandType = CommandType.StoredProcedure;

                foreach (IDataParameter parameter in parameters)
                {
                    objcmd.Parameters.Add((SqlParameter)parameter);
                }
                // Returns -1 when the procedure sets NOCOUNT ON.
                int resultCount = objcmd.ExecuteNonQuery();

                return resultCount;
            }
            finally
            {
                objconn.Close();
            }
        }
    }
}
