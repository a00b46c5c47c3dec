using etier.business.common;

namespace salary.business.bi
{
	/// <summary>
	/// IBusinessInterface for Function table
	/// </summary>
    public interface FunctionBI : DefaultFunctionBI
    {
        /// <summary>
        /// Takes both an ID and a name for the function.
        /// </summary>
        string GetFormularByFunction(string functionid, string functionname);
    }
}
