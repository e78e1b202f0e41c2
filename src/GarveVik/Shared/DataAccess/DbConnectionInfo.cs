/*
 * Holds one connection string, which is empty until a caller sets it.
 */
namespace GarveVik.Shared.DataAccess
{
	public class DbConnectionInfo
	{
		protected string connectionString = "";

		public string ConnectionString
		{
			get{ return connectionString; }
			set{ connectionString = value; }
		}
	}
}
