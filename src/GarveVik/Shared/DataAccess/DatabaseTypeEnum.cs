namespace GarveVik.Shared.DataAccess
{
	/// <summary>
	/// Database a finalize-script row is written for.
	/// </summary>
	public enum DatabaseTypeEnum
	{
		AnyDatabase,
		SQLServer,
		DTS,
		OracleDatabase
	}
}
