/*
 * Carries shipment data in memory: OutOrder holds the header of one outbound shipment, and
 * OutDetail holds one goods line. Neither class has ORM attributes or logic; each is a set of
 * fields behind get/set properties, filled through setters or through one of several long
 * positional constructors. Each constructor fills a different subset of fields, and every field it
 * skips keeps its C# default: null for strings, 0 for numbers, false for flags, DateTime.MinValue
 * for dates and Guid.Empty for the GUID. Totals on OutOrder are stored as given and are never
 * derived from OutDetail lines.
 */
using System;

namespace DataBase.Common
{
	/// <summary>
	/// 出货单内容
	/// </summary>
	public class OutOrder
	{
		#region Privated variable..
		/// <summary>
		/// Of the constructors, only the 40-argument one sets _SENDER through _STATUS, and only the
		/// 36-, 53- and 55-argument ones set _VesselCode, _CustomsVesselDate and _DepartureDate;
		/// the rest stay at their defaults unless a setter assigns them.
		/// </summary>
		private string _SENDER;	//发出方（手册统一编号）
		private string _RECEIVER;	//接收方（海关关区代码）
		private DateTime _SEND_DATE;	//发送时间
		/// <summary>
		/// A free string; nothing in this class limits it to the two letters its note lists, and
		/// _Typer is a separate field with a similar note.
		/// </summary>
		private string _TYPE;	//发送类别I）进口；E）出口
		private string _BILL_TYPE;	//提单类型M：主单；H：分单
		private string _STATUS;	//处理状态
		private string _VesselCode;	//海关船名代码
		private DateTime _CustomsVesselDate;	//海关船来船日期
		private DateTime _DepartureDate;	//出口离关船舶日期

		/// <summary>
		/// Every parameterized constructor sets _OutNo; _ReferDoc, despite the same note, is its
		/// own field, and the 36-argument constructor leaves it null.
		/// </summary>
		private string _OutNo;	//出货单号
		private string _CLPNo;	//客户提单号
		/// <summary>
		/// Of the constructors, only the 36-, 53- and 55-argument ones set this DateTime. The
		/// 40-argument one stores the date as text in _OutDateString instead, and nothing converts
		/// between the two.
		/// </summary>
		private DateTime _OutDate;	//出货日期
		private string _CustomsDeclarationNo;	//海关申报编号
		private string _CustomsZoneCode;	//进出口海关关区代码
		private string _VoyageVessel;	//进出境运输工具查验航次
		private string _BookingNo;	//订舱单号
		private string _CountryCode;	//起运国代码
		private string _DischargePortCode;	//装货港代码
		private string _DestinationCode;	//目的地代码
		private string _OutTypeCode;	//出货方式代码
		private string _TruckLiense;	//卡车牌照
		private string _DriverBookNo;	//司机簿号
		private string _ContainerNo;	//货柜号码
		private string _SizeType;	//货柜尺码类型
		/// <summary>
		/// _ContainerQty comes only from the 36-, 53- and 55-argument constructors, while _TEUs and
		/// _CtnQty come from the 40-, 53- and 55-argument ones; no code here keeps these three
		/// counts in step.
		/// </summary>
		private int _ContainerQty;	//货柜数量
		private string _SealNo;	//货柜封条
		/// <summary>
		/// Decimal carton total, separate from the int _TatalCartonsInt; the constructors fill one
		/// or the other, never both.
		/// </summary>
		private decimal _TotalCartons;	//总包装件数
		private decimal _TotalCBM;	//总体积（立方米）
		private decimal _TotalGrossWeight;	//总毛重（公斤）
		private decimal _TotalNetWeight;	//总净重（公斤）
		private decimal _TotalValue;	//总货值
		private string _CurrencyCode;	//币种代码
		private DateTime _DeclareDate;	//报关日期
		/// <summary>
		/// Both flags start false, and only the 36-, 53- and 55-argument constructors take them, so
		/// an order built by the 40-argument or empty constructor reads as not sent and not
		/// accepted.
		/// </summary>
		private bool _Is_Send;	//是否发送
		private DateTime _TransferTime;		//发送时间
		private string _CustomerCode;	//客户代码
		private bool _Is_Accepted;	//海关是否接受
		private DateTime _CustomsDate;	//海关接受日期
		private string _WHCode;	//仓库代码
		private string _UserId;	//用户代码
		private string _Remark;	//备注
		/// <summary>
		/// Guid.Empty until a 36-, 53- or 55-argument constructor or the setter supplies a value;
		/// nothing here generates one.
		/// </summary>
		private Guid _GUID;	//GUID
		private string _ReferDoc;	//出货单号
		private string _TradeName;	//收发货人企业名称
		private string _TrafMode;	//运输工具类型
		private string _TrafName;	//运输工具名称
		private string _TradeCountry;	//贸易国别
		private string _TradeCode;	//备案号
		private string _ReceiverName;	//收货单位名称
		private int _TEUs;	//集装箱个数
		private int _CtnQty;	//集装箱数量
		private decimal _Vehiclecc;	//小车数量
		/// <summary>
		/// Kept as a string rather than a bool, so whatever text a caller stores is returned
		/// unchanged.
		/// </summary>
		private string _IsEdit;	//确实是否被修改过
		private string _TransDoc;	//有关本次运输的许可/批准证件编号1
		private string _SpecialNo;	//关税优惠证明号
		private string _Typer;	//类型
		private string _ICNo;	//IC卡号
		private string _CustomCode;
		/// <summary>
		/// Also a string. _CustomCode and _LOCKNO are filled by the 40-argument constructor alone
		/// among the constructors.
		/// </summary>
		private string _Is_Drawback;
		private int		_LOCKNO;
        /// <summary>
        /// Among the constructors, only the 53- and 55-argument ones set this.
        /// </summary>
        private string _CarrierCode; 

		/// <summary>
		/// _OutDateString, _VehicleccString and _TatalCartonsInt are the text and int forms used by
		/// the 40-argument constructor, standing beside _OutDate, _Vehiclecc and _TotalCartons;
		/// _XmlOutName has no counterpart.
		/// </summary>
		private string _OutDateString;	//出货日期
		private string _VehicleccString;	//小车数量
		private string _XmlOutName;
		private int _TatalCartonsInt;	//总包装件数

        /// <summary>
        /// Set only by the 55-argument constructor or the setters; _PickupPlace is read and written
        /// through the property named PickPlace.
        /// </summary>
        private string _ReturnPlace;
        private string _PickupPlace;

		#endregion
		/// <summary>
		/// Leaves every field at its default, so an order built this way holds only what setters
		/// later assign.
		/// </summary>
		public OutOrder()
		{}

		#region  Structor..
		/// <summary>
		/// 内部使用的构造函数，用以存储xml的出货单数据
		/// </summary>
		/// <param name="_SENDER"></param>
		/// <param name="_RECEIVER"></param>
		/// <param name="_SEND_DATE"></param>
		/// <param name="_TYPE"></param>
		/// <param name="_BILL_TYPE"></param>
		/// <param name="_STATUS"></param>
		/// <param name="_CustomCode"></param>
		/// <param name="_ReferDoc"></param>
		/// <param name="_OutNo"></param>
		/// <param name="_OutTypeCode"></param>
		/// <param name="_TatalCartonsInt"></param>
		/// <param name="_TotalGrossWeight"></param>
		/// <param name="_TotalNetWeight"></param>
		/// <param name="_TotalValue"></param>
		/// <param name="_CustomsZoneCode"></param>
		/// <param name="_OutDateString"></param>
		/// <param name="_TradeName"></param>
		/// <param name="_TrafMode"></param>
		/// <param name="_TrafName"></param>
		/// <param name="_TradeCountry"></param>
		/// <param name="_Is_Drawback"></param>
		/// <param name="_TradeCode"></param>
		/// <param name="_ReceiverName"></param>
		/// <param name="_DriverBookNo"></param>
		/// <param name="_TruckLiense"></param>
		/// <param name="_CountryCode"></param>
		/// <param name="_SizeType"></param>
		/// <param name="_TEUs"></param>
		/// <param name="_CtnQty"></param>
		/// <param name="_VehicleccString"></param>
		/// <param name="_Remark"></param>
		/// <param name="_CurrencyCode"></param>
		/// <param name="_IsEdit"></param>
		/// <param name="_TransDoc"></param>
		/// <param name="_SpecialNo"></param>
		/// <param name="_TYPER"></param>
		/// <param name="_ContainerNo"></param>
		/// <param name="_LOCKNO"></param>
		/// <param name="_ICNo"></param>
		/// <param name="_XmlOutName"></param>
		public OutOrder(
			string _SENDER,	//发出方（手册统一编号）
			string _RECEIVER,	//接收方（海关关区代码）
			DateTime _SEND_DATE,	//发送时间
			string _TYPE,	//发送类别I）进口；E）出口
			string _BILL_TYPE,	//提单类型M：主单；H：分单
			string _STATUS,	//处理状态
			string _CustomCode,
			string _ReferDoc,	//出货单号
			string _OutNo,	//出货单号
			string _OutTypeCode,	//出货方式代码
			int _TatalCartonsInt,	//总包装件数
			decimal _TotalGrossWeight,	//总毛重（公斤）
			decimal _TotalNetWeight,	//总净重（公斤）
			decimal _TotalValue,	//总货值
			string _CustomsZoneCode,	//进出口海关关区代码
			string _OutDateString,	//出货日期
			string _TradeName,	//收发货人企业名称
			string _TrafMode,	//运输工具类型
			string _TrafName,	//运输工具名称
			string _TradeCountry,	//贸易国别
			string _Is_Drawback,
			string _TradeCode,	//备案号
			string _ReceiverName,	//收货单位名称
			string _DriverBookNo,	//司机簿号
			string _TruckLiense,	//卡车牌照
			string _CountryCode,	//起运国代码
			string _SizeType,	//货柜尺码类型
			int _TEUs,	//集装箱个数
			int _CtnQty,	//集装箱数量
			string _VehicleccString,	//小车数量
			string _Remark,	//备注
			string _CurrencyCode,	//币种代码
			string _IsEdit,	//确实是否被修改过
			string _TransDoc,	//有关本次运输的许可/批准证件编号1
			string _SpecialNo,	//关税优惠证明号
			string _TYPER,	//出口（E）进口（I）
			string _ContainerNo,	//货柜号码
			int		_LOCKNO,
			string _ICNo,	//IC卡号
			string _XmlOutName
			)
		{
			// Arguments are positional and mostly strings, so swapping two codes in a call still
			// compiles and puts them in the wrong fields. Each line is a plain field store, so the
			// order of these assignments has no effect.
			this._XmlOutName=_XmlOutName;

			this._SENDER=_SENDER;
			this._RECEIVER=_RECEIVER;
			this._SEND_DATE=_SEND_DATE;
			this._TYPE=_TYPE;
			this._BILL_TYPE=_BILL_TYPE;
			this._STATUS=_STATUS;
			this._CustomCode=_CustomCode;
			this._ReferDoc=_ReferDoc;
			this._OutNo=_OutNo;
			this._OutTypeCode=_OutTypeCode;
			// The carton count arrives as an int: passing 120 sets TatalCartonsInt to 120, while
			// TotalCartons keeps reading 0.
			this._TatalCartonsInt=_TatalCartonsInt;
			this._TotalGrossWeight=_TotalGrossWeight;
			this._TotalNetWeight=_TotalNetWeight;
			this._TotalValue=_TotalValue;
			this._CustomsZoneCode=_CustomsZoneCode;
			// Only the text date is kept, so OutDate reads DateTime.MinValue for orders built
			// here; nothing in this class parses OutDateString.
			this._OutDateString=_OutDateString;
			this._TradeName=_TradeName;
			this._TrafMode=_TrafMode;
			this._TrafName=_TrafName;
			this._TradeCountry=_TradeCountry;
			this._Is_Drawback=_Is_Drawback;
			this._TradeCode=_TradeCode;
			this._ReceiverName=_ReceiverName;
			this._DriverBookNo=_DriverBookNo;
			this._TruckLiense=_TruckLiense;
			this._CountryCode=_CountryCode;
			this._SizeType=_SizeType;
			this._TEUs=_TEUs;
			this._CtnQty=_CtnQty;
			// Likewise text only: Vehiclecc stays 0 for orders built through this constructor.
			this._VehicleccString=_VehicleccString;
			this._Remark=_Remark;
			this._CurrencyCode=_CurrencyCode;
			this._IsEdit=_IsEdit;
			this._TransDoc=_TransDoc;
			this._SpecialNo=_SpecialNo;
			// The upper-case parameter _TYPER feeds _Typer, which the Typer property returns.
			this._Typer=_TYPER;
			this._ContainerNo=_ContainerNo;
			// _LOCKNO is an int, so an order built by any other constructor reports 0 here.
			this._LOCKNO=_LOCKNO;
			this._ICNo=_ICNo;
		}
		#endregion
		/// <summary>
		/// 带仓库代码的构造函数
		/// </summary>
		public OutOrder(
			string _OutNo,	//出货单号
			string _CLPNo,	//客户提单号
			DateTime _OutDate,	//出货日期
			string _CustomsDeclarationNo,	//海关申报编号
			string _CustomsZoneCode,	//进出口海关关区代码
			string _VoyageVessel,	//进出境运输工具查验航次
			string _BookingNo,	//订舱单号
			string _CountryCode,	//起运国代码
			string _DischargePortCode,	//装货港代码
			string _DestinationCode,	//目的地代码
			string _OutTypeCode,	//出货方式代码
			string _TruckLiense,	//卡车牌照
			string _DriverBookNo,	//司机簿号
			string _ContainerNo,	//货柜号码
			string _SizeType,	//货柜尺码类型
			int _ContainerQty,	//货柜数量
			string _SealNo,	//货柜封条
			decimal _TotalCartons,	//总包装件数
			decimal _TotalCBM,	//总体积（立方米）
			decimal _TotalGrossWeight,	//总毛重（公斤）
			decimal _TotalNetWeight,	//总净重（公斤）
			decimal _TotalValue,	//总货值
			string _CurrencyCode,	//币种代码
			DateTime _DeclareDate,	//报关日期
			bool _Is_Send,	//是否发送
			DateTime _TransferTime,		//发送时间
			string _CustomerCode,	//客户代码
			bool _Is_Accepted,	//海关是否接受
			DateTime _CustomsDate,	//海关接受日期
			string _WHCode,	//仓库代码
			string _UserId,	//用户代码
			string _Remark,	//备注
			string _VesselCode,	//海关船名代码
			DateTime _CustomsVesselDate,	//海关船来船日期
			DateTime _DepartureDate,	//出口离关船舶日期
			Guid _GUID,	//GUID
			string _ReferDoc,	//出货单号
			string _TradeName,	//收发货人企业名称
			string _TrafMode,	//运输工具类型
			string _TrafName,	//运输工具名称
			string _TradeCountry,	//贸易国别
			string _TradeCode,	//备案号
			string _ReceiverName,	//收货单位名称
			int _TEUs,	//集装箱个数
			int _CtnQty,	//集装箱数量
			decimal _Vehiclecc,	//小车数量
			string _IsEdit,	//确实是否被修改过
			string _TransDoc,	//有关本次运输的许可/批准证件编号1
			string _SpecialNo,	//关税优惠证明号
			string _Typer,	//类型
			string _ICNo,	//IC卡号
			string _Is_Drawback,
			string _CarrierCode
			)
		{
            // Sets the 36 fields of the 36-argument constructor plus the 17 fields from ReferDoc
            // to CarrierCode. _SENDER through _STATUS, _CustomCode, _LOCKNO, the text forms and
            // the two places stay at their defaults.
            this._CarrierCode = _CarrierCode;
			this._Is_Drawback=_Is_Drawback;
			this._OutNo=_OutNo;
			this._CLPNo=_CLPNo;
			this._OutDate=_OutDate;
			this._CustomsDeclarationNo=_CustomsDeclarationNo;
			this._CustomsZoneCode=_CustomsZoneCode;
			this._VoyageVessel=_VoyageVessel;
			this._BookingNo=_BookingNo;
			this._CountryCode=_CountryCode;
			this._DischargePortCode=_DischargePortCode;
			this._DestinationCode=_DestinationCode;
			this._OutTypeCode=_OutTypeCode;
			this._TruckLiense=_TruckLiense;
			this._DriverBookNo=_DriverBookNo;
			this._ContainerNo=_ContainerNo;
			this._SizeType=_SizeType;
			this._ContainerQty=_ContainerQty;
			this._SealNo=_SealNo;
			// The decimal carton total is kept as passed, so a value such as 12.5 survives;
			// TatalCartonsInt is left at 0.
			this._TotalCartons=_TotalCartons;
			this._TotalCBM=_TotalCBM;
			this._TotalGrossWeight=_TotalGrossWeight;
			this._TotalNetWeight=_TotalNetWeight;
			this._TotalValue=_TotalValue;
			this._CurrencyCode=_CurrencyCode;
			this._DeclareDate=_DeclareDate;
			// Send and acceptance state come straight from the caller. Nothing checks them against
			// _TransferTime or _CustomsDate, so a true flag can sit beside a DateTime.MinValue
			// date.
			this._Is_Send=_Is_Send;
			this._TransferTime=_TransferTime;
			this._CustomerCode=_CustomerCode;
			this._Is_Accepted=_Is_Accepted;
			this._CustomsDate=_CustomsDate;
			this._WHCode=_WHCode;
			this._UserId=_UserId;
			this._Remark=_Remark;
			this._VesselCode=_VesselCode;
			this._CustomsVesselDate=_CustomsVesselDate;
			this._DepartureDate=_DepartureDate;
			this._GUID=_GUID;
			this._ReferDoc=_ReferDoc;
			this._TradeName=_TradeName;
			this._TrafMode=_TrafMode;
			this._TrafName=_TrafName;
			this._TradeCountry=_TradeCountry;
			this._TradeCode=_TradeCode;
			this._ReceiverName=_ReceiverName;
			this._TEUs=_TEUs;
			this._CtnQty=_CtnQty;
			// Vehiclecc is stored as a decimal here, while VehicleccString stays null.
			this._Vehiclecc=_Vehiclecc;
			this._IsEdit=_IsEdit;
			this._TransDoc=_TransDoc;
			this._SpecialNo=_SpecialNo;
			this._Typer=_Typer;
			this._ICNo=_ICNo;
		}
		/// <summary>
		/// Builds an order from the core shipment, customs and warehouse fields only; ReferDoc, the
		/// trade and transport names, TEUs, CtnQty, Vehiclecc, the text flags, CarrierCode and both
		/// places stay null or 0.
		/// </summary>
		public OutOrder(
			string _OutNo,	//出货单号
			string _CLPNo,	//客户提单号
			DateTime _OutDate,	//出货日期
			string _CustomsDeclarationNo,	//海关申报编号
			string _CustomsZoneCode,	//进出口海关关区代码
			string _VoyageVessel,	//进出境运输工具查验航次
			string _BookingNo,	//订舱单号
			string _CountryCode,	//起运国代码
			string _DischargePortCode,	//装货港代码
			string _DestinationCode,	//目的地代码
			string _OutTypeCode,	//出货方式代码
			string _TruckLiense,	//卡车牌照
			string _DriverBookNo,	//司机簿号
			string _ContainerNo,	//货柜号码
			string _SizeType,	//货柜尺码类型
			int _ContainerQty,	//货柜数量
			string _SealNo,	//货柜封条
			decimal _TotalCartons,	//总包装件数
			decimal _TotalCBM,	//总体积（立方米）
			decimal _TotalGrossWeight,	//总毛重（公斤）
			decimal _TotalNetWeight,	//总净重（公斤）
			decimal _TotalValue,	//总货值
			string _CurrencyCode,	//币种代码
			DateTime _DeclareDate,	//报关日期
			bool _Is_Send,	//是否发送
			DateTime _TransferTime,		//发送时间
			string _CustomerCode,	//客户代码
			bool _Is_Accepted,	//海关是否接受
			DateTime _CustomsDate,	//海关接受日期
			string _WHCode,	//仓库代码
			string _UserId,	//用户代码
			string _Remark,	//备注
			string _VesselCode,	//海关船名代码
			DateTime _CustomsVesselDate,	//海关船来船日期
			DateTime _DepartureDate,	//出口离关船舶日期
			Guid _GUID	//GUID
			)
		{
			// Makes the same 36 assignments as the 53-argument constructor, so the two produce
			// equal core fields for equal arguments.
			this._OutNo=_OutNo;
			this._CLPNo=_CLPNo;
			this._OutDate=_OutDate;
			this._CustomsDeclarationNo=_CustomsDeclarationNo;
			this._CustomsZoneCode=_CustomsZoneCode;
			this._VoyageVessel=_VoyageVessel;
			this._BookingNo=_BookingNo;
			this._CountryCode=_CountryCode;
			this._DischargePortCode=_DischargePortCode;
			this._DestinationCode=_DestinationCode;
			this._OutTypeCode=_OutTypeCode;
			this._TruckLiense=_TruckLiense;
			this._DriverBookNo=_DriverBookNo;
			this._ContainerNo=_ContainerNo;
			this._SizeType=_SizeType;
			this._ContainerQty=_ContainerQty;
			this._SealNo=_SealNo;
			this._TotalCartons=_TotalCartons;
			this._TotalCBM=_TotalCBM;
			this._TotalGrossWeight=_TotalGrossWeight;
			this._TotalNetWeight=_TotalNetWeight;
			this._TotalValue=_TotalValue;
			this._CurrencyCode=_CurrencyCode;
			this._DeclareDate=_DeclareDate;
			this._Is_Send=_Is_Send;
			this._TransferTime=_TransferTime;
			this._CustomerCode=_CustomerCode;
			this._Is_Accepted=_Is_Accepted;
			this._CustomsDate=_CustomsDate;
			this._WHCode=_WHCode;
			this._UserId=_UserId;
			this._Remark=_Remark;
			this._VesselCode=_VesselCode;
			this._CustomsVesselDate=_CustomsVesselDate;
			this._DepartureDate=_DepartureDate;
			// The GUID is taken as given, including Guid.Empty.
			this._GUID=_GUID;
		}

		/// <summary>
		/// Matches the 53-argument constructor plus the two trailing places. Overload choice rests
		/// on argument count alone, so a call that omits both places binds to the 53-argument
		/// constructor and leaves them null.
		/// </summary>
		public OutOrder(			
			string			_OutNo,	//出货单号
			string			_CLPNo,	//客户提单号
			DateTime		_OutDate,	//出货日期
			string			_CustomsDeclarationNo,	//海关申报编号
			string			_CustomsZoneCode,	//进出口海关关区代码
			string			_VoyageVessel,	//进出境运输工具查验航次
			string			_BookingNo,	//订舱单号
			string			_CountryCode,	//起运国代码
			string			_DischargePortCode,	//装货港代码
			string			_DestinationCode,	//目的地代码
			string			_OutTypeCode,	//出货方式代码
			string			_TruckLiense,	//卡车牌照
			string			_DriverBookNo,	//司机簿号
			string			_ContainerNo,	//货柜号码
			string			_SizeType,	//货柜尺码类型
			int				_ContainerQty,	//货柜数量
			string			_SealNo,	//货柜封条
			decimal			_TotalCartons,	//总包装件数
			decimal			_TotalCBM,	//总体积（立方米）
			decimal			_TotalGrossWeight,	//总毛重（公斤）
			decimal			_TotalNetWeight,	//总净重（公斤）
			decimal			_TotalValue,	//总货值
			string			_CurrencyCode,	//币种代码
			DateTime		_DeclareDate,	//报关日期
			bool			_Is_Send,	//是否发送
			DateTime		_TransferTime,		//发送时间
			string			_CustomerCode,	//客户代码
			bool			_Is_Accepted,	//海关是否接受
			DateTime		_CustomsDate,	//海关接受日期
			string			_WHCode,	//仓库代码
			string			_UserId,	//用户代码
			string			_Remark,	//备注
			string			_VesselCode,	//海关船名代码
			DateTime		_CustomsVesselDate,	//海关船来船日期
			DateTime		_DepartureDate,	//出口离关船舶日期
			Guid			_GUID,	//GUID
			string			_ReferDoc,	//出货单号
			string			_TradeName,	//收发货人企业名称
			string			_TrafMode,	//运输工具类型
			string			_TrafName,	//运输工具名称
			string			_TradeCountry,	//贸易国别
			string			_TradeCode,	//备案号
			string			_ReceiverName,	//收货单位名称
			int				_TEUs,	//集装箱个数
			int				_CtnQty,	//集装箱数量
			decimal			_Vehiclecc,	//小车数量
			string			_IsEdit,	//确实是否被修改过
			string			_TransDoc,	//有关本次运输的许可/批准证件编号1
			string			_SpecialNo,	//关税优惠证明号
			string			_Typer,	//类型
			string			_ICNo,	//IC卡号
			string			_Is_Drawback,
			string			_CarrierCode,
			string			_PickUpPlace,
            string _ReturnPlace
			)
		{
            // Carrier code and drawback flag are set before the rest, but each line is an
            // independent field store, so the order does not matter.
            this._CarrierCode = _CarrierCode;
			this._Is_Drawback=_Is_Drawback;
			this._OutNo=_OutNo;
			this._CLPNo=_CLPNo;
			this._OutDate=_OutDate;
			this._CustomsDeclarationNo=_CustomsDeclarationNo;
			this._CustomsZoneCode=_CustomsZoneCode;
			this._VoyageVessel=_VoyageVessel;
			this._BookingNo=_BookingNo;
			this._CountryCode=_CountryCode;
			this._DischargePortCode=_DischargePortCode;
			this._DestinationCode=_DestinationCode;
			this._OutTypeCode=_OutTypeCode;
			this._TruckLiense=_TruckLiense;
			this._DriverBookNo=_DriverBookNo;
			this._ContainerNo=_ContainerNo;
			this._SizeType=_SizeType;
			this._ContainerQty=_ContainerQty;
			this._SealNo=_SealNo;
			this._TotalCartons=_TotalCartons;
			this._TotalCBM=_TotalCBM;
			this._TotalGrossWeight=_TotalGrossWeight;
			this._TotalNetWeight=_TotalNetWeight;
			this._TotalValue=_TotalValue;
			this._CurrencyCode=_CurrencyCode;
			this._DeclareDate=_DeclareDate;
			this._Is_Send=_Is_Send;
			this._TransferTime=_TransferTime;
			this._CustomerCode=_CustomerCode;
			this._Is_Accepted=_Is_Accepted;
			this._CustomsDate=_CustomsDate;
			this._WHCode=_WHCode;
			this._UserId=_UserId;
			this._Remark=_Remark;
			this._VesselCode=_VesselCode;
			this._CustomsVesselDate=_CustomsVesselDate;
			this._DepartureDate=_DepartureDate;
			this._GUID=_GUID;
			this._ReferDoc=_ReferDoc;
			this._TradeName=_TradeName;
			this._TrafMode=_TrafMode;
			this._TrafName=_TrafName;
			this._TradeCountry=_TradeCountry;
			this._TradeCode=_TradeCode;
			this._ReceiverName=_ReceiverName;
			this._TEUs=_TEUs;
			this._CtnQty=_CtnQty;
			this._Vehiclecc=_Vehiclecc;
			this._IsEdit=_IsEdit;
			this._TransDoc=_TransDoc;
			this._SpecialNo=_SpecialNo;
			this._Typer=_Typer;
			this._ICNo=_ICNo;
			// Parameter _PickUpPlace, field _PickupPlace and property PickPlace differ in
			// spelling; renaming one does not rename the others.
			this._PickupPlace=_PickUpPlace;
			this._ReturnPlace=_ReturnPlace;
		}






		/// <summary>
		/// Every property below is a plain pass-through with no check, so null, empty or negative
		/// values are stored and returned as given.
		/// </summary>
		public string SENDER
		{
			get{return _SENDER;}
			set{_SENDER=value;}
		}
		public string RECEIVER
		{
			get{return _RECEIVER;}
			set{_RECEIVER=value;}
		}
		public DateTime SEND_DATE
		{
			get{return _SEND_DATE;}
			set{_SEND_DATE=value;}
		}
		/// <summary>
		/// Returns the stored text unchanged; for orders built by any constructor other than the
		/// 40-argument one, it is null unless set.
		/// </summary>
		public string TYPE
		{
			get{return _TYPE;}
			set{_TYPE=value;}
		}

		public string BILL_TYPE
		{
			get{return _BILL_TYPE;}
			set{_BILL_TYPE=value;}
		}
		public string STATUS
		{
			get{return _STATUS;} 
			set{_STATUS=value;}
		}
		public string VesselCode
		{
			get{return _VesselCode;}
			set{_VesselCode=value;}
		}
		public DateTime CustomsVesselDate
		{
			get{return _CustomsVesselDate;}
			set{_CustomsVesselDate=value;}
		}
		public DateTime DepartureDate
		{
			get{return _DepartureDate;}
			set{_DepartureDate=value;}
		}
		/// <summary>
		/// Set by every parameterized constructor, so it is null only for orders built by the empty
		/// constructor and not yet assigned.
		/// </summary>
		public string OutNo
		{
			get{return _OutNo;}
			set{_OutNo=value;}
		}
		public string CLPNo
		{
			get{return _CLPNo;}
			set{_CLPNo=value;}
		}
		/// <summary>
		/// DateTime.MinValue for orders from the 40-argument or empty constructor until assigned;
		/// the text form lives in OutDateString.
		/// </summary>
		public DateTime OutDate
		{
			get{return _OutDate;}
			set{_OutDate=value;}
		}
		public string CustomsDeclarationNo
		{
			get{return _CustomsDeclarationNo;}
			set{_CustomsDeclarationNo=value;}
		}
		public string CustomsZoneCode
		{
			get{return _CustomsZoneCode;}
			set{_CustomsZoneCode=value;}
		}
		public string VoyageVessel
		{
			get{return _VoyageVessel;}
			set{_VoyageVessel=value;}
		}
		public string BookingNo
		{
			get{return _BookingNo;}
			set{_BookingNo=value;}
		}
		public string CountryCode
		{
			get{return _CountryCode;}
			set{_CountryCode=value;}
		}
		public string DischargePortCode
		{
			get{return _DischargePortCode;}
			set{_DischargePortCode=value;}
		}
		public string DestinationCode
		{
			get{return _DestinationCode;}
			set{_DestinationCode=value;}
		}
		public string OutTypeCode
		{
			get{return _OutTypeCode;}
			set{_OutTypeCode=value;}
		}
		public string TruckLiense
		{
			get{return _TruckLiense;}
			set{_TruckLiense=value;}
		}
		public string DriverBookNo
		{
			get{return _DriverBookNo;}
			set{_DriverBookNo=value;}
		}
		public string ContainerNo
		{
			get{return _ContainerNo;}
			set{_ContainerNo=value;}
		}
		public string SizeType
		{
			get{return _SizeType;}
			set{_SizeType=value;}
		}
		/// <summary>
		/// 0 unless set by the 36-, 53- or 55-argument constructor or here; independent of TEUs and
		/// ctnQty.
		/// </summary>
		public int ContainerQty
		{
			get{return _ContainerQty;}
			set{_ContainerQty=value;}
		}
		public string SealNo
		{
			get{return _SealNo;}
			set{_SealNo=value;}
		}
		/// <summary>
		/// The decimal carton total; see TatalCartonsInt for the int form filled by the 40-argument
		/// constructor.
		/// </summary>
		public decimal TotalCartons
		{
			get{return _TotalCartons;}
			set{_TotalCartons=value;}
		}
		public decimal TotalCBM
		{
			get{return _TotalCBM;}
			set{_TotalCBM=value;}
		}
		public decimal TotalGrossWeight
		{
			get{return _TotalGrossWeight;}
			set{_TotalGrossWeight=value;}
		}
		public decimal TotalNetWeight
		{
			get{return _TotalNetWeight;}
			set{_TotalNetWeight=value;}
		}
		/// <summary>
		/// Never summed from OutDetail.Value: with two detail lines worth 100 and 50, this still
		/// returns whatever was stored, not 150.
		/// </summary>
		public decimal TotalValue
		{
			get{return _TotalValue;}
			set{_TotalValue=value;}
		}
		public string CurrencyCode
		{
			get{return _CurrencyCode;}
			set{_CurrencyCode=value;}
		}
		public DateTime DeclareDate
		{
			get{return _DeclareDate;}
			set{_DeclareDate=value;}
		}
		/// <summary>
		/// Only a stored flag; setting it does not touch TransferTime.
		/// </summary>
		public bool Is_Send
		{
			get{return _Is_Send;}
			set{_Is_Send=value;}
		}
		public DateTime TransferTime
		{
			get{return _TransferTime;}
			set{_TransferTime=value;}
		}
		public string CustomerCode
		{
			get{return _CustomerCode;}
			set{_CustomerCode=value;}
		}
		public bool Is_Accepted
		{
			get{return _Is_Accepted;}
			set{_Is_Accepted=value;}
		}
		public DateTime CustomsDate
		{
			get{return _CustomsDate;}
			set{_CustomsDate=value;}
		}
		public string WHCode
		{
			get{return _WHCode;}
			set{_WHCode=value;}
		}
		public string UserId
		{
			get{return _UserId;}
			set{_UserId=value;}
		}
		public string Remark
		{
			get{return _Remark;}
			set{_Remark=value;}
		}
		/// <summary>
		/// Guid.Empty for orders built by the 40-argument or empty constructor until assigned.
		/// </summary>
		public Guid GUID
		{
			get{return _GUID;}
			set{_GUID=value;}
		}
		public string ReferDoc
		{
			get{return _ReferDoc;}
			set{_ReferDoc=value;}
		}
		public string TradeName
		{
			get{return _TradeName;}
			set{_TradeName=value;}
		}
		public string TrafMode
		{
			get{return _TrafMode;}
			set{_TrafMode=value;}
		}
		public string TrafName
		{
			get{return _TrafName;}
			set{_TrafName=value;}
		}
		public string TradeCountry
		{
			get{return _TradeCountry;}
			set{_TradeCountry=value;}
		}
		public string TradeCode
		{
			get{return _TradeCode;}
			set{_TradeCode=value;}
		}
		public string ReceiverName
		{
			get{return _ReceiverName;}
			set{_ReceiverName=value;}
		}
		public int TEUs
		{
			get{return _TEUs;}
			set{_TEUs=value;}
		}
		/// <summary>
		/// Lower-case ctnQty over _CtnQty; any lookup of the property by name must use this exact
		/// casing.
		/// </summary>
		public int ctnQty
		{
			get{return _CtnQty;}
			set{_CtnQty=value;}
		}
		public decimal Vehiclecc
		{
			get{return _Vehiclecc;}
			set{_Vehiclecc=value;}
		}
		/// <summary>
		/// A string, not a bool; whatever text was stored comes back unchanged.
		/// </summary>
		public string IsEdit
		{
			get{return _IsEdit;}
			set{_IsEdit=value;}
		}
		public string TransDoc
		{
			get{return _TransDoc;}
			set{_TransDoc=value;}
		}
		public string SpecialNo
		{
			get{return _SpecialNo;}
			set{_SpecialNo=value;}
		}
		public string Typer
		{
			get{return _Typer;}
			set{_Typer=value;}
		}
		public string ICNo
		{
			get{return _ICNo;}
			set{_ICNo=value;}
		}
		public string CustomCode
		{
			get{return _CustomCode;}
			set{_CustomCode=value;}
		}
		/// <summary>
		/// A string like IsEdit, set by the 40-, 53- and 55-argument constructors.
		/// </summary>
		public string Is_Drawback
		{
			get{return _Is_Drawback;}
			set{_Is_Drawback=value;}
		}
		/// <summary>
		/// 0 for orders built by any constructor other than the 40-argument one, unless assigned
		/// here.
		/// </summary>
		public int LOCKNO
		{
			get{return _LOCKNO;}
			set{_LOCKNO=value;}
		}
		/// <summary>
		/// Text form of the ship date, filled by the 40-argument constructor; setting it leaves
		/// OutDate unchanged.
		/// </summary>
		public string OutDateString
		{
			get{return _OutDateString;}
			set{_OutDateString=value;}
		}
		/// <summary>
		/// Text form of the Vehiclecc count; the two never update each other.
		/// </summary>
		public string VehicleccString
		{
			get{return _VehicleccString;}
			set{_VehicleccString=value;}
		}
		/// <summary>
		/// Among the constructors, only the 40-argument one sets this; otherwise it is null until
		/// assigned.
		/// </summary>
		public string XmlOutName
		{
			get{return _XmlOutName;}
			set{_XmlOutName=value;}
		}
		/// <summary>
		/// The int carton total, spelled TatalCartonsInt; writing it leaves TotalCartons unchanged,
		/// so it can read 120 here and 0 there.
		/// </summary>
		public int TatalCartonsInt
		{
			get{return _TatalCartonsInt;}
			set{_TatalCartonsInt=value;}
		}
        /// <summary>
        /// Null for orders from the 36- or 40-argument constructors until assigned.
        /// </summary>
        public string CarrierCode
        {
            get { return _CarrierCode; }
            set { _CarrierCode = value; }
        }
		/// <summary>
		/// Reads and writes _PickupPlace under the shorter name PickPlace.
		/// </summary>
		public string PickPlace
		{
			get{return _PickupPlace;}
			set{_PickupPlace=value;}
		}
        /// <summary>
        /// Filled only by the 55-argument constructor or this setter.
        /// </summary>
        public string ReturnPlace
        {
            get { return _ReturnPlace; }
            set { _ReturnPlace = value; }
        }
	}

	/// <summary>
	/// Holds one goods line of a shipment. Its ReferDoc is the only field it shares by name with
	/// OutOrder, and neither class links a detail to an order or feeds detail figures into the
	/// order totals.
	/// </summary>
	public class OutDetail
	{
		#region Private Variable..
		private string		_ReferDoc;	//出货单号
		/// <summary>
		/// Stored as any string; nothing here checks the length its note gives.
		/// </summary>
		private string		_RefgNo;	//进出口成品报关单编号（68位）
		private string		_INNO;	//料件手册编号
		private string		_InItemNo;	//料件手册序号
		private string		_CLPItemNo;	//客户提单序号
		private string		_ProductName;	//料件商品名称
		private string		_SPEC;	//料件型号规格
		private string		_MGName;	//标记麦头名称
		private string		_MGSpec;	//标记麦头型号规格
		private string		_OrignCountry;	//产销国代码
		/// <summary>
		/// GQty, QTY1 and QTY2 are separate decimals with their own unit codes; no conversion
		/// between units happens in this class.
		/// </summary>
		private decimal		_GQty;	//出货数量
		private string		_GUnit;	//数量单位代码
		private decimal		_QTY1;	//件装计量单位代码
		private decimal		_QTY2;	//第二计量单位代码
		private string		_Unit1;	//第一计量单位代码
		private string		_Unit2;	//第二计量单位代码
		private string		_CurrencyCode;	//币种代码
		/// <summary>
		/// Value is not derived from UnitPrice and GQty: a line with GQty 10 and UnitPrice 2.5
		/// keeps whatever Value was passed, which need not be 25.
		/// </summary>
		private decimal		_Value;	//总价
		private decimal		_UnitPrice;	//单价
		private string		_CODET;
		private string		_Codes;	//HS编码
		/// <summary>
		/// Net and gross weights are stored independently; nothing checks that net does not exceed
		/// gross.
		/// </summary>
		private decimal		_NetWeight;	//总净重（公斤）
		private decimal		_GrossWeight;	//总毛重（公斤）
		#endregion

		/// <summary>
		/// Leaves every field null or 0 for setters to fill.
		/// </summary>
		public OutDetail(){}

		/// <summary>
		/// Takes all 23 values positionally in field order. Several adjacent arguments share a
		/// type, such as the decimals QTY1 and QTY2, so a swap compiles unnoticed.
		/// </summary>
		public OutDetail(
			string		_ReferDoc,	//出货单号
			string		_RefgNo,	//进出口成品报关单编号（68位）
			string		_INNO,	//料件手册编号
			string		_InItemNo,	//料件手册序号
			string		_CLPItemNo,	//客户提单序号
			string		_ProductName,	//料件商品名称
			string		_SPEC,	//料件型号规格
			string		_MGName,	//标记麦头名称
			string		_MGSpec,	//标记麦头型号规格
			string		_OrignCountry,	//产销国代码
			decimal		_GQty,	//出货数量
			string		_GUnit,	//数量单位代码
			decimal		_QTY1,	//件装计量单位代码
			decimal		_QTY2,	//第二计量单位代码
			string		_Unit1,	//第一计量单位代码
			string		_Unit2,	//第二计量单位代码
			string		_CurrencyCode,	//币种代码
			decimal		_Value,	//总价
			decimal		_UnitPrice,	//单价
			string		_CODET,
			string		_Codes,	//HS编码
			decimal		_NetWeight,	//总净重（公斤）
			decimal		_GrossWeight	//总毛重（公斤）
			)
		{
			this._ReferDoc=_ReferDoc;
			this._RefgNo=_RefgNo;
			this._INNO=_INNO;
			this._InItemNo=_InItemNo;
			this._CLPItemNo=_CLPItemNo;
			this._ProductName=_ProductName;
			this._SPEC=_SPEC;
			this._MGName=_MGName;
			this._MGSpec=_MGSpec;
			this._OrignCountry=_OrignCountry;
			this._GQty=_GQty;
			this._GUnit=_GUnit;
			this._QTY1=_QTY1;
			this._QTY2=_QTY2;
			this._Unit1=_Unit1;
			this._Unit2=_Unit2;
			this._CurrencyCode=_CurrencyCode;
			this._Value=_Value;
			this._UnitPrice=_UnitPrice;
			this._CODET=_CODET;
			this._Codes=_Codes;
			this._NetWeight=_NetWeight;
			this._GrossWeight=_GrossWeight;
		}

		public string ReferDoc
		{
			get{return _ReferDoc;}
			set{_ReferDoc=value;}
		}
		public string RefgNo
		{
			get{return _RefgNo;}
			set{_RefgNo=value;}
		}
		public string INNO
		{
			get{return _INNO;}
			set{_INNO=value;}
		}
		public string InItemNo
		{
			get{return _InItemNo;}
			set{_InItemNo=value;}
		}
		public string CLPItemNo
		{
			get{return _CLPItemNo;}
			set{_CLPItemNo=value;}
		}
		public string ProductName
		{
			get{return _ProductName;}
			set{_ProductName=value;}
		}
		public string SPEC
		{
			get{return _SPEC;}
			set{_SPEC=value;}
		}
		public string MGName
		{
			get{return _MGName;}
			set{_MGName=value;}
		}
		public string MGSpec
		{
			get{return _MGSpec;}
			set{_MGSpec=value;}
		}
		public string OrignCountry
		{
			get{return _OrignCountry;}
			set{_OrignCountry=value;}
		}
		/// <summary>
		/// A decimal, so a part quantity such as 2.5 is kept without rounding.
		/// </summary>
		public decimal GQty
		{
			get{return _GQty;}
			set{_GQty=value;}
		}
		public string GUnit
		{
			get{return _GUnit;}
			set{_GUnit=value;}
		}
		public decimal QTY1
		{
			get{return _QTY1;}
			set{_QTY1=value;}
		}
		public decimal QTY2
		{
			get{return _QTY2;}
			set{_QTY2=value;}
		}
		public string Unit1
		{
			get{return _Unit1;}
			set{_Unit1=value;}
		}
		public string Unit2
		{
			get{return _Unit2;}
			set{_Unit2=value;}
		}
		public string CurrencyCode
		{
			get{return _CurrencyCode;}
			set{_CurrencyCode=value;}
		}
		public decimal Value
		{
			get{return _Value;}
			set{_Value=value;}
		}
		public decimal UnitPrice
		{
			get{return _UnitPrice;}
			set{_UnitPrice=value;}
		}
		/// <summary>
		/// Stored as passed, independent of Codes.
		/// </summary>
		public string CODET
		{
			get{return _CODET;}
			set{_CODET=value;}
		}
		public string Codes
		{
			get{return _Codes;}
			set{_Codes=value;}
		}
		public decimal NetWeight
		{
			get{return _NetWeight;}
			set{_NetWeight=value;}
		}
		/// <summary>
		/// Returned as stored; the class does not compare it with NetWeight.
		/// </summary>
		public decimal GrossWeight
		{
			get{return _GrossWeight;}
			set{_GrossWeight=value;}
		}
	}
}
