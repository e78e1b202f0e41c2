/*
 * Holds the application's user-facing Chinese texts as public string constants, grouped by screen
 * or workflow: permissions, login, connection setup, customs transfer, inbound lists, receiving,
 * SO linking, outbound lists and reports. It also has four static helpers that show a text in a
 * modal WinForms message box. The constants carry no logic. A caller passes one of them, or any
 * other string, to ShowWarning, ShowError, ShowInfo or ShowQuestion, which differ only in caption,
 * icon and buttons. Every member is static or const, so there is no shared state and no required
 * call order.
 */
using System.Windows.Forms;

namespace DataBase.Common
{
    /// <summary>
    /// The class has no instance members, so everything is reached through the type name. Because
    /// the strings are const, C# copies each value into every assembly that reads it at compile
    /// time. Editing a text here therefore only reaches another assembly after that assembly is
    /// rebuilt.
    /// </summary>
    public class SystemMessage
    {
        #region 权限信息
        /// <summary>
        /// There is one general refusal and one refusal specific to saving. The class only supplies
        /// the wording and performs no check, so the caller decides which refusal applies.
        /// </summary>
        public const string MSG_AUTHORY_IS_NOT = "您没有权限进行此操作！";
        public const string MSG_AUTHORY_SAVE = "您没有保存的权限！";
        #endregion
        #region 登录信息
        /// <summary>
        /// MSG_PASSWORD_SUCCESS only says that a change succeeded and does not mention the
        /// password. CHANGPASSWORD_NOTSAME and PASSWORD_FAILE further down carry almost the same
        /// meanings as the password texts here, in different words. Each is a separate constant, so
        /// editing one leaves the others unchanged.
        /// </summary>
        public const string MSG_PASSWORD_SUCCESS = "修改成功！";
        public const string MSG_PASSWORD_WRONG = "密码错误！";
        public const string MSG_PASSWORD_NOT_THE_SAME = "新密码和确认新密码不一致！";
        /// <summary>
        /// Says the entered number does not match the customs code of the warehouse it belongs to,
        /// and asks for new input. Comparing the two values is left to the caller.
        /// </summary>
        public const string MSG_NO_NOT_INWHCODE = "输入的单号同所属仓库海关编码不一致，请重新输入";
        /// <summary>
        /// Asks the user to correct the local clock because it differs from the server's. The text
        /// sets no tolerance, so how large a difference triggers it depends on the code that
        /// compares the times.
        /// </summary>
        public const string MSG_TIME_NOT_SAME = "系统时间同服务器时间不一致，请先更正系统时间"; 
        /// <summary>
        /// MSG_Exit and MSG_Logout (which sits just below, outside any region) are yes/no
        /// questions. They fit ShowQuestion, whose true result means the user chose Yes.
        /// </summary>
        public const string MSG_Exit = "您确定要退出系统吗?";
        public const string MSG_CONNECT_DATABASE_ERROR = "连接数据库失败，请与管理员联系！";
        public const string MSG_OPEN_APPLICATION_ERROR = "打开应用程序失败，请与管理员联系！";
        #endregion
        public const string MSG_Logout = "您确定要注销吗?";
        #region 保存删除信息
        /// <summary>
        /// MSG_TITLE reads as a caption, but none of the four Show helpers at the bottom use it.
        /// Each helper passes its own fixed caption, so changing this text does not alter their
        /// dialogs.
        /// </summary>
        public const string MSG_TITLE = "信息提示 ！";
        public const string MSG_SAVE_SUCC = "数据保存成功 ！";
        public const string MSG_SAVE_FAILE = "数据保存失败 ！";
        public const string MSG_UPDATE_SUCC = "数据更新成功 ！";
        public const string MSG_UPDATE_FAILE = "数据更新失败 ！";
        public const string MSG_DELETE_SUCC = "数据删除成功 ！";
        public const string MSG_DELETE_FAILE = "数据删除失败 ！";        
        public const string LOGIN_FAILE = "登录失败,请检查用户名和密码 ！";
        public const string CHANGPASSWORD_NOTSAME = "两次输入的新密码不匹配,请重新输入 ！";
        public const string PASSWORD_FAILE = "输入的旧密码错误,请重新输入 ！";
        /// <summary>
        /// MSG_ARE_SURE asks the user to confirm a delete and fits ShowQuestion. MSG_NOT_DATA_DEL
        /// and MSG_NO_DATA_EDIT cover the empty case, where there is no record to delete or edit.
        /// </summary>
        public const string MSG_ARE_SURE = "确定要删除记录吗 ？";
        public const string MSG_NOT_DATA_DEL = "没有可删除的记录 ！";
        public const string MSG_NO_DATA_EDIT = "没有可编辑的记录！";
        public const string MSG_USER_THE_SAME = "已经存在这个用户 ！";
        public const string MSG_CONFORM_DELETE_TEMPLATE = "你确认要删除该模板吗?";
        /// <summary>
        /// The three disabled-account texts say which level is disabled: the user, the user's role,
        /// or the warehouse. Despite the ACTIVITY suffix in their names, each one states that the
        /// item is disabled.
        /// </summary>
        public const string MSG_LOGIN_IS_ACTIVITY = "用户以被禁用，请与管理员联系！";
        public const string MSG_LOGIN_ROLE_IS_ACTIVITY = "用户所属角色被禁用，请与管理员联系！";
        public const string MSG_LOGIN_WHCODE_ACTIVITY = "这个仓库已被禁用，请与管理员联系！";
        /// <summary>
        /// MSG_DEL_SUCCESS has the same meaning as MSG_DELETE_SUCC, with different wording and
        /// punctuation. MSG_BASINFO_DELETE_SUCCESS further down is a third variant. All three are
        /// independent strings.
        /// </summary>
        public const string MSG_USER_IS_USER = "用户正在被使用，不能够删除！";
        public const string MSG_DEL_SUCCESS = "删除成功！";

        #endregion
        #region 登录系统填写数据连接信息
        /// <summary>
        /// These cover connection setup in order: first the configuration file is absent, then it
        /// exists but holds no data. After that comes one emptiness text per field (server,
        /// database, user name, password), so a caller can name the exact field that is blank.
        /// </summary>
        public const string MSG_FILE_NOT_EXIST = "配置文件不存在，请填写配置文件 ！";
        public const string MSG_FILE_DATA_NULL = "没有相应的配置文件数据，请填写配置文件信息 ！";
        public const string MSG_CONNECT_DATABASE = "连接数据库失败！";
        public const string MSG_SERVER_EMPTY = "服务器不能为空 ！";
        public const string MSG_DATABASE_EMPTY = "数据库不能为空 ！";
        public const string MSG_USERID_EMPTY = "用户名不能为空 ！";
        public const string MSG_PASSWORD_EMPTY = "密码不能为空 ！";
        #endregion
        #region 发送数据到海关数据库
        /// <summary>
        /// MSG_INORER_SEND_ERROR adds that sending failed as well as the connection. It fits a
        /// failed transfer better than a plain connection test. The two backup texts report whether
        /// moving the data succeeded.
        /// </summary>
        public const string MSG_CONNECTING_CONNDP = "连接海关数据库失败,请与管理员联系！";
        public const string MSG_INORER_SEND_ERROR = "连接海关数据库失败,发送数据失败!,请与管理员联系！";
        public const string MSG_BACKUP_DATA_SUCC = "转移数据成功！";
        public const string MSG_BACKUP_ERROR = "转移数据失败！"; 
        #endregion
        #region 用户角色
        /// <summary>
        /// MSG_ROLE_CODE_USERD refuses to delete a role that is still in use, in parallel with
        /// MSG_USER_IS_USER for users. MSG_NOT_EXIST_ROLE asks the user to choose a role first.
        /// </summary>
        public const string MSG_ROLE_CODE_EMPTY = "角色代码不能为空 ！";
        public const string MSG_ROLE_NAME_EMPTY = "角色名不能为空 ！";
        public const string MSG_ROLE_CODE_USERD = "角色正在被使用，不能删除 ！";
        public const string MSG_ROLE_THE_SAME = "已经存在这个角色 ！";
        public const string MSG_NOT_EXIST_ROLE = "没有用户角色，请先选择角色";
        #endregion
        #region HSCode商品编码
        /// <summary>
        /// The add and edit outcome texts sit in the commodity-code region, but their wording names
        /// no entity, so they fit any add or edit screen. MSG_UNIT1_ISNULL is for the first unit of
        /// measure.
        /// </summary>
        public const string MSG_ADD_SUCC = "添加成功!";
        public const string MSG_HSCODE_EXIST = "该商品编号已经存在!";
        public const string MSG_Edit_SUCC = "编辑成功!";
        public const string MSG_ADD_FAILED = "添加失败!";
        public const string MSG_Edit_FAILED = "编辑失败!";
        public const string MSG_HSCODE_ISNULL = "商品编码不能为空!";
        public const string MSG_UNIT1_ISNULL = "第一计量单位不能为空!";
        #endregion
        #region Destination目的地
        /// <summary>
        /// Required-field and duplicate texts for destination, discharge port, vessel voyage and
        /// carrier codes. MSG_FK_ERROR says the record is used elsewhere and cannot be deleted for
        /// now. That wording matches a delete blocked by a reference from another record.
        /// </summary>
        public const string MSG_DESTINATIONCODE_ISNULL = "目的地代码不能为空!";
        public const string MSG_DISCHARGEPORTCODE_ISNULL = "港口代码不能为空!";
        public const string MSG_VOYAGENO_ISNULL = "航次不能为空!";
        public const string MSG_VESSELCODE_ISNULL = "船名不能为空!";
        public const string MSG_CARRIERCODE_ISNULL = "航务公司代码不能为空!";
        public const string MSG_DESTINATIONCODE_EXISTS = "该目的地编号已经存在!";
        public const string MSG_DISCHARGEPORTCODE_EXISTS = "该港口代码已经存在!";
        public const string MSG_VOYAGENO_EXISTS = "该船名航次已经存在!";
        public const string MSG_CARRIERCODE_EXISTS = "船公司代码已经存在!";
        public const string MSG_FK_ERROR = "该条记录在别处被使用，暂时不能删除!";
        #endregion
        #region warehouse (仓库)
        public const string MSG_WHCODE_ISNULL = "仓库编号不能为空!";
        public const string MSG_CUSTOMSCODE_ISNULL = "仓库海关编号不能为空!";
        public const string MSG_WHCODE_EXIST = "该仓库编码已经存在!";
        #endregion
        #region 发送数据到海关
        public const string MSG_SEND_SUCC = "发送海关数据成功!";
        public const string MSG_SEND_FAILED = "发送海关数据失败!";

        #endregion
        #region 入仓清单
        /// <summary>
        /// States a length rule of 1 to 20 characters for the receipt number, so an empty value or
        /// a 21-character one falls outside it. The limit exists here only as wording; if the real
        /// limit changes, this text needs a matching edit.
        /// </summary>
        public const string MSG_ClientOrderNo_Length = "收单号的长度必须在1到20之间";
        public const string MSG_SONO_ISNULL = "SONo不能为空 !";
        /// <summary>
        /// MSG_INNO_ERROR reports that the customs side already holds a larger inbound number than
        /// the one being sent. MSG_INNO_EXISTS and the changed-fields text after it are overwrite
        /// questions that fit ShowQuestion.
        /// </summary>
        public const string MSG_INNO_ERROR = "海关端存在比当前发送的入仓编号大的记录，请与管理员联系!";
        public const string MSG_INNO_EXISTS = "已经发送该入仓清单，是否覆盖!";
        public const string MSG_CUNTRY_INTYPE_TRADECODE_FACTORY_CHANGED = "出口国别、入仓方式、发货单位、贸易方式以及转关条形码中某几项已经改变，是否覆盖!";
        /// <summary>
        /// The two transfer-barcode texts form a pair. The barcode is required when the inbound
        /// mode is transfer and must be empty otherwise. MSG_BARCODE_SN and MSG_BARCODE_SW below
        /// add length rules for the same barcode: 13 characters for in-province transfer and 16 for
        /// out-of-province.
        /// </summary>
        public const string MSG_BRACODE_ISNULL = "当入仓方式为转关时，转关条形码不能为空!";
        public const string MSG_BRACODE_ISNOTNULL = "当入仓方式不是转关时，则转关条形码应该为空!";
        public const string MSG_PACKAGE_ISNULL = "包装单位编号不能为空!";
        public const string MSG_PACKAGE_EXIST = "该包装单位编号已经存在!";
        public const string MSG_InType_ISNULL = "入仓方式编号不能为空!";
        public const string MSG_InType_EXIST = "入仓方式编号已经存在!";
        public const string MSG_InType_Name_ISNULL = "入仓方式名称不能为空!";
        public const string MSG_TradeCODE_EXIST = "贸易编号已经存在!";
        public const string MSG_TradeCODE_ISNULL = "贸易方式编号不能为空!";
        public const string MSG_TRADETYPE_ISNULL = "贸易方式名称不能为空!";
        public const string MSG_CURRENCYCODE_ISNULL = "货币类型不能为空!";
        public const string MSG_UPDATEINDEX_ISNULL = "货币变更新号不能为空!";
        public const string MSG_CURRENCYCODE_UPDATEINDEX_IS_EXIST = "该货币对应的汇率变更信息已经存在!";
        /// <summary>
        /// The exchange-rate texts state different bounds. This one accepts values greater than or
        /// equal to 0, while MSG_EXCHANGERATE_ISLOWER_THAN_ZERO rejects anything less than or equal
        /// to 0. A rate of exactly 0 therefore passes one wording and fails the other, so pick the
        /// text that matches the check actually applied.
        /// </summary>
        public const string MSG_EXCHANGERATE_ERROR = "汇率必须是大于等于0的数字 !";
        public const string MSG_EXCHANGERATE_NULL = "汇率不能为空!";
        /// <summary>
        /// Reports that the number of warehouses exceeds a set limit. The limit itself is not part
        /// of the text.
        /// </summary>
        public const string MSG_WAREHOUSE_NUMBER_EXTEND = "当前系统中的仓库数目已经超过指定的数目，请与开发公司联系!";
        public const string MSG_CustomerCode_ISLONG = "客户编号太长!";
        public const string MSG_CustomerCODE_Exist = "存在相同的客户编码!";
        public const string MSG_CustomerCODE_ISNULL = "客户编码不能为空，请输入客户编码";
        public const string MSG_FACTORYCODE_ISNUL = "发货单位编码不能为空，请输入发货单位编码";       
        public const string MSG_FACTORYCODE_EXIST="存在相同的发货单位编号，不能输入";
        public const string MSG_EXIST_SONO = "已经存在该SONO，请重新输入!";
        public const string MSG_CONNECTION_CUSTOMER_ERROR = "连接海关数据库失败,请检查数据库连接!";
        public const string MSG_CONNECTION_LOCAL_ERROR = "连接海本地数据库失败,请检查数据库连接!";
        public const string MSG_SPEC_IS_NULL = "规格不能为空!";
        public const string MSG_RECEIVEORDER_SAVE_ERROR = "保存失败！";
        //以下是新入仓单
        public const string MSG_ADD_INORDER_SUCC = "新增入仓清单成功 !";
        /// <summary>
        /// These add and edit success/failure pairs mirror the generic outcome texts, but they name
        /// the inbound list.
        /// </summary>
        public const string MSG_ADD_INORDER_FAILED = "新增入仓清单失败 !";
        public const string MSG_EDIT_INORDER_SUCC = "编辑入仓清单成功 !";
        public const string MSG_EDIT_INORDER_FAILED = "编辑入仓清单失败 !";
        public const string MSG_INDETAIL_IS_NULL = "入仓明细为空时则不能发送给海关";
        public const string MSG_EXCHANGERATE_ISLOWER_THAN_ZERO="汇率不能小于等于0";
        public const string MSG_INDETAIL_INVALID = "入仓明细输入非法!";
        public const string MSG_INDETAIL_CONTAINS_BLANK = "入仓明细中含有空行!";
        public const string MSG_INDETAIL_NO_RECORD = "入仓明细不能够为空!";
        /// <summary>
        /// Warns when the net weight is below half the gross weight. For example, a gross of 100
        /// with a net of 40 matches the wording, while a net of 60 does not.
        /// MSG_ORDER_GROSSNETWEIGHT_MUST_MORE_THAN_NETWEIGHT separately requires gross to be at
        /// least net.
        /// </summary>
        public const string MSG_NETWEIGHT_LOWER_THAN_GROSSWEIGHT_HALF = "净重小于毛重的一半";
        public const string MSG_INNO_ISNULL = "入仓单号不能为空";
        public const string MSG_EXIST_INNO_DRAWBACK_RECORD = "已经存在该入仓单的核销退税记录";
        public const string MSG_BLANK_ROW_CAN_NOT_COPY = "该行为空行，不能复制!";
        public const string MSG_EXIST_CLIENTORDERNO = "该收单号已经存在，请修改!";
        public const string MSG_InDetail_Empty_Header_Not_Empty = "当不输入任何数据时,明细为空时才能保存";        
        public const string MSG_FACTORY_CHINAME_ISNUL = "中文简称不能为空";
        public const string MSG_INORDER_INFER_NULL_ERROR = "对应单证项号不能为空！";

        //以下是新入仓单页面三的明细验证信息
        public const string MSG_QTY1_IS_NULL = "第一数量不能为空";
        /// <summary>
        /// Carton rules differ by case. MSG_ORDER_CARTONS_MORE_THAN_ZERO accepts 0, while the
        /// _UNMIXED variant requires more than 0 for unmixed rows.
        /// MSG_ORDER_EXIST_SAMEMIXEDCODE_CARTONS_MUSTBEZERO says a row whose mixed code already
        /// appears should carry 0 cartons.
        /// </summary>
        public const string MSG_ORDER_HSCODE_ISNULL = "商品编码不能为空";
        public const string MSG_ORDER_HSCODE_NOTEXIST = "不存在该商品编号，请重新输入!";        
        public const string MSG_ORDER_PACKAGE_ISNULL = "包装单位不能为空 !";
        public const string MSG_ORDER_PRODUCTNAME_NULL = "货物名称不能为空!";
        public const string MSG_ORDER_FIXED_MIXEDCODE_ISNULL = "当为混装时，混装编码不能为空!";
        public const string MSG_ORDER_NOTFIXED_MIXEDCODE_ISNOTNULL = "当不是混装时，混装编码必须为空!";
        public const string MSG_ORDER_CARTONS_MORE_THAN_ZERO = "件数必须是大于等于0!";
        public const string MSG_ORDER_CARTONS_MORE_THAN_ZERO_UNMIXED="件数必须大于0!";
        public const string MSG_ORDER_EXIST_SAMEMIXEDCODE_CARTONS_MUSTBEZERO = "当存在相同的混装编码时，此件数应该为0";
        public const string MSG_ORDER_GROSSWEIGHT_MORE_THAN_ZERO = "毛重必须大于0!";
        public const string MSG_ORDER_NETWEIGHT_MORE_THAN_ZERO = "净重必须大于0!";
        public const string MSG_ORDER_VALUE_MUST_MORE_THAN_ZERO = "总价必须大于0!";
        public const string MSG_ORDER_LOCATION_IS_NULL = "存放地点不能为空!";
        /// <summary>
        /// Repacked rows need PCS filled in. MSG_ORDER_PCS_MORE_THAN_ZERO accepts values of 0 or
        /// more, but MSG_PCS_More_Than_Zero further down asks for more than 0. As with the exchange
        /// rate, zero is accepted by one text and rejected by the other.
        /// </summary>
        public const string MSG_ORDER_PACKAGED_PCS_ISNULL = "当为改包装时,PCS必须填写!";
        public const string MSG_ORDER_PCS_MORE_THAN_ZERO = "PCS必须为大于等于零的数字";
        /// <summary>
        /// The second unit and the second quantity go together: both are empty or both are filled.
        /// When they are filled, the quantity must be greater than zero.
        /// </summary>
        public const string MSG_ORDER_UNIT2NULL_QTY2_MUST_BE_NULL="当第二单位为空时，第二数量也必须为空!";
        public const string MSG_ORDER_UNIT2NOTNULL_QTY2_IS_NULL="当第二单位不为空时，第二数量也不能为空!";
        public const string MSG_ORDER_QTY2_MUST_MORE_THAN_ZERO="第二数量必须大于零!";
        public const string MSG_ORDER_THE_CARTONS_MUST_BE_NULL="该行件数应该为0";
        public const string MSG_ORDER_GROSSNETWEIGHT_MUST_MORE_THAN_NETWEIGHT="毛重必须大于等于净重!";
        public const string MSG_ORDER_CURRENCYCODE_IS_NULL="货币类型不能为空!";
        public const string MSG_ORDER_UPDATEINDEX_IS_NULL = "汇率更新号不能为空!";
        public const string MSG_ORDER_INTYPE_IS_NULL="请选择入仓方式";
        public const string MSG_ORDER_TRADETYPE_IS_NULL="请选择贸易方式"; 
        public const string MSG_ORDER_FACTORY_IS_NULL = "请输入发货单位";
        public const string MSG_ORDER_COUNTRY_IS_NULL = "请选择出口国别";
        /// <summary>
        /// The mixed code must be numeric, so "12" fits and "A1" does not.
        /// </summary>
        public const string MSG_MIXEDCODE_INVALID = "混装编码必须是数字!";
        #endregion
        /// <summary>
        /// These constants sit outside any region, between the inbound and receiving groups.
        /// MSG_SEND_TO_CUSTOMS_DETAIL reads as a heading rather than a message.
        /// </summary>
        public const string MSG_NO_ITEM_PRINT = "没有用来可以打印的记录";
        public const string MSG_SEND_TO_CUSTOMS_DETAIL = "海关数据明细";
        public const string MSG_BARCODE_SN = "当为省内转关，转关条形码必须为13位";
        public const string MSG_BARCODE_SW = "当为省外转关，转关条形码必须为16位";
        public const string MSG_PCS_More_Than_Zero = "当为改包装时,PCS必须大于0";

        public const string MSG_InOrder_Item_SO_IN = "指定的明细已经被关联，不能修改";
        public const string MSG_SEND_XMLFILE_SUCC = "发送海关数据成功";
        public const string MSG_SEND_XMLFILE_FAIL = "发送海关数据失败";

        /// <summary>
        /// Required-field texts for customs header data, one per field. MSG_REGFERNO_IS_NULL has
        /// the same wording as MSG_INORDER_INFER_NULL_ERROR except for the trailing punctuation
        /// mark.
        /// </summary>
        public const string MSG_TRUCKLICENSE_IS_NULL = "车牌号码不能为空";
        public const string MSG_TrafMode_IS_NULL = "运输方式代码不能为空";
        public const string MSG_TrafName_IS_NULL = "运输工具名称不能为空";
        public const string MSG_TradeCountry_IS_NULL = "贸易国别不能为空";
        public const string MSG_SONo_IS_NULL = "落货纸号不能为空";
        public const string MSG_Typer_IS_NULL = "录入员不能为空";
        public const string MSG_ICNo_IS_NULL = "IC卡入闸流水号不能为空";
        public const string MSG_REGFERNO_IS_NULL = "对应单证项号不能为空";
        public const string MSG_logisticCode_IS_NULL = "第三方物流公司代码不能为空";
        public const string MSG_OrignCountry_IS_NULL = "产销国地代码不能为空";
        public const string MSG_TRADENAME_IS_NULL = "经营单位不能为空";

        #region 收货
        /// <summary>
        /// Receiving checks. The carton count must be an integer, so 3 fits and 3.5 does not.
        /// Length, width, height, spec and unit weight must each be at least 0, repacked PCS must
        /// be greater than 0, and a mixed row must also be repacked.
        /// </summary>
        public const string MSG_CARTONS_IS_INT = "箱数必须为整数！";
        public const string MSG_SO_FIND_NOT_DATA = "没有这个SO号码！";
        public const string MSG_RECEIVE_LEN_NOT_LESS_THAN_ZERO = "长度必须大于等于0 !";
        public const string MSG_RECEIVE_WID_NOT_LESS_THAN_ZERO = "宽度必须大于等于0 !";
        public const string MSG_RECEIVE_HEIGHT_NOT_LESS_THAN_ZERO = "高度必须大于等于0 !";
        public const string MSG_RECEIVE_SPEC_NOT_LESS_THAN_ZERO = "规格必须大于等于0 !";
        public const string MSG_RECEIVE_UNITWEIGHT_NOT_LESS_THAN_ZERO = "单位重量必须大于等于0 !";
        public const string MSG_RECEIVE_PCS_IS_LESS_THAN_ZERO = "当为改包装时,PCS必须为大于0!";
        public const string MSG_FIXED_MUST_BE_PACKED = "当为混装时，必须为改包装!";
        /// <summary>
        /// A row already linked to an SO is locked against both edit and delete.
        /// MSG_RECEIVE_RECORD_SO_IN covers only the delete case.
        /// </summary>
        public const string MSG_ITEM_SO_IN = "该条记录已被SO关联，不能进行编辑和删除操作!";
        public const string MSG_INPUT_INVALID = "明细数据输入非法，请先改正!";
        public const string MSG_DETAIL_IS_EMPTY = "明细不能为空!";
        public const string Msg_Receive_HAVE_BLANK_LINE = "收货明细中含有空行!";
        public const string MSG_RECEIVE_RECORD_SO_IN = "该记录已经被SO关联，不能删除";
        #endregion

        #region Account管理
        /// <summary>
        /// From here on, the constants include screen titles (list, add, edit, find) as well as
        /// messages, starting with Account.
        /// </summary>
        public const string MSG_BASINFO_DELETE_SUCCESS = "删除成功";
        public const string MSG_BASEINFO_ACCOUNT = "Account列表";
        public const string MSG_BASEINFO_ACCOUNT_ADD = "添加Account";
        public const string MSG_BASEINFO_ACCOUNT_EIDT = "编辑Account";
        public const string MSG_BASEINFO_ACCOUNT_FIND = "查找Account";
        public const string MSG_BASEINFO_ACCOUNT_NULL = "Account不能为空！";
        public const string MSG_BASEINFO_ACCOUNT_CUSTOMER_NULL = "客户编码不能为空！";
        public const string MSG_BASEINFO_ACCOUNT_SAME = "存在相同的account，请重新输入！";
        #endregion  
        #region 基本信息管理
        /// <summary>
        /// This region stays open until the line after MSG_RECEIVE_SONO_EXIST. It therefore
        /// encloses the outbound, query, image, auto-number, tracking and report regions nested
        /// inside it, and collapsing it in an editor hides all of them. Most base-data entities get
        /// add, edit, search and list titles; warehouse has no search title.
        /// </summary>
        public const string MSG_BASEINFO_ADD_HSCODE = "添加商品编码";
        public const string MSG_BASEINFO_EDIT_HSCODE = "编辑商品编码";
        public const string MSG_SEARCH_HSCODE = "查询商品编码";
        public const string MSG_HSCODE_LIST = "商品编码列表";

        public const string MSG_CARRIER_LIST = "船公司列表";
        public const string MSG_BASEINFO_EDIT_CARRIER = "编辑船公司";
        public const string MSG_CARRIER_ADD_CARRIER = "添加船公司";
        public const string MSG_SEARCH_CARRIER = "查询船公司";

        public const string MSG_BASEINFO_ADD_CUSTOMER = "添加客户资料";
        public const string MSG_BASEINFO_EDIT_CUSTOMER = "编辑客户资料";
        public const string MSG_SEARCH_CUSTOMER = "查询客户资料";
        public const string MSG__CUSTOMER_List = "客户列表";

        
        public const string MSG_BASEINFO_ADD_FACTORY = "添加发货单位资料";
        public const string MSG_BASEINFO_EDIT_FACTORY = "编辑发货单位资料";
        public const string MSG_SEARCH_FACTORY = "查询发货单位资料";
        public const string MSG__FACTORY_List = "发货单位列表";

        public const string MSG_BASEINFO_ADD_Destination = "添加目的地资料";
        public const string MSG_BASEINFO_EDIT_Destination = "编辑目的地资料";
        public const string MSG_SEARCH_Destination = "查询目的地资料";
        public const string MSG_Destination_List = "目的地列表";

        public const string MSG_BASEINFO_ADD_EXCHANGERATE = "添加汇率资料";
        public const string MSG_BASEINFO_EDIT_EXCHANGERATE = "编辑汇率资料";
        public const string MSG_SEARCH_EXCHANGERATE = "查询汇率资料";
        public const string MSG_EXCHANGERATE_List = "币值管理列表";

        public const string MSG_BASEINFO_ADD_InType = "添加入仓方式资料";
        public const string MSG_BASEINFO_EDIT_InType = "编辑入仓方式资料";
        public const string MSG_SEARCH_InType = "查询入仓方式资料";
        public const string MSG_InType_List = "入仓方式列表";

        public const string MSG_BASEINFO_ADD_Package = "添加包装单位资料";
        public const string MSG_BASEINFO_EDIT_Package = "编辑包装单位资料";
        public const string MSG_SEARCH_Package = "查询包装单位资料";
        public const string MSG_Package_List = "包装单位列表";

        public const string MSG_BASEINFO_ADD_TradeType = "添加贸易方式资料";
        public const string MSG_BASEINFO_EDIT_TradeType = "编辑贸易方式资料";
        public const string MSG_SEARCH_TradeType = "查询贸易方式资料";
        public const string MSG_TradeType_List = "贸易方式列表";

        public const string MSG_BASEINFO_ADD_Port = "添加卸货港资料";
        public const string MSG_BASEINFO_EDIT_Port = "编辑卸货港资料";
        public const string MSG_SEARCH_Port = "查询卸货港资料";
        public const string MSG_Port_List = "卸货港列表";

        public const string MSG_BASEINFO_ADD_VoyVessel = "添加船名航次资料";
        public const string MSG_BASEINFO_EDIT_VoyVessel = "编辑船名航次资料";
        public const string MSG_SEARCH_VoyVessel = "查询船名航次资料";
        public const string MSG_VoyVessel_List = "船名航次列表";

        public const string MSG_BASEINFO_ADD_WareHouse = "添加仓库资料";
        public const string MSG_BASEINFO_EDIT_WareHouse = "编辑仓库资料";
        public const string MSG_WareHouse_List = "仓库列表";

        public const string MSG_BASEINFO_ADD_Lock = "添加锁定入仓单";
        public const string MSG_BASEINFO_EDIT_Lock = "编辑锁定入仓单";
        public const string MSG_Lock_List = "锁定入仓单列表";
        public const string MSG_SEARCH_Lock = "查询锁定入仓单";

        public const string MSG_UnLock_List = "解锁入仓单列表";
        public const string MSG_BASEINFO_ADD_UnLock = "添加解锁入仓单";
        public const string MSG_BASEINFO_EDIT_UnLock = "编辑解锁入仓单";
        public const string MSG_SEARCH_UnLock = "查询解锁入仓单";

        public const string MSG_DrawBack_List = "核销退税列表";
        public const string MSG_BASEINFO_ADD_DrawBack = "添加核销退税";
        public const string MSG_BASEINFO_EDIT_DrawBack = "编辑核销退税";
        public const string MSG_SEARCH_DrawBack = "查询核销退税";

        public const string MSG_InOrder_List = "入仓单列表";
        public const string MSG_BASEINFO_ADD_InOrder = "添加仓库订单";
        public const string MSG_BASEINFO_EDIT_InOrder = "编辑仓库订单";
        public const string MSG_SEARCH_InOrder = "查询仓库订单";

        public const string MSG_ReceiveOrder_List = "收货列表";
        public const string MSG_BASEINFO_ADD_ReceiveOrder = "添加收货信息";
        public const string MSG_BASEINFO_EDIT_ReceiveOrder = "编辑收货信息";
        public const string MSG_SEARCH_ReceiveOrder = "查询收货信息";

        /// <summary>
        /// MSG_FACTORYCODE_IS_NULL actually says the factory number does not exist. That is the
        /// same meaning as MSG_FACTORYCODE_IS_NOT_EXIST, with a different noun.
        /// MSG_FACTORYNAME_INPUT_EMPTY is the one that covers an empty entry.
        /// </summary>
        public const string MSG_FACTORYCODE_IS_NULL = "不存在该工厂编号";
        public const string MSG_FACTORYCODE_IS_NOT_EXIST = "不存在该发货单位编号";
        public const string MSG_FACTORYNAME_INPUT_EMPTY="发货单位不能为空";
        /// <summary>
        /// Several of these texts end in a continue question and fit ShowQuestion: a repeated SONO,
        /// differing currencies in the body, or clearing the table.
        /// </summary>
        public const string MSG_SONO_SAME = "此SONO已经存在，是否继续？";
        public const string MSG_INORER_CURRENCYCODE_NOT_SAME = "表体币制不一样，是否继续？";
        /// <summary>
        /// The SO-linking texts compare both sides. Inbound and received cartons and PCS must
        /// match. A split above the available amount is rejected, while a split below it only asks
        /// whether to continue. For example, 10 inbound cartons split as 12 give MSG_INNO_CARTONS,
        /// and split as 8 give MSG_INNO_CARTONS_LOW.
        /// </summary>
        public const string MSG_SOIN_IN_SO_CARON = "入仓与收货的箱数不一致！";
        public const string MSG_SOIN_IN_SO_PCS = "入仓与收货的PCS不一致！";
        public const string MSG_SOIN_HAVE_DATA = "该操作将清空表中已存在的数据，是否继续？";
        public const string MSG_OUTDETAIL_HAVE_DATA = "此SO NO已经出仓，不能修改！";
        public const string MSG_SO_IN_CHOOSE_INNO = "请先选择入仓项！";
        public const string MSG_SOIN_TYPE_WRONG = "包装类型不一致,请重新选择";
        public const string MSG_INNO_PCS = "入仓单中被分的PCS过大,请重新输入！";
        public const string MSG_INNO_CARTONS = "入仓单中被分的箱数过大,请重新输入！";
        public const string MSG_INNO_PCS_LOW = "入仓单中的PCS没有分完是否继续！";
        public const string MSG_INNO_CARTONS_LOW = "入仓单中的箱数没有分完是否继续！";
        public const string MSG_RECEIVE_PCS_LOW = "SO中的PCS没有分完是否继续";
        public const string MSG_RECEIVE_CARTONS_LOW="SO中的箱数没有分完是否继续";
        public const string MSG_RECEIVE_PCS = "SO中被分的PCS过大,请重新输入!";
        public const string MSG_RECEIVE_CARTONS = "SO中被分的箱数过大,请重新输入!";
        public const string MSG_INNO_STRING = "查询条件不能为空！";
        public const string MSG_SO_IN_CARTONS_NULL = "该行是混装，箱数不能小于等于0！";
        public const string MSG_SO_IN_SONO = "SO不能为空！";
        public const string MSG_SO_IN_RECEIVENO_NULL = "收货项不能为空！";
        public const string MSG_SO_IN_LINK="此SO NO已经出仓，不能修改！";
        public const string MSG_SO_IN_PCS_NULL = "改包装项中PCS不可以小于等于0！";
        public const string MSG_SO_IN_DETAIL_NULL = "明细表中没有数据不能保存！";
        /// <summary>
        /// A link to an inbound list is refused in three states: not yet reviewed by customs,
        /// cancelled, or locked. A locked inbound list in the table also blocks the outbound
        /// operation.
        /// </summary>
        public const string MSG_ORDER_NO_IS_ACCEPT = "这个入仓单海关没有审核，不能进行关联！";
        public const string MSG_ORDER_NO_IS_CANCEL = "这个入仓单已经做废，不能进行关联！";
        public const string MSG_ORDER_NO_IS_LOCKED = "这个入仓单已被锁定，不能进行关联！";
        public const string MSG_ORDER_NO_IS_LOCKED_OUTORDER = "表中存在被锁定的入仓单，所以不能进行出仓操作！";
        public const string MSG_ORDER_NO_IS_OUT = "该行数据已经出仓，不能进行删除！";
        public const string MSG_ORDER_NO_IS_OUT_MAKE = "该行数据已经出仓，不能进行编辑！";
        public const string MSG_SO_IN_NULL_ROW = "SO关联中含有空行！";
        public const string MSG_ORDER_NO_IS_MIXED = "该行是混装并且不是改包装，所以不能进行编辑！";
        public const string MSG_SO_IN_NULL = "剩余件数和pcs都为空，不能在进行关联！";
        public const string MSG_GVSO_IN_NULL = "数据为空，不能保存！";
        #region 出仓
        /// <summary>
        /// MSG_OUTORDER_TRANSFERTIME_ERRPR says sending to customs failed, with the same wording as
        /// MSG_OUTORDER_SEND_CUSTOM_ERROR. MSG_OUTORDER_SAVEOK_SEND_ERROR covers the partial case
        /// where the local save succeeded and only the send failed, so only a resend is asked for.
        /// </summary>
        public const string MSG_OUTORDER_TRANSFERTIME_ERRPR = "发送海关数据失败！";
        public const string MSG_OUTORDER_IS_NULL_ROW = "入仓明细中含有空行！";
        public const string MSG_OUTORDER_IS_ACCEPTE = "这个仓单海关已经通过，不能够修改！";
        public const string MSG_OUTORDER_IS_CANCEL = "这个仓单已经被海关作废！";
        public const string MSG_OUTORDER_NO_DATA = "没有可编辑的记录！";
        public const string MSG_OUTORDER_EXIST_CLPNO = "已经存在这个CLP NO,请重新输入！";
        public const string MSG_OUTORDER_INSERT_SUCC = "新增出仓清单成功！";
        public const string MSG_OUTORDER_UPDATE_SUCC = "编辑出仓清单成功！";
        public const string MSG_OUTORDER_SEND_CUSTOM_SUCCESS = "发送海关数据成功！";
        public const string MSG_OUTORDER_SEND_CUSTOM_ERROR = "发送海关数据失败！";
        public const string MSG_OUTORDER_SAVEOK_SEND_ERROR = "保存本地成功，但是发送海关失败，请重新发送！";
        public const string MSG_OUTORDER_CANNOT_SEND_CUSTOM = "发送海关失败，请重新发送！";
        public const string MSG_OUTORDER_INSERT_ERROR = "新增出仓清单失败！";
        public const string MSG_OUTORDER_UPDATE_ERROR = "编辑出仓清单失败！";
        public const string MSG_OUTORDER_IS_ACCEPT = "出仓清单海关已确认，不可以修改！";
        public const string MSG_OUTORDER_PCS_OVER = "PCS超出，请重新填写！";
        public const string MSG_OUTORDER_CARTONS_OVER = "箱数超出，请重新输入！";
        public const string MSG_OUTORDER_PCS_OVER_SOIN = "PCS项超过关联的PCS，请重新输入！";
        public const string MSG_OUTORDER_CARONTS_OVER_SOIN = "箱数项超过关联的箱数，请重新输入！";
        public const string MSG_OUTORDER_MIX_CARTONS = "当存在相同的混装编码时，此件数应该为0！";
        public const string MSG_OUTORDER_MIX_CARTONS_ZERO = "箱数不能小于等于0！";
        public const string MSG_OUTORDER_REPACK_PCS_LOW_ZERO = "改包装时PCS不能小于等于0！";
        public const string MSG_OUTORDER_MIX_CARTONS_NULL = "箱数不能为空！";
        public const string MSG_OUTORDER_MIX_CARTONS_ERROR = "输入的格式不正确！";
        /// <summary>
        /// An overwrite question for an outbound list that has already been sent.
        /// MSG_OUTORDER_INNO_SMALL instead blocks sending when customs already holds a larger
        /// number.
        /// </summary>
        public const string MSG_OUTORDER_EXISTS = "已经发送该出仓清单，是否覆盖！";
        public const string MSG_OUTORDER_INNO_SMALL = "海关数据库中存在比这个入仓单号大的数据，不能发送，请通知管理员！";
        public const string MSG_OUTORDER_DETAIL_NULL = "出仓明细不能为空！";
        public const string MSG_OUTORDER_QTY_LOW_ZERO = "数据不能小于0！";
        public const string MSG_OUTORDER_SELECT_SONO = "请选择SO项！";
        public const string MSG_OUTORDER_SONO_EXIST = "不存在这个SONO，请重新输入！";
        public const string MSG_SEAL_NO_IS_NULL = "封条号不能为空！";
        public const string MSG_CustomsZone_ISNULL = "口岸不能为空！";
        public const string MSG_DISCHARGEPORT_IS_NULL = "卸货港不能为空！";
        public const string MSG_OUT_TYPE_IS_NULL = "出仓方式不能为空！";
        public const string MSG_DESTITION_IS_NULL = "目的地不能为空！";
        public const string MSG_lupVoyage_IS_NULL = "船名航次不能为空！";
        public const string MSG_COUNTRY_IS_NULL = "出口国别不能为空！";
        public const string MSG_CLP_NO_IS_NULL = "CLP NO不能为空！";
        public const string MSG_PCS_IS_DECIMAL = "PCS项只能为数字！";
        public const string MSG_CONTAINER_IS_NULL = "柜号不能为空！";
        public const string MSG_OUT_SONO_NULL = "SONO不能为空！";
        public const string MSG_OUT_INNO_NULL = "明细表中有空行，不能保存！";
        public const string MSG_OUT_ORDER_BEFOR_SAVE = "请先保存数据再发送海关！";
        /// <summary>
        /// For this truck type, both the driver book and the plate number are required together.
        /// </summary>
        public const string MSG_DRIVETBOOK_TRUCKLIENSE="当为中港车时，司机本，车牌不可以为空！";
        public const string MSG_OUT_DETAIL_PCS_ZERO = "明细表中，改包装项PCS不能小于等于0！";
        public const string MSG_OUT_DETAIL_CARONT_ZERO = "明细表中，非改包装项箱数不能小于等于0！";
        public const string MSG_BLNO_OUTNO_IS_NOT_EXIST = "这个出仓单号不存在，请重新输入！";
        public const string MSG_BLNO_SAVE_SUCCESS = "保存提运单号成功！";
        public const string MSG_BLNO_SAVE_ERROR = "保存提运单号失败！";
        public const string MSG_OUTORDER_ROW_SELECT_ERROR = "此行已经存在数据，不可以修改，如需修改请先删除此行！";
        public const string MSG_SO_IN_NOT_EDIT = "此行不可编辑！";
        public const string MSG_OUTORDER_TRANSFER_TOOL="运输工具不能为空！";
        public const string MSG_OUTORDER_TruckLiense="车牌号不能为空！";
        public const string MSG_OUTORDER_DriverBookNo="司机本不能为空！";
        public const string MSG_OUTORDER_lupVessel = "船名不能为空！";
        public const string MSG_OUTORDER_Voyage = "航次不能为空！";
        /// <summary>
        /// The container number must be 11 characters, so a 10-character entry matches this
        /// message.
        /// </summary>
        public const string MSG_OUTORDER_CONTAINERNO_LOW = "柜号必须为11为字符！";
        public const string MSG_OUTORDER_TrafMode = "运输方式不能为空！";
        public const string MSG_OUTORDER_TrafName = "运输工具不能为空！";
        public const string MSG_OUTORDER_TradeCountry = "贸易国别不能为空！";
        public const string MSG_OUTORDER_TradeCode = "贸易方式不能为空！";
        public const string MSG_OUTORDER_TRUCKLICESE = "车牌号不能为空！";
        public const string MSG_OUTORDER_TYPER = "录入员不能为空！";
        public const string MSG_OUTORDER_ICNO = "IC卡入闸号不能为空！";
        public const string MSG_OUTORDER_READ_FILE_ERROR = "读取文件失败，请与管理员联系！";
        public const string MSG_OUTORDER_READ_CUST_DATABASE_ERROR = "读取海关数据库失败！";
        public const string MSG_CHOSS_MIXED_ERROR = "你不能选择这一项！";
        /// <summary>
        /// The help-file text names the manual file literally. Renaming that file means editing
        /// this text as well.
        /// </summary>
        public const string MSG_HELP_NOT_FIND = "未找到指定的文件：ESWS操作手册.chm";
        #endregion

        #region 出入仓查询
        public const string MSG_INOUTFIND_INITEMNO = "请输入入仓项！";
        public const string MSG_INOUTFIND_INNO = "请输入入仓编号！";
        #endregion

        #region 图片信息
        public const string MSG_INFORMAION_FILENAME_ERROR = "生成文件名失败,请与管理员联系!";
        public const string MSG_INFORMATION_SAVE_FILE = "连接文件服务器失败，请与管理员联系！";
        public const string MSG_INFORMATION_CUSTS_ERROR = "读取文件失败，请与管理员联系！";
        public const string MSG_INFOMATION_vehiclecc = "吨车载重量只能为数字！";
        /// <summary>
        /// MSG_INFORMATION_TradeName holds a fixed name, not a prompt, unlike the constants around
        /// it.
        /// </summary>
        public const string MSG_INFORMATION_TradeName = "样本商贸集团";
        /// <summary>
        /// Ton-truck load rules: the load must be numeric and must not be empty when goods leave by
        /// ton truck.
        /// </summary>
        public const string MSG_INFORMATION_SizeTypeVeh = "当为吨车出时，吨车载重量不能为空，和字符！";
        public const string MSG_INFORMATION_RefgNo = "单证项号不能为空！";
        /// <summary>
        /// A reference-document pair. With several declarations, the body declaration number is
        /// required; with a single one, it must be empty.
        /// </summary>
        public const string MSG_INFORMATION_REFERDOC = "当对应多个报关单时，表体报关单号不能为空！";
        public const string MSG_INFORMATION_REFERDOC_NULL = "当对应一份报关单时，表体报关单必须为空！";
        public const string MSG_INFORMATION_EXIST_FILE_ERROR = "已经存在这个文件,不能保存，请与管理员联系!";        
        #endregion

        #region 自动计算
        /// <summary>
        /// Auto-numbering outcomes. MSG_INNO_IS_NOT_CREATE blocks sending an inbound list to
        /// customs before its number has been generated.
        /// </summary>
        public const string MSG_INFORMATION_CREAT_OUTNO_SUCC = "生成出仓单号成功！";
        public const string MSG_INFORMATION_CREAT_OUTNO_ERROR = "生成出仓单号失败，请与管理员联系！";
        public const string MSG_INFORMATION_CREAT_INNO_ERROR = "生成入仓单号失败，请与管理员联系！";
        public const string MSG_INFORMATION_CREAT_INNO_SUCC = "生成入仓单号成功！";
        public const string MSG_INNO_IS_NOT_CREATE = "未生成入仓单号的入仓单不能发送给海关！";
        #endregion

        #region 入仓单状态跟踪查询
        public const string MSG_COPY_INNO_ERROR = "输入编号错误，此单以存在数据！";
        public const string MSG_CLPNO_EXIST = "已经存在此CLPNO！";
        /// <summary>
        /// Asks whether to continue the outbound operation for a list confirmed on the same day, so
        /// it fits ShowQuestion. MSG_DUE_CARGO reports overdue goods in the warehouse.
        /// </summary>
        public const string MSG_OUTTIME_CUSTOMTIME = "当天确认的单不能出仓，是否继续？";
        public const string MSG_CUST_RETURN = "单证编号输入错误";
        public const string MSG_DUE_CARGO = "仓库中存在超期货物！";
        #endregion
        #region 报表中
        /// <summary>
        /// Report texts for a wrong query condition, a browsing error, and nothing to preview.
        /// </summary>
        public const string MSG_REPORT_ERROR = "数据错误，请重新选择查询条件！";
        public const string MSG_VIEW_ERROR = "浏览数据错误！";
        public const string MSG_REOPOT_NOT_DATA = "没有数据可以预览！";
        #endregion
        /// <summary>
        /// Two SONO guards. One refuses to change an SONO that already appears in the link table.
        /// The other refuses to save a receive record whose SONO already exists.
        /// </summary>
        public const string MSG_SOIN_SONO = "关联表中存在这个sono号码，所以不能修改sono！";
        public const string MSG_RECEIVE_SONO_EXIST = "收货记录中已经存在这个sono，不能进行保存！";
        #endregion

        #region 消息框
        /// <summary>
        /// Shows the text with the Warning icon, a single OK button and a fixed caption. The call
        /// is modal and returns once the user dismisses the box.
        /// </summary>
        public static void ShowWarning(string WarningMsg)
        {
            MessageBox.Show(WarningMsg, "警告信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Works like ShowWarning but uses the Error icon and its own caption. It suits failures
        /// such as connection or save errors rather than input hints.
        /// </summary>
        public static void ShowError(string ErrorMsg)
        {
            MessageBox.Show(ErrorMsg, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Uses the Information icon and caption, which suits the success texts such as the SUCC
        /// constants.
        /// </summary>
        public static void ShowInfo(string InfoMsg)
        {
            MessageBox.Show(InfoMsg, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Offers Yes and No buttons and returns true only when the result is DialogResult.Yes; any
        /// other result returns false. Callers should treat false as not proceeding. For
        /// MSG_ARE_SURE, a true result means the user confirmed the delete.
        /// </summary>
        public static bool ShowQuestion(string QuestionMsg)
        {
            if (MessageBox.Show(QuestionMsg, "询问信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                return true;
            else
                return false;
        }
        #endregion

    }
}
