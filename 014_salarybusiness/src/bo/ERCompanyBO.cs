/*
 * Exposes the inherited DefaultERCompanyBO behaviour through the ERCompanyBI interface, adding
 * nothing of its own.
 */
using salary.business.bi;
using humanresource.business;
using etier.business.common;
using etier.db;
using etier.business;

namespace salary.business.bo
{
	/// <summary>
	/// ERCompanyBO 的摘要说明。
	/// </summary>
	public class ERCompanyBO : DefaultERCompanyBO, ERCompanyBI 
	{
        public ERCompanyBO()
		{
		}
	}
}
