using etier.util;
using etier.business.common;
using humanresource.business.bo;
using humanresource.business;
using etier.db;

namespace hr.business.bo
{
	/// <summary>
	/// 年度部门用人计划明细的业务对象
	/// </summary>
	public class RecruitPlanDetailBO : DefaultRecruitPlanDetailBO, hr.business.bi.RecruitPlanDetailBI,hr.business.bi.DefaultRecruitPlanDetailBI
	{
	}
}
