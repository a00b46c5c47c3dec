/*
 * Declares a department's key plus six parent-name string properties, the same fixed six as
 * ParentDeptsEnColumn.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultParentDeptsBI 的摘要说明。
	/// </summary>
	public interface DefaultParentDeptsBI:BusinessInterface
	{
		string DEPTID     //系统编号
		{
			set;
			get;
		}
		string PARENT1NAME
		{
			set;
			get;
		}
		string PARENT2NAME
		{
			set;
			get;
		}
		string PARENT3NAME
		{
			set;
			get;
		}
		string PARENT4NAME
		{
			set;
			get;
		}
		string PARENT5NAME
		{
			set;
			get;
		}
		string PARENT6NAME
		{
			set;
			get;
		}
	}
}
