/*
 * Groups shared string and int constants for warehouse type, inbound and outbound header type,
 * send and receive type, send status and a lock number. The class holds no state, and its
 * constructor does nothing.
 */
using System.Data.SqlClient;
using Grove.ORM;
using DORVIRIA.Common;



namespace DataBase.Common
{
	/// <summary>
	/// WareHouseMessage 的摘要说明。
	/// </summary>
    public class WareHouseMessage
	{
        //the type of the warehouse

        public const string WhType_G = "G";
        
        public const string WHType_K = "K";

        //入库的头表
        public const string In_Type = "I";

        //出库的头表

        public const string Out_Type = "E";

        public const string DaPengCode = "5316";

        public const string OutType = "SO"; //"Sales Order";
        public const string InType = "SI"; //"Sales Issue";
        public const string SpecType = "SP"; //"SpecType Item";

        /// <summary>
        /// These codes are strings, not ints, so they must be compared as text.
        /// </summary>
        public const string Type_Send = "0";
        public const string Type_Receive = "1";

        public const string Status_First_Send = "0";
        public const string Status_Seccond_Send = "0";
        public const string Status_More_Send = "1";

        public const int LOCKNO = 1;



		public WareHouseMessage()
		{
		}
	}
}
