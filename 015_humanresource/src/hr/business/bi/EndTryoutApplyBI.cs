/*
 * Extends the DefaultEndTryoutApplyBI fields with Accept, which reports its outcome as a bool.
 */
using etier.business;
using etier.business.common;

namespace hr.business.bi
{
    /// <summary>
    /// BusinessInterface for EndTryoutApply
    /// </summary>
    public interface EndTryoutApplyBI : DefaultEndTryoutApplyBI, etier.business.BusinessInterface, etier.business.common.BaseBI
    {
        bool Accept();
    }
}
