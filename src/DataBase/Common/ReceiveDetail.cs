/*
 * Holds one received line as independent properties that only store and return their backing
 * fields. Measurements, volume and weights sit side by side, but none is derived from another, so
 * callers must keep them consistent. Counts mix types: Cartons is decimal while PCS is int.
 */
namespace DataBase.Common
{
    public class ReceiveDetail
    {
        private string _ReceiveNo;

        public string ReceiveNo
        {
            get { return _ReceiveNo; }
            set { _ReceiveNo = value; }
        }
        private string _ReceiveItemNo;

        public string ReceiveItemNo
        {
            get { return _ReceiveItemNo; }
            set { _ReceiveItemNo = value; }
        }
        private string _PO;

        public string PO
        {
            get { return _PO; }
            set { _PO = value; }
        }
        private string _SKN;

        public string SKN
        {
            get { return _SKN; }
            set { _SKN = value; }
        }
        /// <summary>
        /// Decimal like ReceiveOrder.TotalCartons, so summing lines into that header total needs no
        /// conversion, while InOrder.TotalCartons would need an int cast.
        /// </summary>
        private decimal _Cartons;

        public decimal Cartons
        {
            get { return _Cartons; }
            set { _Cartons = value; }
        }
        private string _Package;

        public string Package
        {
            get { return _Package; }
            set { _Package = value; }
        }
        private decimal _SPEC;

        public decimal SPEC
        {
            get { return _SPEC; }
            set { _SPEC = value; }
        }
        private int _PCS;

        public int PCS
        {
            get { return _PCS; }
            set { _PCS = value; }
        }
        /// <summary>
        /// Length, Width and Height are kept apart from CBM: setting them to 2, 3 and 4 leaves CBM
        /// at 0 until a caller assigns it.
        /// </summary>
        private decimal _Length;

        public decimal Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        private decimal _Width;

        public decimal Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        private decimal _Height;

        public decimal Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        private decimal _CBM;

        public decimal CBM
        {
            get { return _CBM; }
            set { _CBM = value; }
        }
        /// <summary>
        /// Weight's backing field is declared before UnitWeight's, but the two are unrelated.
        /// Setting UnitWeight to 1.5 with PCS 10 leaves Weight unchanged rather than making it 15.
        /// </summary>
        private decimal _Weight;

        private decimal _UnitWeight;

        public decimal UnitWeight
        {
            get { return _UnitWeight; }
            set { _UnitWeight = value; }
        }
        public decimal Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }
        private string _Location;

        public string Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        /// <summary>
        /// Is_Packed and Is_Fixed are independent flags that are false on a new instance; nothing
        /// here ties Is_Packed to Location or MixedCode.
        /// </summary>
        private bool _Is_Packed;

        public bool Is_Packed
        {
            get { return _Is_Packed; }
            set { _Is_Packed = value; }
        }
        private bool _Is_Fixed;

        public bool Is_Fixed
        {
            get { return _Is_Fixed; }
            set { _Is_Fixed = value; }
        }
        private string _MixedCode;

        public string MixedCode
        {
            get { return _MixedCode; }
            set { _MixedCode = value; }
        }
        private string _Remark;

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; }
        }
        /// <summary>
        /// Size is a string, separate from the numeric dimensions, so it is not checked against
        /// Length, Width or Height.
        /// </summary>
        private string _Size;

        public string Size
        {
            get { return _Size; }
            set { _Size = value; }
        }
    }
}
