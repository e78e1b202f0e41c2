/*
 * Maps rows of the Account table through Grove.ORM attributes, with AccountName and WHCode as data
 * columns and each property simply storing and returning its backing field.
 */
using Grove.ORM;
namespace DataBase.Common
{
    [DataTable("Account")]
    public class Account
    {
        private string _AccountCode;
        [KeyField("AccountCode", KeyType = UniqueIDType.OtherDefinition)]
        public string AccountCode
        {
            get { return _AccountCode; }
            set { _AccountCode = value; }
        }
        private string _CustomerCode;
        /// <summary>
        /// Marked as a key field like AccountCode, so the two values together form the row's key in
        /// the mapping.
        /// </summary>
        [KeyField("CustomerCode", KeyType = UniqueIDType.OtherDefinition)]
        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }

        private string _AccountName;
        [DataField("AccountName")]
        public string AccountName
        {
            get { return _AccountName; }
            set { _AccountName = value; }
        }
        private string _WHCode;
        [DataField("WHCode")]
        public string WHCode
        {
            get { return _WHCode; }
            set { _WHCode = value; }
        }
    }
}
