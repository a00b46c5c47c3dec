using hr.util;
using etier.cache;
using etier.util;
using etier.reflection;
using etier.business.common;
using etier.businessrule;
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
