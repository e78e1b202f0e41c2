/*
 * Grove.ORM row type for the Role table: a role code, name, description, active flag and an
 * AuthoryCode string, keyed by RoleCode declared Manual.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    [DataTable("Role")]
    public class Role
    {
        /// <summary>
        /// AuthoryCode is a string, while Authority's key ThisNode is an int; no mapping between
        /// the two appears here.
        /// </summary>
        private string _AuthoryCode;
        private string _Description;
        /// <summary>
        /// Defaults to false, so a new Role reads as not active until it is set.
        /// </summary>
        private bool _Is_Activity;
        private string _RoleCode;
        private string _RoleName;

        [DataField("AuthoryCode")]
        public string AuthoryCode
        {
            get
            {
                return this._AuthoryCode;
            }
            set
            {
                this._AuthoryCode = value;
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
        /// This is the only key column; nothing here makes RoleName unique.
        /// </summary>
        [KeyField("RoleCode", KeyType=UniqueIDType.Manual)]
        public string RoleCode
        {
            get
            {
                return this._RoleCode;
            }
            set
            {
                this._RoleCode = value;
            }
        }

        [DataField("RoleName")]
        public string RoleName
        {
            get
            {
                return this._RoleName;
            }
            set
            {
                this._RoleName = value;
            }
        }
    }
}
