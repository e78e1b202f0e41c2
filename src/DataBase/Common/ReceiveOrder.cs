/*
 * Holds one receiving order header. The empty constructor leaves every field at its default, so
 * strings are null, totals zero, IsCash false and ReceiveDate DateTime.MinValue until set. Each
 * property only stores and returns its field. TotalCartons and TotalCBM are decimal and are not
 * computed from any ReceiveDetail lines, so callers fill them in.
 */
using System;
using System.Data.SqlClient;
namespace DataBase.Common
{
    /// <summary>
    /// 实体类
    /// </summary>
    public class ReceiveOrder
    {
        /// <summary>
        /// Does no setup, so it behaves the same as the implicit default constructor.
        /// </summary>
        public ReceiveOrder()
        {

        }
        private string _ReceiveNo;

        public string ReceiveNo
        {
            get { return _ReceiveNo; }
            set { _ReceiveNo = value; }
        }

        private string _WHCode;

        public string WHCode
        {
            get { return _WHCode; }
            set { _WHCode = value; }
        }
        private string _CustomerCode;

        public string CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }
        private string _Vendor;

        public string Vendor
        {
            get { return _Vendor; }
            set { _Vendor = value; }
        }
        private string _SONo;

        public string SONo
        {
            get { return _SONo; }
            set { _SONo = value; }
        }
        /// <summary>
        /// Decimal, unlike InOrder's int TotalCartons. For example, 3.5 stays 3.5 here but becomes
        /// 3 when cast for InOrder.
        /// </summary>
        private decimal _TotalCartons;

        public decimal TotalCartons
        {
            get { return _TotalCartons; }
            set { _TotalCartons = value; }
        }
        private decimal _TotalCBM;

        public decimal TotalCBM
        {
            get { return _TotalCBM; }
            set { _TotalCBM = value; }
        }
        private System.DateTime _ReceiveDate;

        public System.DateTime ReceiveDate
        {
            get { return _ReceiveDate; }
            set { _ReceiveDate = value; }
        }


        private string _UserId;

        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        /// <summary>
        /// No Guid is generated on construction, so a caller that needs a distinct identifier must
        /// assign one.
        /// </summary>
        private System.Guid _GUID;
        public System.Guid GUID
        {
            get { return this._GUID; }
            set { this._GUID = value; }
        }

        private string _Account;

        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        /// <summary>
        /// Spelled WaterNO here and WaterNo on InOrder, so matching properties by name between the
        /// two must allow for the difference in case.
        /// </summary>
        private string _WaterNO;

        public string WaterNO
        {
            get { return _WaterNO; }
            set { _WaterNO = value; }
        }
        private string _BizOrderNo;

        public string BizOrderNo
        {
            get { return _BizOrderNo; }
            set { _BizOrderNo = value; }
        }

        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }

        private bool _IsCash;

        public bool IsCash
        {
            get { return _IsCash; }
            set { _IsCash = value; }
        }
    }
}
