/*
 * Defines the training record's column names in TrainingEnColumn and its Chinese captions in
 * TrainingCnColumn, with 24 constants each under matching names. Both Columns arrays list every
 * field in declaration order, so position i names the same field in both. The record repeats most
 * TrainingPlanEnColumn fields and also carries trainingplanid, employeeid and outcome fields such
 * as ispassed, comment and certification.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region TrainingEnColumn Struct
	public struct  TrainingEnColumn
	{
		public const string TRAININGID = "trainingid";
		public const string EMPLOYEEID = "employeeid";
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
		public const string DESCRIPTION = "description";
		/// <summary>
		/// Spelled trainingfees here, while TrainingPlanEnColumn.TRANINGFEES holds traningfees. The
		/// same constant name cannot be assumed across the two structs.
		/// </summary>
		public const string TRAININGFEES = "trainingfees";
		public const string COMPANYPAID = "companypaid";
		public const string RESULT = "result";
		public const string ISPASSED = "ispassed";
		public const string COMMENT = "comment";
		public const string CERTIFICATION = "certification";
		public const string SELFPAID = "selfpaid";
		public const string ISSTAY = "isstay";
		public const string STAYDATE = "staydate";
		
		/// <summary>
		/// Has 24 entries matching the 24 constants one for one in declaration order. Any change
		/// must be mirrored in TrainingCnColumn.Columns at the same index.
		/// </summary>
		public static readonly string[] Columns = new string[]
			{
			"trainingid",
			"employeeid",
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
			"description",
			"trainingfees",
			"companypaid",
			"result",
			"ispassed",
			"comment",
			"certification",
			"selfpaid",
			"isstay",
			"staydate"
			};
	}
	#endregion

	#region TrainingCnColumn Struct
	public struct  TrainingCnColumn
	{
		public const string TRAININGID = "培训记录编号";
		public const string EMPLOYEEID = "员工编号";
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
		public const string TRAININGPLACE = "地址";
		public const string PURPOSE = "培训目的";
		/// <summary>
		/// Captioned 培训内容 here rather than the 备注 that DESCRIPTION carries in most other CnColumn
		/// structs of this namespace, so captions belong to each record and are not shared.
		/// </summary>
		public const string DESCRIPTION = "培训内容";
		public const string TRAININGFEES = "培训费用";
		public const string COMPANYPAID = "公司支付";
		public const string RESULT = "培训成绩";
		public const string ISPASSED = "是否通过";
		public const string COMMENT = "导师评语";
		public const string CERTIFICATION = "证书";
		public const string SELFPAID = "自己支付";
		public const string ISSTAY = "需要服务";
		public const string STAYDATE = "服务期限";
		
		public static readonly string[] Columns = new string[]
			{
			"培训记录编号",
			"员工编号",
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
			"地址",
			"培训目的",
			"培训内容",
			"培训费用",
			"公司支付",
			"培训成绩",
			"是否通过",
			"导师评语",
			"证书",
			"自己支付",
			"需要服务",
			"服务期限"
			};
	}
	#endregion
}
