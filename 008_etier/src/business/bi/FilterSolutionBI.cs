using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Filter a user kept for a table: the business interface that FilterSolutionBO implements.
	/// </summary>
	public interface FilterSolutionBI:DefaultFilterSolutionBI,BusinessInterface
	{
	}
}
