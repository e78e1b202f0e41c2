/*
 * Carries one inbound order as a plain set of properties, each only reading or writing its own
 * backing field, with no validation, derived values or mapping attributes. Nothing keeps the
 * totals consistent with each other or with other data, so callers set TotalCBM, the weights,
 * TotalCartons and TotalValue themselves. Until assigned, strings are null, numbers zero, flags
 * false and dates DateTime.MinValue. Receiver is the exception and starts with a fixed string.
 * Callers copying from ReceiveOrder must convert its decimal TotalCartons to this class's int.
 */
using System;

namespace DataBase.Common
{
    public class InOrder
    {
        private string _InNo;

        public string InNo
        {
            get { return _InNo; }
            set { _InNo = value; }
        }
        private string _WHCode;

        public string WHCode
        {
            get { return _WHCode; }
            set { _WHCode = value; }
        }
        private string _ClientOrderNo;

        public string ClientOrderNo
        {
            get { return _ClientOrderNo; }
            set { _ClientOrderNo = value; }
        }

        /// <summary>
        /// A value type, so an order built without setting it reports DateTime.MinValue rather than
        /// null, and code checking whether a date was entered has to compare against that.
        /// </summary>
        private System.DateTime _InDate;

        public System.DateTime InDate
        {
            get { return _InDate; }
            set { _InDate = value; }
        }
        private string _InTypeCode;

        public string InTypeCode
        {
            get { return _InTypeCode; }
            set { _InTypeCode = value; }
        }
        private string _TradeCode;

        public string TradeCode
        {
            get { return _TradeCode; }
            set { _TradeCode = value; }
        }
        private string _CurrencyCode;

        public string CurrencyCode
        {
            get { return _CurrencyCode; }
            set { _CurrencyCode = value; }
        }
        /// <summary>
        /// Has the same default as InDate, and the two dates are independent: no ordering between
        /// them is enforced here.
        /// </summary>
        private System.DateTime _CustomsDate;

        public System.DateTime CustomsDate
        {
            get { return _CustomsDate; }
            set { _CustomsDate = value; }
        }
        private string _CustomerCode;

        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }
        private string _FactoryCode;

        public string FactoryCode
        {
            get { return _FactoryCode; }
            set { _FactoryCode = value; }
        }
        private string _BarCode;

        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }
        private string _TruckLiense;

        public string TruckLiense
        {
            get { return _TruckLiense; }
            set { _TruckLiense = value; }
        }
        private string _CountryCode;

        public string CountryCode
        {
            get { return _CountryCode; }
            set { _CountryCode = value; }
        }
        /// <summary>
        /// Volume and weight totals are decimal, so fractional amounts keep their exact digits.
        /// None of them is recomputed when another property changes; for example, raising
        /// TotalCartons from 10 to 12 leaves TotalCBM as it was.
        /// </summary>
        private decimal _TotalCBM;

        public decimal TotalCBM
        {
            get { return _TotalCBM; }
            set { _TotalCBM = value; }
        }
        private decimal _TotalGrossWeight;

        public decimal TotalGrossWeight
        {
            get { return _TotalGrossWeight; }
            set { _TotalGrossWeight = value; }
        }
        private decimal _TotalNetWeight;

        public decimal TotalNetWeight
        {
            get { return _TotalNetWeight; }
            set { _TotalNetWeight = value; }
        }
        /// <summary>
        /// A whole-number count, unlike ReceiveOrder.TotalCartons, which is decimal. Copying 12.7
        /// across needs an explicit (int) cast, which truncates it to 12.
        /// </summary>
        private int _TotalCartons;

        public int TotalCartons
        {
            get { return _TotalCartons; }
            set { _TotalCartons = value; }
        }
        /// <summary>
        /// Stored with no link to CurrencyCode, so the amount alone does not say which currency it
        /// is in.
        /// </summary>
        private decimal _TotalValue;

        public decimal TotalValue
        {
            get { return _TotalValue; }
            set { _TotalValue = value; }
        }
        /// <summary>
        /// The Is_ flags start false and are independent of one another; this class does not stop,
        /// for example, Is_Canceled and Is_Accepted from both being true.
        /// </summary>
        private bool _Is_Canceled;

        public bool Is_Canceled
        {
            get { return _Is_Canceled; }
            set { _Is_Canceled = value; }
        }
        private bool _Is_Accepted;

        public bool Is_Accepted
        {
            get { return _Is_Accepted; }
            set { _Is_Accepted = value; }
        }
        private bool _Is_Drawback;

        public bool Is_Drawback
        {
            get { return _Is_Drawback; }
            set { _Is_Drawback = value; }
        }
        private bool _Is_Fixed;

        public bool Is_Fixed
        {
            get { return _Is_Fixed; }
            set { _Is_Fixed = value; }
        }
        private bool _Is_locked;

        public bool Is_locked
        {
            get { return _Is_locked; }
            set { _Is_locked = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        private string _UserId;

        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        private string _CustomsDelarationNo;

        public string CustomsDelarationNo
        {
            get { return _CustomsDelarationNo; }
            set { _CustomsDelarationNo = value; }
        }
        private bool _Is_Send;

        public bool Is_Send
        {
            get { return _Is_Send; }
            set { _Is_Send = value; }
        }
        /// <summary>
        /// Defaults to DateTime.MinValue like the other dates, and nothing here ties it to Is_Send.
        /// </summary>
        private System.DateTime _TransferTime;

        public System.DateTime TransferTime
        {
            get { return _TransferTime; }
            set { _TransferTime = value; }
        }
        /// <summary>
        /// An integer like TotalCartons, so only whole counts can be held.
        /// </summary>
        private int _TotalOdd;

        public int TotalOdd
        {
            get { return _TotalOdd; }
            set { _TotalOdd = value; }
        }
        /// <summary>
        /// Nothing here generates a value, so a caller must assign one if the order needs a
        /// distinct identifier.
        /// </summary>
        private System.Guid _GUID;
        public System.Guid GUID
        {
            get { return this._GUID; }
            set { this._GUID = value; }
        }
        /// <summary>
        /// These string properties, like the earlier ones, accept any value, including null and
        /// empty, with no length or format checks.
        /// </summary>
        private string xMLInName;
        public string XMLInName
        {
            get { return this.xMLInName; }
            set { this.xMLInName = value; }
        }
        private string referDoc;
        public string ReferDoc
        {
            get { return this.referDoc; }
            set { this.referDoc = value; }
        }
        private string tradeName;
        public string TradeName
        {
            get { return this.tradeName; }
            set { this.tradeName = value; }
        }
        private string trafName;
        public string TrafName
        {
            get { return this.trafName; }
            set { this.trafName = value; }
        }
        private string tradeCountry;
        public string TradeCountry
        {
            get { return this.tradeCountry; }
            set { this.tradeCountry = value; }
        }
        private string sONo;
        public string SONo
        {
            get { return this.sONo; }
            set { this.sONo = value; }
        }
        private string permissionNo;
        public string PermissionNo
        {
            get { return this.permissionNo; }
            set { this.permissionNo = value; }
        }
        private string produce;
        public string Produce
        {
            get { return this.produce; }
            set { this.produce = value; }
        }
        /// <summary>
        /// A plain flag with no effect inside this class: setting it does not lock or unlock other
        /// properties, including Is_locked.
        /// </summary>
        private bool isEdit;
        public bool IsEdit
        {
            get { return this.isEdit; }
            set { this.isEdit = value; }
        }
        private string transDoc;
        public string TransDoc
        {
            get { return this.transDoc; }
            set { this.transDoc = value; }
        }
        private string specialNo;
        public string SpecialNo
        {
            get { return this.specialNo; }
            set { this.specialNo = value; }
        }
        private string typer;
        public string Typer
        {
            get { return this.typer; }
            set { this.typer = value; }
        }
        private string containerNo;
        public string ContainerNo
        {
            get { return this.containerNo; }
            set { this.containerNo = value; }
        }
        private string iCNo;
        public string ICNo
        {
            get { return this.iCNo; }
            set { this.iCNo = value; }
        }
        private string trafMode;
        public string TrafMode
        {
            get { return this.trafMode; }
            set { this.trafMode = value; }
        }
        /// <summary>
        /// Status and Type are bare integers that default to 0. This class gives no names or
        /// allowed range for their values, so any int is accepted.
        /// </summary>
        private int status;
        public int Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        private string bill_type;
        public string Bill_Type
        {
            get { return this.bill_type; }
            set { this.bill_type = value; }
        }

        /// <summary>
        /// Set when the object is constructed, so a new order reports this string as Receiver
        /// without any caller assignment. Assigning null replaces it with null.
        /// </summary>
        private string receiver="5306";
        public string Receiver
        {
            get { return receiver; }
            set { receiver = value; }
        }
        private int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Named WaterNo here but WaterNO on ReceiveOrder, so code that maps between the two types
        /// by property name must account for the difference in case.
        /// </summary>
        private string _waterNo;

        public string WaterNo
        {
            get { return _waterNo; }
            set { _waterNo = value; }
        }

    }
}
