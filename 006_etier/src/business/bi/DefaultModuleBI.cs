/*
 * Declares a module record whose seven string properties share their names with
 * ModuleEnKindEnColumn's constants.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultModuleBI 的摘要说明。
	/// </summary>
	public interface DefaultModuleBI:BusinessInterface
	{
		//Properties Access Methods
		string MODULEID
		{
			get;
			set;
		}
		string PARENTMODULEID
		{
			get;
			set;
		}
		string ENMODULENAME
		{
			get;
			set;
		}
		string MODULENAME
		{
			get;
			set;
		}
		string URL
		{
			get;
			set;
		}
		string ORDERCOLUMN
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}
}
