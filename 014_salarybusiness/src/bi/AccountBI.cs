using etier.business.common;
using System.Data;

namespace salary.business.bi
{
	/// <summary>
	/// AccountBI 的摘要说明。
	/// </summary>
	public interface AccountBI:DefaultAccountBI,BaseBI
	{
		/// <summary>
		/// 创建新的工资套帐
		/// </summary>
		/// <param name="srcaccountid">源套帐</param>
		/// <param name="destaccountname">新的套帐名</param>
		/// <returns>是否创建成功</returns>
		bool CopyAccount(string srcaccountid,string destaccountname);

		/// <summary>
		/// 获得当前工资套帐（已审核的）
		/// </summary>
		/// <param></param>
		/// <returns></returns>
		DataView GetCurrentAccount();

		/// <summary>
		/// 获得当前帐（已审核）
		/// </summary>
		/// <param name="condition">部门过滤条件</param>
		/// <returns></returns>
		DataView GetCurrentAccountByDeptCondition(string condition);

		/// <summary>
		/// 验证
		/// </summary>
		/// <returns></returns>
		bool Validate();

		/// <summary>
		/// 查询工资帐表
		/// </summary>
		/// <param name="condition">过滤条件</param>
		/// <returns></returns>
		DataView QueryByDeptCondition(string condition);
	}
}
