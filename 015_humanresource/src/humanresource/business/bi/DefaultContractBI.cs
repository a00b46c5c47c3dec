/*
 * Declares the contract record over BusinessInterface and BaseBI, which ContractBI extends with
 * queries and alerts. Every field is a read-write string, including the dates, STATUS, HASENDDATE
 * and DIFFNUMBER. Its comment marks CONTRACTID as the key, and DOCUMENTID links a document.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultContractBI 的摘要说明。
	/// </summary>
	public interface DefaultContractBI : BusinessInterface, BaseBI
	{
		string FILENO 
		{
			get;set;
		}

		//主键
		string CONTRACTID
		{
			get;set;
		}
		//合同类型
		string CONTRACTTYPE
		{
			get;set;
		}
		//员工
		string EMPLOYEEID
		{
			get;set;
		}
		//签订日期
		string SIGNDATE
		{
			get;set;
		}
		//合同名称
		string CONTRACTNAME
		{
			get;set;
		}
		//起始日期
		string STARTDATE
		{
			get;set;
		}
		//截至日期
		string ENDDATE
		{
			get;set;
		}
		//描述
		string DESCRIPTION
		{
			get;set;
		}
		//状态
		string STATUS
		{
			get;set;
		}
		//关联的文档
		string DOCUMENTID
		{
			get;set;
		}
        //标志
		string HASENDDATE
		{
			get;set;
		}
        
        string DIFFNUMBER
        {
            get;
            set;
        }			
	}
}
