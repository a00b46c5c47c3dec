/*
 * Extends the contract record interface with contract queries and a bulk status change driven by a
 * condition string. It adds per-user alert switches for two kinds of alerts, each with Set, Cancel
 * and Is methods that take the same userid.
 */
using System.Data;
using etier.business;

namespace humanresource.business.bi
{
	/// <summary>
	/// ContractBI 的摘要说明。
	/// </summary>
	public interface ContractBI:DefaultContractBI
	{
        /// <summary>
        /// The filter arrives as the string strWhere, so callers write the condition text
        /// themselves, and the result is a DataView rather than typed contract objects.
        /// </summary>
        DataView QueryValidateContract(string strWhere);
		//根据员工ID查询记录
		
		DataView QueryByEmployeeID(string employeeid);	
		//设置某个条件下的合同为废止状态
		
		bool SetContractInvalidByCondition(string condition);				
		//更新关联请签主表
		
		bool UpdateAssociatedFile(string strFile);
		
		//签报或签核使用的方法，开启今天过期合同的提示
		
		bool SetContractAlert(string userid);

		
		//签报或签核使用的方法，关闭今天过期合同的提示
		
		bool CancelContractAlert(string userid);
		
		
		//签报或签核使用的方法，判断是否开启今天过期合同的提示
		
		bool IsContractAlert(string userid);


		
		//签报或签核使用的方法，开启今天到期试用合同的提示
		
		bool SetTryoutEndAlert(string userid);

		
		//签报或签核使用的方法，关闭今天到期试用合同的提示
		
		bool CancelTryoutEndAlert(string userid);
	
	
		//签报或签核使用的方法，判断是否开启今天到期试用合同的提示
		
		bool IsTryoutEndAlert(string userid);

		
	}
}
