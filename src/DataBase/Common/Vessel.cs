/*
 * Maps the Vessel table through Grove.ORM, with VesselCode as its key column and VesselName and
 * Description as data columns.
 */
using Grove.ORM;
namespace DataBase.Common
{
    [DataTable("Vessel")]
    public class Vessel
    {
        private string _VesselCode;
        /// <summary>
        /// Unlike the keys in Account and CPackage, no KeyType is given here, so the attribute's
        /// default key type applies.
        /// </summary>
        [KeyField("VesselCode")]
        public string VesselCode
        {
            get { return _VesselCode; }
            set { _VesselCode = value; }
        }
        private string _VesselName;
        [DataField("VesselName")]
        public string VesselName
        {
            get { return _VesselName; }
            set { _VesselName = value; }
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
