/*
 * Defines three record classes for the Grove ORM, Users, Carrier and CInType, each bound to a
 * table through a DataTable attribute. Each class keeps private fields behind plain get/set
 * properties tagged with column attributes. The properties do no checks or conversions, so the ORM
 * reads exactly what was assigned. Each class marks one string key property with
 * UniqueIDType.AutoGUID, and Users also tags RoleCode and WHCode as foreign key fields.
 */
using System.Data;
using System.Data.SqlClient;
using Grove.ORM;
using DORVIRIA.Common;

namespace DataBase.Common
{
    /// <summary>
    /// Each property names its column in its attribute, so renaming a property in C# does not
    /// change the column it maps to.
    /// </summary>
    [DataTable("Users")]
    public class Users
    {
        private string _UserId;
        private string _Password;
        private string _UserName;
        private string _RoleCode;
        private string _Email;
        private string _WHCode;
        private string _Description;
        /// <summary>
        /// These two bool fields default to false, so a newly built Users has Is_Activity and
        /// UserType false until they are set.
        /// </summary>
        private bool _Is_Activity;
        private bool _UserType;

        /// <summary>
        /// The key is a string tagged AutoGUID rather than a numeric column, so code using UserId
        /// should treat it as text.
        /// </summary>
        [KeyField("UserId", KeyType = UniqueIDType.AutoGUID)]
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [DataField("Password")]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        [DataField("UserName")]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// RoleCode and WHCode carry ForeignKeyField instead of DataField, which tags them as keys
        /// of other records rather than plain columns.
        /// </summary>
        [ForeignKeyField("RoleCode")]
        public string RoleCode
        {
            get { return _RoleCode; }
            set { _RoleCode = value; }
        }
        [DataField("Email")]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }
        [ForeignKeyField("WHCode")]
        public string WHCode
        {
            get { return _WHCode; }
            set { _WHCode = value; }
        }
        [DataField("Description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [DataField("Is_Activity")]
        public bool Is_Activity
        {
            get { return _Is_Activity; }
            set { _Is_Activity = value; }
        }

        [DataField("UserType")]
        public bool UserType
        {
            get { return _UserType; }
            set { _UserType = value; }
        }
    }

    /// <summary>
    /// Carrier keeps English and Chinese names in two separate columns next to a free-text
    /// description.
    /// </summary>
    [DataTable("Carrier")]
    public class Carrier
    {
        private string _CarrierCode;
        private string _Eng_Name;
        private string _Chi_Name;
        private string _Description;

        [KeyField("CarrierCode", KeyType = UniqueIDType.AutoGUID)]
        public string CarrierCode
        {
            get { return _CarrierCode; }
            set { _CarrierCode = value; }
        }
        [DataField("Eng_Name")]
        public string Eng_Name
        {
            get { return _Eng_Name; }
            set { _Eng_Name = value; }
        }
        [DataField("Chi_Name")]
        public string Chi_Name
        {
            get { return _Chi_Name; }
            set { _Chi_Name = value; }
        }
        [DataField("Description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
    /// <summary>
    /// C# does not let a member share its enclosing type's name, so with a property named InType
    /// the class cannot also be called InType and is named CInType while still mapping to the
    /// InType table.
    /// </summary>
    [DataTable("InType")]
    public class CInType
    {
        private string _InTypeCode;
        private string _InType;
        private string _Description;

        [KeyField("InTypeCode", KeyType = UniqueIDType.AutoGUID)]
        public string InTypeCode
        {
            get { return _InTypeCode; }
            set { _InTypeCode = value; }
        }
        [DataField("InType")]
        public string InType
        {
            get { return _InType; }
            set { _InType = value; }
        }
        [DataField("Description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
