/*
 * Stores incoming message rows through stored procedures and returns the number each call yields;
 * callers treat a value above zero as the saved message's serial. savenews_send takes a DataRow,
 * reads its code column and routes it to one save method per message kind. Each save method copies
 * the two connection strings into its dboper, builds a parameter array from fixed row columns or
 * arguments, and runs one procedure. Several kinds also have an overload that takes the fields as
 * separate arguments. SaveSet_Info writes receiver settings row by row from a table and reads the
 * list of news types.
 */
using System;
using System.Data.SqlClient;
using System.Data;
namespace database
{
    /// <summary>
    /// Keeps one dboper for all its save methods. At the start of most calls that dboper's
    /// connection strings are overwritten from xxpt_con and web_con, so a change to these
    /// properties between calls takes effect on the next call.
    /// </summary>
    public class savenews_send
    {
        private string _xxpt_con = "";
        private string _web_con = "";
        /// <summary>
        /// Both connection strings start empty and are only copied into mycon, never read directly
        /// by the procedures here.
        /// </summary>
        public string xxpt_con { get { return _xxpt_con; } set { _xxpt_con = value; } }
        public string web_con { get { return _web_con; } set { _web_con = value; } }
        public dboper mycon = new dboper();
        public savenews_send()
        {
        }

        #region 接入消息选择进行存储内容
        /// <summary>
        /// Returns whatever the chosen save method returns, or 0 when anything throws. That
        /// includes a row with no code column and a DataRow overload that lacks a column it reads.
        /// ClientSend in send_news checks for a value above zero, so 0 means nothing was stored.
        /// </summary>
        public long JCXX_MsgSave(DataRow ParRow)
        {
            try
            {
                //000 手动消息
                //001 人住
                //002 续房
                //005 换房
                //006 退订房
                //007 调单
                //021 客账限额
                //027 超期住房
                //033 消息指派
                //041 客账提取
                //042 入住变退订
                //034 客账转移 
                //035 客账冲账
                //038 操作授权
                //039 客账审核  
                //040 客户中心设置 
                long xh = 0;
                // A DBNull code turns into an empty string through ToString, matches no case, and
                // goes to the default branch.
                string code = ParRow["code"].ToString();
                switch (code)
                {
                    case "001"://人住
                        // The check-in save has no try block of its own; any exception it raises
                        // is caught below and becomes 0.
                        xh = JCXXCheckIn_save(ParRow);
                        break;
                    case "002"://续房
                        xh = JCXXRight_save(ParRow);
                        break;
                    case "005"://换房
                        xh = JCXXChangRoom_save(ParRow);
                        break;
                    case "006"://退订房
                        xh = JCXXBackRoom_save(ParRow);
                        break;
                    // 042 and 007 share the back-room save with 006, so all three store only the
                    // code, sender, type, time and room.
                    case "042"://入住变退订
                    case "007"://调单
                        xh = JCXXBackRoom_save(ParRow);
                        break;
                    case "021"://客账限额
                        xh = JCXXLimitation_save(ParRow);
                        break;
                    case "027"://超期住房
                        xh = JCXXOverCheckRoom_save(ParRow);
                        break;
                    case "033"://消息指派
                        xh = JCXXSendAny_save(ParRow);
                        break;
                    // 041, 034 and 035 all reuse the check-in save, so their rows must carry room,
                    // gstname, sex, arrdate and dptdate columns; otherwise the column lookup
                    // throws and the outer catch returns 0.
                    case "041"://客账提取
                    case "034"://客账转移
                        xh = JCXXCheckIn_save(ParRow);
                        break;
                    case "035"://客账冲账
                        xh = JCXXCheckIn_save(ParRow);
                        break;
                    case "038"://操作授权
                        xh = JCXXNaudit_save(ParRow);
                        break;
                    case "039"://客账审核
                        xh = JCXXNote_save(ParRow);
                        break;
                    case "040"://客户中心设置
                        xh = JCXXCenterCustom_save(ParRow);
                        break;
                    // Any code without a case, 000 among them, is stored by JCXXNote_save and so
                    // needs acobj_code, acobj_type and content columns. The argument-based
                    // JCXX000_save is never reached from here.
                    default:
                        xh = JCXXNote_save(ParRow);
                        break;
                }
                return xh;
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region 1 手动消息存储0
        public long JCXX000_save(string code, string send_code, string Sdatetime, string bject_code, string content, string obj_type)
        {
            dboper.SP_Parameter[] sp_arg = 
            {					
				 new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                 new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
                 new dboper.SP_Parameter(obj_type,"@obj_type",SqlDbType.VarChar,3),
                 new dboper.SP_Parameter(Sdatetime,"@Sdatetime",SqlDbType.VarChar,50),
                 new dboper.SP_Parameter(bject_code,"@object_code",SqlDbType.VarChar,50),
                 new dboper.SP_Parameter(content,"@content",SqlDbType.VarChar,500)

			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesendnews", sp_arg, 0);
        }
        #endregion
        #region 2 入住消息存储1
        /// <summary>
        /// Argument form of the check-in save. It fills the same nine parameters of
        /// jcxx_p_savesend_checkin as the DataRow overload below, in the same order, and returns
        /// the same kind of value.
        /// </summary>
        public long JCXXCheckIn_save(
              string code,  //类型
              string send_code,  //发送者
              string sdatetime,  //发送时间
              string sobj_type,  //发送对象
              string room_id,//房号
              string name,//客人姓名
              string sex,//客人性别
              string adatetime,//到达时间
              string ldatetime)//离开时间
        {
            // Copying the strings here, on every call, lets a later change to xxpt_con or web_con
            // reach mycon without building a new dboper.
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(sobj_type,"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(sdatetime,"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(room_id,"@room_id",SqlDbType.VarChar,10),
                new dboper.SP_Parameter(name,"@name",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(sex,"@sex",SqlDbType.VarChar,1),
                new dboper.SP_Parameter(adatetime,"@adatetime",SqlDbType.VarChar,10),
                new dboper.SP_Parameter(ldatetime,"@ldatetime",SqlDbType.VarChar,10)
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_checkin", sp_arg, 0);
        }
        public long JCXXCheckIn_save(DataRow dr)
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["room"].ToString(),"@room_id",SqlDbType.VarChar,10),
                new dboper.SP_Parameter(dr["gstname"].ToString(),"@name",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["sex"].ToString(),"@sex",SqlDbType.VarChar,1),
                new dboper.SP_Parameter(dr["arrdate"].ToString(),"@adatetime",SqlDbType.VarChar,10),
                new dboper.SP_Parameter(dr["dptdate"].ToString(),"@ldatetime",SqlDbType.VarChar,10) 
			
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_checkin", sp_arg, 0);
        }
        #endregion
        /// <summary>
        /// Reached for code 027. Besides the four fields every save shares, it sends room,
        /// InceptClerk and IsDefine; IsDefine is handed over as its string text against a TinyInt
        /// parameter type, and room and InceptClerk are given no size.
        /// </summary>
        public long JCXXOverCheckRoom_save(DataRow dr)
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["room"].ToString(),"@room_id",SqlDbType.VarChar), 
                new dboper.SP_Parameter(dr["InceptClerk"].ToString(),"@mp_InceptClerk",SqlDbType.VarChar),
                new dboper.SP_Parameter(dr["IsDefine"].ToString(),"@mp_IsDefine",SqlDbType.TinyInt)
             
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_Overcheckroom", sp_arg, 0);
        }
        /// <summary>
        /// Shared by codes 006, 007 and 042. It sends only the four common fields plus room, so any
        /// other columns in those rows are not stored by this call.
        /// </summary>
        public long JCXXBackRoom_save(DataRow dr)
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["room"].ToString(),"@room_id",SqlDbType.VarChar) 
             
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_back_checkroom", sp_arg, 0);
        }

        /// <summary>
        /// acct_type and balance are parsed in place, so an empty or non-numeric value throws
        /// before any database call; balance is read as decimal, so no digit is lost.
        /// </summary>
        public long JCXXLimitation_save(DataRow dr)
        {
            // Reached for code 021. For example, acct_type "2" and balance "1500.50" become the
            // int 2 and the decimal 1500.50. decimal.Parse follows the current culture, so the
            // decimal separator in balance has to match it. Any parse failure leaves this method
            // and is turned into 0 by JCXX_MsgSave.
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["room"].ToString(),"@room_id",SqlDbType.VarChar,10) ,
                new dboper.SP_Parameter(dr["acct_name"].ToString(),"@acct_name",SqlDbType.NVarChar,50),
                new dboper.SP_Parameter(int.Parse(dr["acct_type"].ToString()),"@acct_type",SqlDbType.TinyInt),
                new dboper.SP_Parameter(decimal.Parse(dr["balance"].ToString()),"@balance",SqlDbType.Decimal)
             
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_limitation", sp_arg, 0);
        }
        #region 3 授权消息存储2
        /*
         * code 类型
         * send_code  //发送者
         * sdatetime  //发送日期
         * sobj_type	 //发送对象
         * recode        	//授权记录编号
         * acobj_code   //授权者编码
         * acobj_type     //授权者类型
         * content        //授权内容
         
         */
        public long JCXXRight_save(
                string code,  //类型
                string send_code,  //发送者
                string sdatetime,  //发送日期
                string sobj_type,  //发送对象
                int recode,        //授权记录编号
                string acobj_code, //授权者编码
                string acobj_type, //授权者类型
                string content)    //授权内容

        {
            // Any failure while building the parameters or running jcxx_p_savesend_right is caught
            // and returned as 0, the same value JCXX_MsgSave uses for failure.
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
                {					
				new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(sobj_type,"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(sdatetime,"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(recode,"@recode",SqlDbType.Int,4),
                new dboper.SP_Parameter(acobj_code,"@acobj_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(acobj_type,"@acobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(content,"@content",SqlDbType.VarChar,500)

			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_right", sp_arg, 0);
            }
            catch
            {
                return 0;
            }
        }
        public long JCXXRight_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
                {					
				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["auth_id"].ToString(),"@recode",SqlDbType.Int,4),
                new dboper.SP_Parameter(dr["auth_clerk"].ToString(),"@acobj_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["auth_type"].ToString(),"@acobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["auth_reason"].ToString(),"@content",SqlDbType.VarChar,500)
                
			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_right", sp_arg, 0);
            }
            catch 
            {
                return 0;
            }
        }
        #endregion

        public long JCXXConRight_save(
           string code,  //类型
           string send_code,  //发送者
           string sysdate,  //系统日期
           string systime,  //系统时间
           string sobj_type,//发送对象
           string basename,  //数据库名
           string acc_type,  //账户类型
           string flag,     //1为确认授权2为取消授权
           string reback, 
           string ac_xh)

        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(sobj_type,"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(sysdate,"@sysdate",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(systime,"@systime",SqlDbType.VarChar,20),
				new dboper.SP_Parameter(basename,"@database",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(acc_type,"@acc_type",SqlDbType.VarChar,1),
                new dboper.SP_Parameter(flag,"@flag",SqlDbType.VarChar,1),
                new dboper.SP_Parameter(reback,"@reback",SqlDbType.VarChar,200),
                new dboper.SP_Parameter(ac_xh,"@ac_xh",SqlDbType.VarChar,10)
			};
            return mycon.PreExecutePorcedureWithReturnValue("jcxx_p_savesend_conright", sp_arg, 0);
        }

        #region 4 换房消息存储3
        /// <summary>
        /// xroom and oroom are declared VarChar 8000, the largest fixed VarChar length SQL Server
        /// accepts, while room elsewhere in this class is declared with 10 characters.
        /// </summary>
        public long JCXXChangRoom_save(
            string code,  		 //类型
            string send_code,  //发送者
            string sdatetime,  //发送日期
            string sobj_type,  //发送对象
            string xroom,      //新的房号 
            string oroom)     	//原房号
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(sobj_type,"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(sdatetime,"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(xroom,"@xroom",SqlDbType.VarChar,8000),
                new dboper.SP_Parameter(oroom,"@oroom",SqlDbType.VarChar,8000)
			
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_changroom", sp_arg, 0);
        }
        public long JCXXChangRoom_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
            {					
                 new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["newroom"].ToString(),"@xroom",SqlDbType.VarChar,8000),
                new dboper.SP_Parameter(dr["oldroom"].ToString(),"@oroom",SqlDbType.VarChar,8000)
			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_changroom", sp_arg, 0);
            }
            catch { return 0; }
        }
        #endregion

        #region 5 指派消息存储11
        /// <summary>
        /// Argument form of the assignment save. It fills the same six parameters of
        /// jcxx_p_savesend_sendany as the DataRow overload below; content is the only NVarChar
        /// parameter, at 210, and phone is VarChar 20.
        /// </summary>
        public long JCXXSendAny_save(
         string code,  //类型
         string send_code,  //发送者
         string sdatetime,  //发送日期
         string sobj_type,  //发送对象
         string phone,      //手机号 
         string content)     	//指派内容
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            dboper.SP_Parameter[] sp_arg = 
            {					
				new dboper.SP_Parameter(code,"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(send_code,"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(sobj_type,"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(sdatetime,"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(phone,"@phone",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(content,"@content",SqlDbType.NVarChar,210)
			
			};
            return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_sendany", sp_arg, 0);
        }
        /// <summary>
        /// Reached for code 033. It reads phone and content from the row and returns 0 on any
        /// exception.
        /// </summary>
        public long JCXXSendAny_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
            {					

				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["phone"].ToString(),"@phone",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["content"].ToString(),"@content",SqlDbType.NVarChar,210)
			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_sendany", sp_arg, 0);
            }
            catch { return 0; }
        }
        #endregion
        #region 客账审核消息存储
        /// <summary>
        /// Reached for code 038. It sends the four common fields plus content as VarChar 200 to
        /// jcxx_p_savesend_naudit and returns 0 on any exception.
        /// </summary>
        public long JCXXNaudit_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
            {					

				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["content"].ToString(),"@content",SqlDbType.VarChar,200)
			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_naudit", sp_arg, 0);
            }
            catch
            {
                return 0;
            }
        }
        #endregion

        #region 客账提取
        /// <summary>
        /// Reached for 039 and for every code JCXX_MsgSave has no case for. Besides the four common
        /// fields it reads acobj_code, acobj_type and content, so a row of another kind that lacks
        /// these columns throws here and is returned as 0.
        /// </summary>
        public long JCXXNote_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
            {					

				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["acobj_code"].ToString(),"@acobj_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["acobj_type"].ToString(),"@acobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["content"].ToString(),"@content",SqlDbType.VarChar,500)

			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_Note", sp_arg, 0);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion
        #region 客户中心转移设置
        /// <summary>
        /// Reached for code 040. It stores name, as VarChar 80, and identitycard, as VarChar 20,
        /// with the four common fields, and returns 0 on any exception.
        /// </summary>
        public long JCXXCenterCustom_save(DataRow dr)
        {
            try
            {
                mycon.xxpt_con = xxpt_con;
                mycon.web_con = web_con;
                dboper.SP_Parameter[] sp_arg = 
            {					

				new dboper.SP_Parameter(dr["code"].ToString(),"@code",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sobj_code"].ToString(),"@send_code",SqlDbType.VarChar,20),
                new dboper.SP_Parameter(dr["sobj_type"].ToString(),"@sobj_type",SqlDbType.VarChar,3),
                new dboper.SP_Parameter(dr["sdatetime"].ToString(),"@sdatetime",SqlDbType.VarChar,50),
                new dboper.SP_Parameter(dr["name"].ToString(),"@name",SqlDbType.VarChar,80),
                new dboper.SP_Parameter(dr["identitycard"].ToString(),"@identitycard",SqlDbType.VarChar,20)
			
			};
                return mycon.PreExecutePorcedureWithReturnSerial("jcxx_p_savesend_CenterCustom", sp_arg, 0);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion
    }


    /// <summary>
    /// Like savenews_send, it keeps one dboper and copies the two connection strings into it before
    /// each query. CustomSet also passes them to a function helper.
    /// </summary>
    public class SaveSet_Info
    {
        public string xxpt_con { get { return _xxpt_con; } set { _xxpt_con = value; } }
        public string web_con { get { return _web_con; } set { _web_con = value; } }
        public dboper mycon = new dboper();
        private string _xxpt_con = "";
        private string _web_con = "";
        public SaveSet_Info()
        {
        }
        /// <summary>
        /// Runs jcxx_p_save_customset once per table row. An empty table makes no database call, so
        /// the method returns its starting value of 1.
        /// </summary>
        public int CustomSet(System.Data.DataTable paramdt)
        {
            int sub = 1;
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            // The helper gets the same connection strings so that GetObjCode works against the
            // same databases as mycon.
            function fc = new function();
            fc.xxpt_con = xxpt_con;
            fc.web_con = web_con;
            for (int i = 0; i < paramdt.Rows.Count; i++)
            {
                System.Data.DataRow row = paramdt.Rows[i];
                // GetObjCode is called again for every row with the same argument, and its result
                // fills @obj_code.
                string objects = fc.GetObjCode("001");
                // A blank account cell is sent as -1. Otherwise int.Parse must succeed: "12"
                // becomes 12, while "abc" throws. Nothing here catches that exception, so it
                // leaves CustomSet after the earlier rows are already saved.
                int account = -1;
                if (row["account"].ToString() != "")
                    account = int.Parse(row["account"].ToString());
                // Send_type is the fixed text "001," for every row; the other values come from the
                // row's code, phone, name, type and time columns.
                dboper.SP_Parameter[] sp_arg = 
              {	
                  new dboper.SP_Parameter(row["code"].ToString(),"@pcode",System.Data.SqlDbType.VarChar,3),
                  new dboper.SP_Parameter(objects,"@obj_code",System.Data.SqlDbType.VarChar,20),
                  new dboper.SP_Parameter(account,"@account",System.Data.SqlDbType.Int,20),
                  new dboper.SP_Parameter(row["phone"].ToString(),"@phone",System.Data.SqlDbType.VarChar,20),
                  new dboper.SP_Parameter(row["name"].ToString(),"@name",System.Data.SqlDbType.VarChar,50),
                  new dboper.SP_Parameter(row["type"].ToString(),"@Incept_type",System.Data.SqlDbType.VarChar,1),
                  new dboper.SP_Parameter(row["time"].ToString(),"@itime",System.Data.SqlDbType.VarChar,50),
                  new dboper.SP_Parameter("001,","@Send_type",System.Data.SqlDbType.VarChar,50)
              };
                // The returned value is from the last row's call.
                sub = mycon.PreExecutePorcedureWithReturnValue("jcxx_p_save_customset", sp_arg, 0);
            }
            return sub;
        }

        /// <summary>
        /// Returns a table of code and descp for news types whose moduletype contains "01,"
        /// anywhere, ordered by code. For example, "02,01," matches, while "02,03," does not.
        /// </summary>
        public DataTable GetNews_Type()  //获得新闻类型配置信息
        {
            mycon.xxpt_con = xxpt_con;
            mycon.web_con = web_con;
            string sql = "select code,descp from JCXX_NewsType where moduletype like '%01,%' order by code";
            return mycon.SelectDataBase(sql, 0);
        }

    }
}
