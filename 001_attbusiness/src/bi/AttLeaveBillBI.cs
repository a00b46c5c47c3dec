using etier.business;
using etier.business.common;
using System.Xml.Serialization;

namespace att.business.bi
{
	/// <summary>
	/// Audit and UnAudit toggle the approval state of a leave bill.
	/// </summary>
	public interface AttLeaveBillBI : DefaultAttLeaveBillBI, BusinessInterface, BaseBI
	{
		
		/// <summary>
		/// 审核该请假单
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
