/*
 * Names the three columns of a record holding a trainingplanid and an employeeid beside its own
 * id, with Chinese captions under the same constant names. The trainingplanid and employeeid
 * strings equal those in TrainingPlanEnColumn and TrainingEnColumn, and both Columns arrays follow
 * declaration order.
 */
using System.Data.SqlClient;


namespace humanresource.business.bi
{	
	#region Trainingplan_employeeEnColumn Struct
	public struct  Trainingplan_employeeEnColumn
	{
		public const string TRAININGPLAN_EMPLOYEEID = "trainingplan_employeeid";
		public const string TRAININGPLANID = "trainingplanid";
		public const string EMPLOYEEID = "employeeid";
		
		public static readonly string[] Columns = new string[]
			{
			"trainingplan_employeeid",
			"trainingplanid",
			"employeeid"
			};
	}
	#endregion

	#region Trainingplan_employeeCnColumn Struct
	public struct  Trainingplan_employeeCnColumn
	{
		public const string TRAININGPLAN_EMPLOYEEID = "培训计划员工编号";
		public const string TRAININGPLANID = "培训计划编号";
		public const string EMPLOYEEID = "员工编号";
		
		public static readonly string[] Columns = new string[]
			{
			"培训计划员工编号",
			"培训计划编号",
			"员工编号"
			};
	}
	#endregion
}
