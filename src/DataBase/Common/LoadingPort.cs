/*
 * Grove.ORM row type for the LoadingPort table: a code, a name and a description, keyed by
 * LoadingPortCode.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    [DataTable("LoadingPort")]
    public class LoadingPort
    {
        private string _Description;
        private string _LoadingPortCode;
        private string _LoadingPortName;

        [DataField("Description")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        /// <summary>
        /// The key attribute passes no KeyType, unlike most keys in this namespace. Voyage refers
        /// to a column of the same name through ForeignKeyField.
        /// </summary>
        [KeyField("LoadingPortCode")]
        public string LoadingPortCode
        {
            get
            {
                return this._LoadingPortCode;
            }
            set
            {
                this._LoadingPortCode = value;
            }
        }

        /// <summary>
        /// The name and the description are independent text columns.
        /// </summary>
        [DataField("LoadingPortName")]
        public string LoadingPortName
        {
            get
            {
                return this._LoadingPortName;
            }
            set
            {
                this._LoadingPortName = value;
            }
        }
    }
}
