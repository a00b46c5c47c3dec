using System.Xml.Serialization;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// Same audit pair as the other bills, applied to shift-change bills.
	/// </summary>
	public interface AttChangeBillBI : DefaultAttChangeBillBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 审核此调班单
		/// </summary>
		/// <param name="auditor"></param>
		/// <returns></returns>
		bool Audit(string auditor);
        
        /// <summary>
        /// 反审核调班单
        /// </summary>
        /// <returns></returns>
		bool UnAudit();
	}
}
