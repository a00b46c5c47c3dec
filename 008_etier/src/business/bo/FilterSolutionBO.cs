using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// Summary description for FilterSolutionBO.
	/// </summary>
	public class FilterSolutionBO:DefaultFilterSolutionBO,FilterSolutionBI,BusinessInterface
	{
	}
}
