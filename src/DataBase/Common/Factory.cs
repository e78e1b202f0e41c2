/*
 * Holds one row of the Factory table for Grove.ORM. FactoryCode is the key field, and every other
 * property is bound to the column named in its DataField attribute.
 */
using Grove.ORM;

namespace DataBase.Common
{
	[DataTable("Factory")]
	public class Factory
	{
		private string _FactoryCode;
		private string _Chi_Name;
		private string _Eng_Name;
		private string _Password;
		/// <summary>
		/// Starts as false, so a Factory built with the empty constructor reads as inactive until
		/// the flag is set.
		/// </summary>
		private bool _Is_Activity;
		private string _CustomsFactoryCode;
		public Factory()
		{}

		#region Public Properties

		[KeyField("FactoryCode", KeyType = UniqueIDType.AutoSet)]
		public string FactoryCode
		{
			get { return _FactoryCode; }
			set { _FactoryCode = value; }
		}
		/// <summary>
		/// Stored apart from the key FactoryCode; nothing in the class relates the two codes.
		/// </summary>
		[DataField("CustomsFactoryCode")]
		public string CustomsFactoryCode
		{
			get { return _CustomsFactoryCode; }
			set { _CustomsFactoryCode = value; }
		}

		[DataField("Chi_Name")]
		public string Chi_Name
		{
			get { return _Chi_Name; }
			set { _Chi_Name = value; }
		}

		[DataField("Eng_Name")]
		public string Eng_Name
		{
			get { return _Eng_Name; }
			set { _Eng_Name = value; }
		}

		[DataField("Password")]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		[DataField("Is_Activity")]
		public bool Is_Activity
		{
			get { return _Is_Activity; }
			set { _Is_Activity = value; }
		}
		#endregion Public Properties
	}
}
