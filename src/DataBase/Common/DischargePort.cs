/*
 * Holds one row of the DischargePort table as a Grove.ORM-mapped object, with the same key, name
 * and description layout as Destination.
 */
using Grove.ORM;

namespace DataBase.Common
{
	[DataTable("DischargePort")]
	public class DischargePort
	{
		private string _DischargePortCode;
		/// <summary>
		/// Backs DischargePortName; the column name comes from the attribute on that property.
		/// </summary>
		private string _DischargePort;
		private string _Description;
		public DischargePort()
		{}

		#region PublicProperty..
		[KeyField("DischargePortCode", KeyType=UniqueIDType.AutoSet)]
		public string DischargePortCode
		{
			get{return _DischargePortCode;}
			set{_DischargePortCode=value;}
		}

		[DataField("DischargePortName")]
		public string DischargePortName
		{
			get{return _DischargePort;}
			set{_DischargePort=value;}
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
