/*
 * Declares the operate-log record's six string properties, the date included, matching
 * DefaultOperateLogEnColumn.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultOperateLogBI 的摘要说明。
	/// </summary>
	public interface DefaultOperateLogBI:BusinessInterface
	{
		string OPERATELOGID
		{
			get;
			set;
		}
		string MODULENAME
		{
			get;
			set;
		}
		string PROCESSNAME
		{
			get;
			set;
		}
		string IDVALUE
		{
			get;
			set;
		}
		string OPERATEDATE
		{
			get;
			set;
		}
		string OPERATEUSER
		{
			get;
			set;
		}
	}
}
