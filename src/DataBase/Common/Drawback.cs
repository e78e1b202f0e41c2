/*
 * Grove.ORM row type for the Drawback table: three dates and a WHCode, keyed by InNo declared
 * Manual.
 */
namespace DataBase.Common
{
    using System;
    using Grove.ORM;

    [DataTable("Drawback")]
    public class Drawback
    {
        /// <summary>
        /// DateTime fields default to DateTime.MinValue, so an unset date can only be told apart by
        /// comparing it against that value.
        /// </summary>
        private DateTime _CustomsDate;
        private DateTime _InDate;
        private string _InNo;
        private DateTime _TransactDate;
        private string _WHCode;

        [DataField("CustomsDate")]
        public DateTime CustomsDate
        {
            get
            {
                return this._CustomsDate;
            }
            set
            {
                this._CustomsDate = value;
            }
        }

        [DataField("InDate")]
        public DateTime InDate
        {
            get
            {
                return this._InDate;
            }
            set
            {
                this._InDate = value;
            }
        }

        /// <summary>
        /// This is the single key column. The same InNo name appears on InDetail and Lock, which
        /// carry no ORM attributes.
        /// </summary>
        [KeyField("InNo", KeyType = UniqueIDType.Manual)]
        public string InNo
        {
            get
            {
                return this._InNo;
            }
            set
            {
                this._InNo = value;
            }
        }

        /// <summary>
        /// No ordering among CustomsDate, InDate and TransactDate is checked here; any combination
        /// is accepted.
        /// </summary>
        [DataField("TransactDate")]
        public DateTime TransactDate
        {
            get
            {
                return this._TransactDate;
            }
            set
            {
                this._TransactDate = value;
            }
        }

        /// <summary>
        /// Here WHCode is ordinary data, unlike in Customer, where it forms part of the key.
        /// </summary>
        [DataField("WHCode")]
        public string WHCode
        {
            get
            {
                return this._WHCode;
            }
            set
            {
                this._WHCode = value;
            }
        }
    }
}
