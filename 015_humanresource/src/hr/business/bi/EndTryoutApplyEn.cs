/*
 * Defines the column keys for an application to end an employee's trial period, and a Chinese
 * label for each key. Both structs use the same constant names, so code can take a key from
 * EndTryoutApplyEnColumn and its label from EndTryoutApplyCnColumn by one name. Both Columns
 * arrays list the same names in the same order.
 */
namespace hr.business.bi{
	public struct EndTryoutApplyEnColumn
	{
		public const string ENDTRYOUTAPPLYID = "endtryoutapplyid";
		public const string EMPLOYEEID = "employeeid";
		public const string STARTDATE = "startdate";
		public const string ENDDATE = "enddate";
		public const string TRAININGLIST = "traininglist";
		public const string EVALUATION = "evaluation";
		public const string ENDTRYOUTTYPE = "endtryouttype";
		public const string NEWENDDATE = "newenddate";
		public const string DISAGREEREASON = "disagreereason";
		public const string TRAININGMARK = "trainingmark";
		public const string BASESALARY = "basesalary";
		public const string BASESALARYFACTOR = "basesalaryfactor";
		public const string POSITIONSALARY = "positionsalary";
		/// <summary>
		/// The key string here is positionpayfactor, so code must use this constant rather than
		/// build the key from the member name.
		/// </summary>
		public const string POSITIONFACTOR = "positionpayfactor";
		public const string STATUS = "status";
		public const string DESCRIPTION = "description";
		
		
		/// <summary>
		/// Holds 13 of the 16 keys. BASESALARY, BASESALARYFACTOR and POSITIONFACTOR are left out,
		/// so code that walks this array never reaches them.
		/// </summary>
		public static readonly string[] Columns = new string[]{ENDTRYOUTAPPLYID
,EMPLOYEEID
,STARTDATE
,ENDDATE
,TRAININGLIST
,EVALUATION
,ENDTRYOUTTYPE
,NEWENDDATE
,DISAGREEREASON
,TRAININGMARK
,POSITIONSALARY
,STATUS
,DESCRIPTION
};

	}

	
	public struct EndTryoutApplyCnColumn
	{
		public const string ENDTRYOUTAPPLYID = "结束试用申请编号";
		public const string EMPLOYEEID = "员工编号";
		public const string STARTDATE = "开始试用日期";
		public const string ENDDATE = "结束试用日期";
		public const string TRAININGLIST = "培训工作";
		public const string EVALUATION = "考核评语";
		public const string ENDTRYOUTTYPE = "部门主管评定";
		public const string NEWENDDATE = "继续试用日期";
		public const string DISAGREEREASON = "人力资源部评语";
		public const string TRAININGMARK = "培训考核分";
		public const string BASESALARY = "基本工资";
		public const string BASESALARYFACTOR = "效益系数";
		public const string POSITIONSALARY = "职务工资";
		public const string POSITIONFACTOR = "职务工资系数";
		public const string STATUS = "当前状态";
		public const string DESCRIPTION = "备注";
		
		public static readonly string[] Columns = new string[]{ENDTRYOUTAPPLYID
,EMPLOYEEID
,STARTDATE
,ENDDATE
,TRAININGLIST
,EVALUATION
,ENDTRYOUTTYPE
,NEWENDDATE
,DISAGREEREASON
,TRAININGMARK
,POSITIONSALARY
,STATUS
,DESCRIPTION
};
	}
	

}
