namespace GarveVik.Shared.DataAccess
{
	/// <summary>
	/// Field names of a finalize-script row.
	/// </summary>
	public class DataTableScript
	{
		public const string FieldDatabaseType = "DatabaseType";
		public const string FieldExecuteWhen = "ExecuteWhen";
		public const string FieldContent = "Content";
	}
}
