using System.Xml.Serialization;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// Audit records who approved the bill; UnAudit reverts the approval without naming an auditor.
	/// </summary>
	public interface AddCheckBillBI : DefaultAddCheckBillBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 审核补签单
		/// </summary>
		/// <param name="auditor"></param>
		/// <returns></returns>
		bool Audit(string auditor);

        /// <summary>
        /// 反审核补签单
        /// </summary>
        /// <returns></returns>
		bool UnAudit();
	}
}
