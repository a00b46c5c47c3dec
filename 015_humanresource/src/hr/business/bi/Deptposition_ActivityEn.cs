/*
 * Lists the three column keys of a record linking a department position to an activity and, under
 * matching constant names, a Chinese label for each.
 */
namespace hr.business.bi{
	public struct Deptposition_ActivityEnColumn
	{
		public const string DEPTPOSITION_ACITIVITYID = "deptposition_acitivityid";
		public const string DEPTPOSITIONID = "deptpositionid";
		public const string ACTIVITYID = "activityid";
		
		
		public static readonly string[] Columns = new string[]{DEPTPOSITION_ACITIVITYID
,DEPTPOSITIONID
,ACTIVITYID
};

	}

	
	public struct Deptposition_ActivityCnColumn
	{
		public const string DEPTPOSITION_ACITIVITYID = "职务动作编号";
		public const string DEPTPOSITIONID = "部门职务编号";
		public const string ACTIVITYID = "动作编号";
		/// <summary>
		/// Kept in the same order as the En array, so index i here is the label for the key at
		/// index i there.
		/// </summary>
		public static readonly string[] Columns = new string[]{DEPTPOSITION_ACITIVITYID
,DEPTPOSITIONID
,ACTIVITYID
};
	}
	

}
