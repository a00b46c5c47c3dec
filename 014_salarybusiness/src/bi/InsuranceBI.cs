using etier.business.common;

namespace salary.business.bi
{
    /// <summary>
    /// IBusinessInterface for Insurance table
    /// </summary>
    public interface InsuranceBI : DefaultInsuranceBI
    {
        /// <summary>
        /// Returns false when no insurance record has that name.
        /// </summary>
        bool RetrieveByName(string name);
    }
}
