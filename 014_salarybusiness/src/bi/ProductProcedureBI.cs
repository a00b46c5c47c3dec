using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for ProductProcedure table
	/// </summary>
    public interface ProductProcedureBI : DefaultProductProcedureBI
    {
        /// <summary>
        /// The overload with desc narrows the lookup by description as well as code.
        /// </summary>
        bool RetrieveByCode(string code);
        bool RetrieveByCode(string code, string desc);
    }
}
