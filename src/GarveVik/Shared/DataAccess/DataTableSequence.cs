namespace GarveVik.Shared.DataAccess
{
	/// <summary>
	/// The Sequence table: the next id of each table, by table name.
	/// </summary>
	public class DataTableSequence : DataTableBase
	{
		public DataTableSequence()
		{
			TableName = "Sequence";
			Columns.Add("TableName", typeof(string)).MaxLength = 50;
			Columns.Add("NextID", typeof(int));
			Columns["TableName"].AllowDBNull = false;
			Columns["NextID"].AllowDBNull = false;
			PrimaryKey = new System.Data.DataColumn[] { Columns["TableName"] };
			PrimaryKeyName = "PK_Sequence";
		}
	}
}
