/*
 * Partial interface over the DefaultRecruitListBI fields that also returns a CustomColumnTableBI,
 * a type from the humanresource.business.bi namespace.
 */
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for RecruitList
    /// </summary>
    public partial interface RecruitListBI : DefaultRecruitListBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        CustomColumnTableBI GetCustomColumnTableBI();
    }
}
