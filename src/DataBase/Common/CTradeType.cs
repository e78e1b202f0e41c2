/*
 * Grove.ORM row type for the TradeType table, with TradeCode as its single Manual key and three
 * plain string columns.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    /// <summary>
    /// Every backing field is a string, so an unset property reads as null.
    /// </summary>
    [DataTable("TradeType")]
    public class CTradeType
    {
        private string _Description;
        private string _FullName;
        private string _TradeCode;
        private string _TradeType;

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

        [DataField("FullName")]
        public string FullName
        {
            get
            {
                return this._FullName;
            }
            set
            {
                this._FullName = value;
            }
        }

        /// <summary>
        /// This is the only key column; the other three properties are ordinary data columns.
        /// </summary>
        [KeyField("TradeCode", KeyType=UniqueIDType.Manual)]
        public string TradeCode
        {
            get
            {
                return this._TradeCode;
            }
            set
            {
                this._TradeCode = value;
            }
        }

        /// <summary>
        /// This column shares its name with the table, but it is ordinary text and takes no part in
        /// the key.
        /// </summary>
        [DataField("TradeType")]
        public string TradeType
        {
            get
            {
                return this._TradeType;
            }
            set
            {
                this._TradeType = value;
            }
        }
    }
}
