/*
 * Plain data holder for one line of an inbound record. It bundles customs codes, packing counts,
 * weights, two quantity/unit pairs, pricing with currency and rate, and material-master details.
 * Unlike the mapped classes in this namespace it carries no Grove.ORM attributes, so nothing here
 * binds it to a table. Every property is a bare get/set over its own field, with no computed
 * values and no cross-checks.
 */
namespace DataBase.Common
{
    public class InDetail
    {
        /// <summary>
        /// Fields in this first block use an underscore prefix. From orignCountry down they do not,
        /// but each field still backs exactly one property.
        /// </summary>
        private string _InNo;
        private string _InItemNo;
        private string _HSCode;
        private string _ProductName;
        /// <summary>
        /// Counts are int and measures are decimal, and both default to 0, so an unset line reads
        /// as a zero quantity rather than a missing one.
        /// </summary>
        private int _Cartons;
        private string _Package;
        private decimal _GrossWeight;
        private decimal _NetWeight;
        private decimal _SPEC;
        private decimal _QTY1;
        private string _Unit1;
        private decimal _QTY2;
        private string _Unit2;
        private decimal _UnitPrice;
        private decimal _Value;
        private string _CurrencyCode;
        private int _PCS;
        private bool _Is_Fixed;
        private bool _Is_Packed;
        private string _MixedCode;
        private int _OddQty;
        private string _Remark;
        private string _Location;
        private string _UpdateIndex;
        private decimal _ExchangeRate;
        /// <summary>
        /// Property names in this block differ from their field names only by a capital first
        /// letter; for example, mGName backs MGName.
        /// </summary>
        private string orignCountry;
        private string refgNo;
        private string codes;
        private string logisticCode;
        private string mGName;
        private string mGSpec;
        private decimal gQty;
        private string gUnit;
        private string flag;

        /// <summary>
        /// 用于对入库商品的物料主数据进行操作时使用.
        /// 判断是否进行了修改.
        /// False:  没有进行过任何修改
        /// True : 进行过修改
        /// </summary>
        public string Flag
        {
            // The False/True states described above are held as text in a string, so readers must
            // compare strings, and an unset Flag is null rather than "False".
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        /// <summary>
        /// GUnit and GQty form their own quantity/unit pair, separate from QTY1/Unit1 and
        /// QTY2/Unit2; none of them is converted from another here.
        /// </summary>
        public string GUnit
        {
            get
            {
                return this.gUnit;
            }
            set
            {
                this.gUnit = value;
            }
        }

        public decimal GQty
        {
            get
            {
                return this.gQty;
            }
            set
            {
                this.gQty = value;
            }
        }

        public string MGName
        {
            get
            {
                return this.mGName;
            }
            set
            {
                this.mGName = value;
            }
        }

        public string MGSpec
        {
            get
            {
                return this.mGSpec;
            }
            set
            {
                this.mGSpec = value;
            }
        }

        public string OrignCountry
        {
            get
            {
                return this.orignCountry;
            }
            set
            {
                this.orignCountry = value;
            }
        }

        /// <summary>
        /// 商品的备案号
        /// </summary>
        public string RefgNo
        {
            get
            {
                return this.refgNo;
            }
            set
            {
                this.refgNo = value;
            }
        }

        /// <summary>
        /// 物料注册编码
        /// </summary>
        public string Codes
        {
            get
            {
                return this.codes;
            }
            set
            {
                this.codes = value;
            }
        }

        public string LogisticCode
        {
            get
            {
                return this.logisticCode;
            }
            set
            {
                this.logisticCode = value;
            }
        }

        /// <summary>
        /// Links this line to its parent record number. InItemNo then tells apart the lines under
        /// one InNo, though nothing here enforces that it is unique.
        /// </summary>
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

        public string InItemNo
        {
            get
            {
                return this._InItemNo;
            }
            set
            {
                this._InItemNo = value;
            }
        }

        /// <summary>
        /// HSCode and ProductName are free text; no format is enforced here.
        /// </summary>
        public string HSCode
        {
            get
            {
                return this._HSCode;
            }
            set
            {
                this._HSCode = value;
            }
        }

        public string ProductName
        {
            get
            {
                return this._ProductName;
            }
            set
            {
                this._ProductName = value;
            }
        }

        /// <summary>
        /// Cartons and PCS are ints that default to 0, and negative values are not rejected.
        /// </summary>
        public int Cartons
        {
            get
            {
                return this._Cartons;
            }
            set
            {
                this._Cartons = value;
            }
        }

        public string Package
        {
            get
            {
                return this._Package;
            }
            set
            {
                this._Package = value;
            }
        }

        /// <summary>
        /// GrossWeight and NetWeight are separate decimals; nothing here checks that net does not
        /// exceed gross.
        /// </summary>
        public decimal GrossWeight
        {
            get
            {
                return this._GrossWeight;
            }
            set
            {
                this._GrossWeight = value;
            }
        }

        public decimal NetWeight
        {
            get
            {
                return this._NetWeight;
            }
            set
            {
                this._NetWeight = value;
            }
        }

        public decimal SPEC
        {
            get
            {
                return this._SPEC;
            }
            set
            {
                this._SPEC = value;
            }
        }

        /// <summary>
        /// First quantity, read together with Unit1. Nothing stops a quantity being set while its
        /// unit stays null.
        /// </summary>
        public decimal QTY1
        {
            get
            {
                return this._QTY1;
            }
            set
            {
                this._QTY1 = value;
            }
        }

        public string Unit1
        {
            get
            {
                return this._Unit1;
            }
            set
            {
                this._Unit1 = value;
            }
        }

        /// <summary>
        /// Second quantity/unit pair, independent of the first, so changing QTY1 leaves QTY2
        /// untouched.
        /// </summary>
        public decimal QTY2
        {
            get
            {
                return this._QTY2;
            }
            set
            {
                this._QTY2 = value;
            }
        }

        public string Unit2
        {
            get
            {
                return this._Unit2;
            }
            set
            {
                this._Unit2 = value;
            }
        }

        public decimal UnitPrice
        {
            get
            {
                return this._UnitPrice;
            }
            set
            {
                this._UnitPrice = value;
            }
        }

        /// <summary>
        /// Value is stored, not computed: setting UnitPrice or a quantity does not update it. For
        /// example, UnitPrice 2.50 and QTY1 4 still leave Value at 0 until it is assigned, so
        /// callers that change one must set Value themselves if the two should agree.
        /// </summary>
        public decimal Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }

        /// <summary>
        /// CurrencyCode and ExchangeRate travel together; this class keeps the rate as a plain
        /// decimal and does not look it up from CExchangeRate.
        /// </summary>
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

        public int PCS
        {
            get
            {
                return this._PCS;
            }
            set
            {
                this._PCS = value;
            }
        }

        /// <summary>
        /// Is_Fixed and Is_Packed both default to false on a new line.
        /// </summary>
        public bool Is_Fixed
        {
            get
            {
                return this._Is_Fixed;
            }
            set
            {
                this._Is_Fixed = value;
            }
        }

        public bool Is_Packed
        {
            get
            {
                return this._Is_Packed;
            }
            set
            {
                this._Is_Packed = value;
            }
        }

        /// <summary>
        /// MixedCode and OddQty are independent of each other; OddQty is an int that defaults to 0.
        /// </summary>
        public string MixedCode
        {
            get
            {
                return this._MixedCode;
            }
            set
            {
                this._MixedCode = value;
            }
        }

        public int OddQty
        {
            get
            {
                return this._OddQty;
            }
            set
            {
                this._OddQty = value;
            }
        }

        public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this._Remark = value;
            }
        }

        /// <summary>
        /// Location and Remark are free text, stored as given.
        /// </summary>
        public string Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                this._Location = value;
            }
        }

        /// <summary>
        /// Shares its name with a key column of CExchangeRate, but here it is only a string with no
        /// key role.
        /// </summary>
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
    }
}
