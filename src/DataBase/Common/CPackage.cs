/*
 * Maps the Package table through Grove.ORM, with Package as its single key column and Description
 * as a data column, each property simply storing its backing field.
 */
using Grove.ORM;
namespace DataBase.Common
{
    [DataTable("Package")]
    public class CPackage
    {
        private string _Package;
        [KeyField("Package", KeyType = UniqueIDType.OtherDefinition)]
        public string Package
        {
            get { return _Package; }
            set { _Package = value; }
        }
        private string _Description;
        [DataField("Description")]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
