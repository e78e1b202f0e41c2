/*
 * Grove.ORM row type for the PackageUnit table: two name columns, Chi_Name and Eng_Name, plus a
 * description, keyed by PackageNo declared Manual.
 */
namespace DataBase.Common
{
    using Grove.ORM;

    [DataTable("PackageUnit")]
    public class PackageUnit
    {
        /// <summary>
        /// All four fields are strings, so unset columns read as null on the object.
        /// </summary>
        private string _Chi_Name;
        private string _Description;
        private string _Eng_Name;
        private string _PackageNo;

        /// <summary>
        /// Chi_Name and Eng_Name are separate columns; neither is filled from the other.
        /// </summary>
        [DataField("Chi_Name")]
        public string Chi_Name
        {
            get
            {
                return this._Chi_Name;
            }
            set
            {
                this._Chi_Name = value;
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

        [DataField("Eng_Name")]
        public string Eng_Name
        {
            get
            {
                return this._Eng_Name;
            }
            set
            {
                this._Eng_Name = value;
            }
        }

        /// <summary>
        /// This is the single key column, and because the key is text, codes with leading zeros
        /// keep them.
        /// </summary>
        [KeyField("PackageNo", KeyType=UniqueIDType.Manual)]
        public string PackageNo
        {
            get
            {
                return this._PackageNo;
            }
            set
            {
                this._PackageNo = value;
            }
        }
    }
}
