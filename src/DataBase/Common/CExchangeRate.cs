/*
 * Grove.ORM row type for the ExchangeRate table, holding a currency's rate and description under a
 * composite key of CurrencyCode plus UpdateIndex, both declared Manual.
 */
namespace DataBase.Common
{
    using System;
    using Grove.ORM;

    [DataTable("ExchangeRate")]
    public class CExchangeRate
    {
        /// <summary>
        /// A DateTime default, so CreateDate reads as DateTime.MinValue until it is assigned.
        /// </summary>
        private System.DateTime _CreateDate;
        private string _CurrencyCode;
        private string _Description;
        /// <summary>
        /// Decimal keeps the rate exact in base ten, so 6.8275 stays 6.8275 rather than drifting as
        /// a double could.
        /// </summary>
        private decimal _ExchangeRate;
        private string _UpdateIndex;

        [DataField("CreateDate")]
        public System.DateTime CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                this._CreateDate = value;
            }
        }

        /// <summary>
        /// First of two key fields: a row is identified by CurrencyCode and UpdateIndex together,
        /// so one currency can appear once per UpdateIndex.
        /// </summary>
        [KeyField("CurrencyCode", KeyType=UniqueIDType.Manual)]
        public string CurrencyCode
        {
            get
            {
                return this._CurrencyCode;
            }
            set
            {
                this._CurrencyCode = value;
            }
        }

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

        [DataField("ExchangeRate")]
        public decimal ExchangeRate
        {
            get
            {
                return this._ExchangeRate;
            }
            set
            {
                this._ExchangeRate = value;
            }
        }

        [KeyField("UpdateIndex", KeyType=UniqueIDType.Manual)]
        public string UpdateIndex
        {
            get
            {
                return this._UpdateIndex;
            }
            set
            {
                this._UpdateIndex = value;
            }
        }
    }
}
