/*
 * Lists the labels of query screens as const strings in QueryName, and every value ends in 查询.
 * Several values equal ModuleNames values exactly. Shared identifiers such as EMPLOYEEREWARD,
 * FAMILYMEMBER and TRAININGPLAN hold different text here, so each reference must name its struct.
 */
using System.Data.SqlClient;

namespace HumanResource.Util
{
	/// <summary>
	/// 查询结点
	/// </summary>
	public struct QueryName
	{
		/// <summary>
		/// StatName.EMPLOYEEINFO shares this identifier but ends in 统计 instead.
		/// </summary>
		public const string EMPLOYEEINFO					= "员工信息查询";
		public const string CONTRACT						= "员工合同查询";
		public const string RESQUERY						= "物品领用明细查询";
		public const string RESBILLQUERY					= "物品领用单查询";
		public const string STANDARDWAGE					= "标准工资查询";
		public const string PIECEPAYWAGE					= "计件工资查询";
		public const string PIECEPAYWAGEMANAGE				= "计件工资历史查询";
		public const string DORMITORYQUERY					= "员工住宿查询";
		public const string DORMITORYHISTORYQUERY			= "住宿历史查询";
		public const string DIMISSIONEMPLOYEE				= "离职员工查询";
		public const string ASSOCIATEDOCUMENTQUERY			= "关联文档查询";
		public const string ATTENDANCEQUERY					= "员工考勤查询";
		public const string ATTENDANCEHISTORYQUERY			= "考勤历史查询";
		public const string EMPLOYEETRAINING				= "员工培训查询";
		public const string EMPLOYEETRANSFER				= "员工调动查询";
		public const string WORKEXPERIENCE					= "工作经历查询";
		public const string EDUCATION						= "教育经历查询";
		public const string EMPLOYEEFEES					= "住宿费用查询";
		public const string EMPLOYEEREWARD					= "员工奖罚查询";
		public const string TRAININGPLAN					= "培训计划查询";	
		public const string FAMILYMEMBER					= "家庭关系查询";
		public const string INSURANCEREGISTER				= "保险登记查询";
		public const string INSURANCEEFFECT					= "投保记录查询";
		public const string RULEDOCUMENT					= "政策法规查询";
	}
}
