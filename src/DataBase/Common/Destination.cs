/*
 * Holds one row of the Destination table. Grove.ORM attributes bind the class and each property to
 * a table or column name.
 */
using Grove.ORM;

namespace DataBase.Common
{
	/// <summary>
	/// 目的地
	/// </summary>
	[DataTable("Destination")]
	public class Destination
	{
		private string _DestinationCode;
		/// <summary>
		/// Backs DestinationName, whose column is "DestinationName" rather than the field's own
		/// name.
		/// </summary>
		private string _Destination;
		private string _Description;

		#region PublicProperty..
		[KeyField("DestinationCode", KeyType=UniqueIDType.AutoSet)]
		public string DestinationCode
		{
			get{return _DestinationCode;}
			set{_DestinationCode=value;}
		}

		[DataField("DestinationName")]
		public string DestinationName
		{
			get{return _Destination;}
			set{_Destination=value;}
		}

		[DataField("Description")]
		public string Description
		{
			get{return _Description;}
			set{_Description=value;}
		}
		#endregion
	}
}
