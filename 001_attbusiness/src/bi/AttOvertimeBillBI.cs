using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// Audit and UnAudit for overtime bills, matching the other bills.
	/// </summary>
	public interface AttOvertimeBillBI : DefaultAttOvertimeBillBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 审核该加班单
		/// </summary>
		/// <param name="auditor"></param>
		/// <returns></returns>
		bool Audit(string auditor);
        
        /// <summary>
        /// 反审核
        /// </summary>
        /// <returns></returns>
		bool UnAudit();
	}
}
