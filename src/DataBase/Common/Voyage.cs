/*
 * Grove.ORM row type for the Voyage table: schedule dates, booking and agent details, and three
 * codes marked as foreign-key fields. The key is composite, VesselCode plus VoyageNo, both
 * declared Manual, so one VesselCode can appear with many VoyageNo values. The class only stores
 * values; no date ordering or code lookups happen here.
 */
namespace DataBase.Common
{
    using System;
    using Grove.ORM;

    [DataTable("Voyage")]
    public class Voyage
    {
        private string _Agent;
        /// <summary>
        /// The three DateTime fields default to DateTime.MinValue when unset.
        /// </summary>
        private System.DateTime _ArriveDate;
        private string _BookingNo;
        private string _CarrierCode;
        private System.DateTime _CustomsDate;
        private string _Description;
        /// <summary>
        /// This backing field is named _DischargePort but serves the DischargePortCode property and
        /// column.
        /// </summary>
        private string _DischargePort;
        private System.DateTime _DepartureDate;
        private string _LoadingPortCode;
        private string _VesselCode;
        private string _VoyageNo;

        [DataField("Agent")]
        public string Agent
        {
            get
            {
                return this._Agent;
            }
            set
            {
                this._Agent = value;
            }
        }

        [DataField("ArriveDate")]
        public System.DateTime ArriveDate
        {
            get
            {
                return this._ArriveDate;
            }
            set
            {
                this._ArriveDate = value;
            }
        }

        /// <summary>
        /// BookingNo and Agent are free text with no key role.
        /// </summary>
        [DataField("BookingNo")]
        public string BookingNo
        {
            get
            {
                return this._BookingNo;
            }
            set
            {
                this._BookingNo = value;
            }
        }

        /// <summary>
        /// Three properties use ForeignKeyField instead of DataField, and the class keeps only each
        /// code string, not a related object.
        /// </summary>
        [ForeignKeyField("CarrierCode")]
        public string CarrierCode
        {
            get
            {
                return this._CarrierCode;
            }
            set
            {
                this._CarrierCode = value;
            }
        }

        [DataField("CustomsDate")]
        public System.DateTime CustomsDate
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

        [ForeignKeyField("DischargePortCode")]
        public string DischargePortCode
        {
            get
            {
                return this._DischargePort;
            }
            set
            {
                this._DischargePort = value;
            }
        }

        /// <summary>
        /// Nothing checks that DepartureDate comes before ArriveDate; an arrival set earlier than
        /// the departure is stored as given.
        /// </summary>
        [DataField("DepartureDate")]
        public System.DateTime DepartureDate
        {
            get
            {
                return this._DepartureDate;
            }
            set
            {
                this._DepartureDate = value;
            }
        }

        /// <summary>
        /// This column name matches LoadingPort's key column, LoadingPortCode.
        /// </summary>
        [ForeignKeyField("LoadingPortCode")]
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
        /// First half of the key, so VoyageNo alone does not identify a row.
        /// </summary>
        [KeyField("VesselCode", KeyType=UniqueIDType.Manual)]
        public string VesselCode
        {
            get
            {
                return this._VesselCode;
            }
            set
            {
                this._VesselCode = value;
            }
        }

        /// <summary>
        /// Together with VesselCode this forms the key, so the same VoyageNo can repeat across
        /// vessels.
        /// </summary>
        [KeyField("VoyageNo", KeyType=UniqueIDType.Manual)]
        public string VoyageNo
        {
            get
            {
                return this._VoyageNo;
            }
            set
            {
                this._VoyageNo = value;
            }
        }
    }
}
