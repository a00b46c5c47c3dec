/*
 * Extends the DefaultTryoutApplyBI fields with Accept, which returns a bool result.
 */
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for TryoutApply
    /// </summary>
    public interface TryoutApplyBI : DefaultTryoutApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        bool Accept();
    }
}
