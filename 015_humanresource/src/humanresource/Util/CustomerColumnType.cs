/*
 * Table names for each kind of custom column; Types lists the employee and training tables but not
 * INSURANCEREGISTER.
 */
namespace HumanResource.Util
{
	/// <summary>
	/// 自定义项类型
	/// </summary>
	public class CustomerColumnType
	{
		public const string EMPLOYEE = "t_customercolumn"; 
		public const string TRAINING = "t_customercolumn_training"; 
		public const string INSURANCEREGISTER = "t_customercolumn_insurance"; 
		public static readonly string[] Types = new string[] {EMPLOYEE,TRAINING}; 
	}
}
