/*
 * Names the card issuing machine table's columns as database field names and as Chinese captions.
 * It also declares IssueMachineBI, a business interface with no members of its own. The two
 * structs list the same nine columns in the same order.
 */
using etier.business;
using etier.db;

namespace att.business.bi
{
    public struct IssueMachineEnColumn
	{
		//发卡机编号
		public const string ISSUEMACHINEID = "issuemachineid";
		//机器代码
		public const string MACHINENO = "machineno";
		//名称
		public const string MACHINENAME = "machinename";
		//发卡机型号
		public const string SPEC = "spec";
		//通讯方式
		public const string CONNECTTYPE = "connecttype";
		//通讯地址
		public const string IPADDRESS = "ipaddress";
		//接口类型
		public const string SDKTYPE = "sdktype";
		//通讯密码
		public const string COMMPWD = "commpwd";
		//备注
		public const string DESCRIPTION = "description";

		/// <summary>
		/// The order here matches IssueMachineCnColumn.Columns, so a field name and its caption can
		/// be matched by index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			ISSUEMACHINEID
			,MACHINENO
			,MACHINENAME
			,SPEC
			,CONNECTTYPE
			,IPADDRESS
			,SDKTYPE
			,COMMPWD
			,DESCRIPTION
			};
	}

	public struct IssueMachineCnColumn
	{
		//发卡机编号
		public const string ISSUEMACHINEID = "发卡机编号";
		//机器代码
		public const string MACHINENO = "机器代码";
		//名称
		public const string MACHINENAME = "名称";
		//发卡机型号
		public const string SPEC = "发卡机型号";
		//通讯方式
		public const string CONNECTTYPE = "通讯方式";
		//通讯地址
		public const string IPADDRESS = "通讯地址";
		//接口类型
		public const string SDKTYPE = "接口类型";
		//通讯密码
		public const string COMMPWD = "通讯密码";
		//备注
		public const string DESCRIPTION = "备注";

		/// <summary>
		/// The captions keep the field order of IssueMachineEnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			ISSUEMACHINEID
			,MACHINENO
			,MACHINENAME
			,SPEC
			,CONNECTTYPE
			,IPADDRESS
			,SDKTYPE
			,COMMPWD
			,DESCRIPTION
			};
	}

	/// <summary>
	/// IssueMachineBI Interface：IssueMachine 对象的业务接口，即 DefaultIssueMachineBI 的全部成员。
	/// </summary>
	public interface IssueMachineBI : DefaultIssueMachineBI
	{
	}
}
