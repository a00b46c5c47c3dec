/*
 * Names the two evaluation targets, department and employee; Types lists employee first.
 */
namespace salary.util
{
	/// <summary>
	/// EvaluationObjectType 的摘要说明。
	/// </summary>
	public class EvaluationObjectType
	{

		public const string DEPARTMENT="部门考核";
		public const string EMPLOYEE="员工考核";

		public static readonly string[] Types={ EMPLOYEE,DEPARTMENT };
		public EvaluationObjectType()
		{			
		}
	}
}
