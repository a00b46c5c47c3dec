/*
 * Column names and Chinese captions for the training plan record, held in two structs with the
 * same 19 constant names. Both Columns arrays follow declaration order and pair up by index.
 * trainingplanid is the same string that TrainingEnColumn and Trainingplan_employeeEnColumn use.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region TrainingPlanEnColumn Struct
	public struct  TrainingPlanEnColumn
	{
		public const string TRAININGPLANID = "trainingplanid";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		public const string STARTTIME = "starttime";
		public const string ENDTIME = "endtime";
		public const string COURSENAME = "coursename";
		public const string TRAININGTYPE = "trainingtype";
		public const string TRAININGMODE = "trainingmode";
		public const string TRAININGORG = "trainingorg";
		public const string TEACHER = "teacher";
		public const string TRAININGPLACE = "trainingplace";
		public const string PURPOSE = "purpose";
		/// <summary>
		/// The value is traningfees, not the trainingfees of TrainingEnColumn. Any lookup by column
		/// name must use this exact spelling.
		/// </summary>
		public const string TRANINGFEES = "traningfees";
		public const string DESCRIPTION = "description";
		/// <summary>
		/// planstatus, auditor and auditdate appear in this record but not in TrainingEnColumn.
		/// </summary>
		public const string PLANSTATUS = "planstatus";
		public const string AUDITOR = "auditor";
		public const string AUDITDATE = "auditdate";
		public const string ISSTAY = "isstay";
		public const string STAYDATE = "staydate";
		
		/// <summary>
		/// Includes every constant, so index 12 is traningfees and pairs with 培训费用 at index 12 of
		/// TrainingPlanCnColumn.Columns.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"trainingplanid",
			"startdate",
			"enddate",
			"starttime",
			"endtime",
			"coursename",
			"trainingtype",
			"trainingmode",
			"trainingorg",
			"teacher",
			"trainingplace",
			"purpose",
			"traningfees",
			"description",
			"planstatus",
			"auditor",
			"auditdate",
			"isstay",
			"staydate"
			};
	}
	#endregion

	#region TrainingPlanCnColumn Struct
	public struct  TrainingPlanCnColumn
	{
		public const string TRAININGPLANID = "培训计划编号";
		public const string STARTDATE = "开始日期";
		public const string ENDDATE = "结束日期";
		public const string STARTTIME = "开始时间";
		public const string ENDTIME = "结束时间";
		public const string COURSENAME = "课程名称";
		public const string TRAININGTYPE = "培训类型";
		public const string TRAININGMODE = "培训形式";
		public const string TRAININGORG = "培训机构";
		public const string TEACHER = "培训导师";
		public const string TRAININGPLACE = "培训地址";
		public const string PURPOSE = "培训目的";
		public const string TRANINGFEES = "培训费用";
		public const string DESCRIPTION = "备注";
		public const string PLANSTATUS = "状态";
		public const string AUDITOR = "审核人";
		public const string AUDITDATE = "审核日期";
		/// <summary>
		/// Captions for the same column names differ from TrainingCnColumn: isstay reads 是否服务 here
		/// and 需要服务 there, and trainingplace reads 培训地址 here and 地址 there.
		/// </summary>
		public const string ISSTAY = "是否服务";
		public const string STAYDATE = "服务期限";
		
		public static readonly string[] Columns = new string[]
			{
			"培训计划编号",
			"开始日期",
			"结束日期",
			"开始时间",
			"结束时间",
			"课程名称",
			"培训类型",
			"培训形式",
			"培训机构",
			"培训导师",
			"培训地址",
			"培训目的",
			"培训费用",
			"备注",
			"状态",
			"审核人",
			"审核日期",
			"是否服务",
			"服务期限"
			};
	}
	#endregion
}
