/*
 * Grove.ORM row type for the Authority table: each property wraps a private field and carries an
 * attribute naming its column, and ThisNode is marked as the key field.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    /// <summary>
    /// The attribute binds the class to the Authority table; the mapping from properties to columns
    /// comes from the attributes on each property below.
    /// </summary>
    [DataTable("Authority")]
    public class Authority
    {
        private string _AuthorityName;
        private string _frmButton;
        private string _frmName;
        private string _menuButton;
        /// <summary>
        /// ParentNode and ThisNode are both int, so an unset value reads as 0, never null.
        /// </summary>
        private int _ParentNode;
        private int _ThisNode;

        [DataField("AuthorityName")]
        public string AuthorityName
        {
            get
            {
                return this._AuthorityName;
            }
            set
            {
                this._AuthorityName = value;
            }
        }

        [DataField("frmButton")]
        public string frmButton
        {
            get
            {
                return this._frmButton;
            }
            set
            {
                this._frmButton = value;
            }
        }

        [DataField("frmName")]
        public string frmName
        {
            get
            {
                return this._frmName;
            }
            set
            {
                this._frmName = value;
            }
        }

        [DataField("menuButton")]
        public string menuButton
        {
            get
            {
                return this._menuButton;
            }
            set
            {
                this._menuButton = value;
            }
        }

        /// <summary>
        /// Plain data column; no attribute or code here checks it against any ThisNode value.
        /// </summary>
        [DataField("ParentNode")]
        public int ParentNode
        {
            get
            {
                return this._ParentNode;
            }
            set
            {
                this._ParentNode = value;
            }
        }

        /// <summary>
        /// This is the only key column, and unlike the Manual keys elsewhere in this namespace its
        /// attribute passes no KeyType.
        /// </summary>
        [KeyField("ThisNode")]
        public int ThisNode
        {
            get
            {
                return this._ThisNode;
            }
            set
            {
                this._ThisNode = value;
            }
        }
    }
}
