/*
 * Employment state labels; States orders them current, probation, leave registered, then departed.
 */
namespace HumanResource.Util
{
	public struct EmployeeState
	{
		public  const string  DIMISSED =  "离职";
		public  const string  CURRENT  =  "正式";
		public  const string  TRYOUT   =  "试用";
		public  const string PREPARELEAVE = "登记离职";
		public static readonly string[] States = {CURRENT,TRYOUT,PREPARELEAVE,DIMISSED}; 
	}
}
