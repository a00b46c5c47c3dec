/*
 * Maps the tryout application fields to database column names in TryoutApplyEnColumn and to
 * Chinese captions in TryoutApplyCnColumn, using the same constant names in both structs. The two
 * Columns arrays hold eight matching entries in the same order.
 */
using System.Data.SqlClient;


namespace hr.business.bi
{	
	#region TryoutApplyEnColumn Struct
	public struct  TryoutApplyEnColumn
	{
		public const string TRYOUTAPPLYID = "tryoutapplyid";
		public const string EMPRECRUITID = "emprecruitid";
		public const string DEPTPOSITIONID = "deptpositionid";
		public const string BASESALARY = "basesalary";
		public const string BASESALARYFACTOR = "basesalaryfactor";
		public const string POSITIONPAY = "positionpay";
		public const string POSITIONPAYFACTOR = "positionpayfactor";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		public const string STATUS = "status";
		public const string DESCRIPTION = "description";
		public const string ISNEEDBED = "isneedbed";
		
		/// <summary>
		/// Lists 8 of the 12 constants. basesalary, basesalaryfactor, positionpay and
		/// positionpayfactor have constants but are left out, so anything driven by this array
		/// skips the pay fields.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"tryoutapplyid",
			"emprecruitid",
			"deptpositionid",
			"startdate",
			"enddate",
			"status",
			"description",
			"isneedbed"
			};
	}
	#endregion

	#region TryoutApplyCnColumn Struct
	public struct  TryoutApplyCnColumn
	{
		public const string TRYOUTAPPLYID = "试用申请编号";
		public const string EMPRECRUITID = "简历编号";
		public const string DEPTPOSITIONID = "部门职务编号";
		public const string BASESALARY = "基本工资";
		public const string BASESALARYFACTOR = "效益系数";
		public const string POSITIONPAY = "岗位工资";
		public const string POSITIONPAYFACTOR = "职务工资系数";
		public const string STARTDATE = "开始日期";
		public const string ENDDATE = "结束日期";
		public const string STATUS = "状态";
		public const string DESCRIPTION = "备注";
		public const string ISNEEDBED = "是否住宿";
		
		/// <summary>
		/// Index-aligned with TryoutApplyEnColumn.Columns; for example, index 7 is 是否住宿 here and
		/// isneedbed there.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"试用申请编号",
			"简历编号",
			"部门职务编号",
			"开始日期",
			"结束日期",
			"状态",
			"备注",
			"是否住宿"
			};
	}
	#endregion
}
