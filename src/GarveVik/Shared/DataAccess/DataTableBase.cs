using System;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace GarveVik.Shared.DataAccess
{
	/// <summary>
	/// A table definition: a caller derives from it, adds its columns and primary key in the
	/// parameterless constructor, and the schema managers read the column types from it.
	/// </summary>
	public class DataTableBase : DataTable
	{
		#region Var

		protected static string	tableNamePrefix = "";

		protected string		primaryKeyName = null;
		#endregion

		#region property

		/// <summary>
		/// Put before table names by the finalize scripts.
		/// </summary>
		public static string TableNamePrefix
		{
			get{ return tableNamePrefix; }
			set{ tableNamePrefix = value; }
		}

		/// <summary>
		/// Null when the table has no primary key constraint to write.
		/// </summary>
		public string PrimaryKeyName
		{
			get{ return primaryKeyName; }
			set{ primaryKeyName = value; }
		}
		#endregion

		#region Method

		public OleDbType GetOleDbType(int index)
		{
			Type type = Columns[index].DataType;

			if (type == typeof(string))		return OleDbType.VarWChar;
			if (type == typeof(int))		return OleDbType.Integer;
			if (type == typeof(long))		return OleDbType.BigInt;
			if (type == typeof(short))		return OleDbType.SmallInt;
			if (type == typeof(byte))		return OleDbType.UnsignedTinyInt;
			if (type == typeof(bool))		return OleDbType.Boolean;
			if (type == typeof(DateTime))	return OleDbType.DBTimeStamp;
			if (type == typeof(decimal))	return OleDbType.Decimal;
			if (type == typeof(double))		return OleDbType.Double;
			if (type == typeof(float))		return OleDbType.Single;
			if (type == typeof(byte[]))		return OleDbType.LongVarBinary;
			return OleDbType.Variant;
		}

		public OracleType GetOracleType(int index)
		{
			Type type = Columns[index].DataType;

			if (type == typeof(string))		return OracleType.VarChar;
			if (type == typeof(int))		return OracleType.Int32;
			if (type == typeof(short))		return OracleType.Int16;
			if (type == typeof(byte))		return OracleType.Byte;
			if (type == typeof(DateTime))	return OracleType.DateTime;
			if (type == typeof(double))		return OracleType.Double;
			if (type == typeof(float))		return OracleType.Float;
			if (type == typeof(byte[]))		return OracleType.Blob;
			return OracleType.Number;
		}

		/// <summary>
		/// The column's MaxLength, -1 when it has none.
		/// </summary>
		public int GetFieldLength(int index)
		{
			return Columns[index].MaxLength;
		}

		/// <summary>
		/// "precision,scale" as the column's extended property Precision holds it, "" when it has none.
		/// </summary>
		public string GetPrecision(int index)
		{
			object precision = Columns[index].ExtendedProperties["Precision"];
			return precision == null ? "" : precision.ToString();
		}

		public object GetDefaultValue(int index)
		{
			return Columns[index].DefaultValue;
		}
		#endregion
	}
}
