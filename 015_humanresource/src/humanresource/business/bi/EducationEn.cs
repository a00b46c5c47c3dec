/*
 * Lists the column keys of one education entry for an employee, with its dates, degree, school,
 * major and description, and Chinese labels under the same names in EducationCnColumn.
 */
namespace humanresource.business.bi{
	public struct EducationEnColumn
	{
		public const string EDUCATIONID = "educationid";
		public const string EMPLOYEEID = "employeeid";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		public const string DEGREE = "degree";
		public const string SHOOLNAME = "shoolname";
		public const string MAJOR = "major";
		public const string DESCRIPTION = "description";
		
		
		/// <summary>
		/// Eight keys in declaration order. EMPLOYEEID has the same string value, employeeid, as
		/// the matching key in DocumentEnColumn and EndTryoutApplyEnColumn.
		/// </summary>
		public static readonly string[] Columns = new string[]{EDUCATIONID
,EMPLOYEEID
,STARTDATE
,ENDDATE
,DEGREE
,SHOOLNAME
,MAJOR
,DESCRIPTION
};

	}

	
	public struct EducationCnColumn
	{
		public const string EDUCATIONID = "教育编号";
		public const string EMPLOYEEID = "员工编号";
		public const string STARTDATE = "开始日期";
		public const string ENDDATE = "结束日期";
		public const string DEGREE = "学历";
		public const string SHOOLNAME = "学校名称";
		public const string MAJOR = "专业";
		public const string DESCRIPTION = "描述";
		public static readonly string[] Columns = new string[]{EDUCATIONID
,EMPLOYEEID
,STARTDATE
,ENDDATE
,DEGREE
,SHOOLNAME
,MAJOR
,DESCRIPTION
};
	}
	

}
