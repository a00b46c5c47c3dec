using etier.business;


namespace humanresource.business.bi
{
	/// <summary>
	/// DBScriptBI 的摘要说明。
	/// </summary>
    public interface DBScriptBI : DefaultDBScriptBI
	{
		/// <summary>
		/// 根据脚本名称检索
		/// </summary>
		/// <param name="scriptname"></param>
		/// <returns></returns>
        bool RetrieveByScriptName(string scriptname);
	}
}
