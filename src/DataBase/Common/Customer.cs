/*
 * Grove.ORM row type for the Customer table, holding contact details, an active flag and an
 * Account/Password pair for one customer. The key is composite, CustomerCode together with WHCode,
 * both declared Manual, so the same customer code can appear under different WHCode values. Each
 * property only stores and returns its field, and nothing here validates formats or links one
 * field to another.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    [DataTable("Customer")]
    public class Customer
    {
        /// <summary>
        /// All string fields start as null and stay null until assigned.
        /// </summary>
        private string _Account;
        private string _Address;
        private string _Contactor;
        private string _CustomerCode;
        private string _Description;
        private string _Email;
        private string _Fax;
        private string _FullName;
        /// <summary>
        /// Defaults to false, so a freshly built Customer reads as not active until Is_Activity is
        /// set to true.
        /// </summary>
        private bool _Is_Activity;
        private string _Password;
        private string _ShortName;
        private string _Tel;
        private string _WHCode;

        /// <summary>
        /// Account and Password are separate columns; nothing here ties their values together.
        /// </summary>
        [DataField("Account")]
        public string Account
        {
            get
            {
                return this._Account;
            }
            set
            {
                this._Account = value;
            }
        }

        [DataField("Address")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
            }
        }

        [DataField("Contactor")]
        public string Contactor
        {
            get
            {
                return this._Contactor;
            }
            set
            {
                this._Contactor = value;
            }
        }

        /// <summary>
        /// First half of the composite key, so a lookup by CustomerCode alone can match several
        /// rows, one per WHCode.
        /// </summary>
        [KeyField("CustomerCode", KeyType = UniqueIDType.Manual)]
        public string CustomerCode
        {
            get
            {
                return this._CustomerCode;
            }
            set
            {
                this._CustomerCode = value;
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

        [DataField("Email")]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this._Email = value;
            }
        }

        [DataField("Fax")]
        public string Fax
        {
            get
            {
                return this._Fax;
            }
            set
            {
                this._Fax = value;
            }
        }

        /// <summary>
        /// FullName and ShortName are independent columns; neither is derived from the other.
        /// </summary>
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
        /// The attribute string must match the table's column name exactly, here Is_Activity as it
        /// stands.
        /// </summary>
        [DataField("Is_Activity")]
        public bool Is_Activity
        {
            get
            {
                return this._Is_Activity;
            }
            set
            {
                this._Is_Activity = value;
            }
        }

        /// <summary>
        /// The value is stored and returned exactly as assigned; the property does no
        /// transformation of its own.
        /// </summary>
        [DataField("Password")]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this._Password = value;
            }
        }

        [DataField("ShortName")]
        public string ShortName
        {
            get
            {
                return this._ShortName;
            }
            set
            {
                this._ShortName = value;
            }
        }

        [DataField("Tel")]
        public string Tel
        {
            get
            {
                return this._Tel;
            }
            set
            {
                this._Tel = value;
            }
        }

        /// <summary>
        /// Second half of the key. Drawback also has a WHCode column, but there it is plain data
        /// and not part of a key.
        /// </summary>
        [KeyField("WHCode", KeyType = UniqueIDType.Manual)]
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
