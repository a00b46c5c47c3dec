using etier.util;
using etier.business.common;
using humanresource.business.bo;
using humanresource.business;
using etier.db;

namespace hr.business.bo
{
	/// <summary>
	/// 应聘人员考评明细的业务对象
	/// </summary>
	public class RecruitAuditDetailBO : DefaultRecruitAuditDetailBO, hr.business.bi.RecruitAuditDetailBI,hr.business.bi.DefaultRecruitAuditDetailBI
	{
	}
}
