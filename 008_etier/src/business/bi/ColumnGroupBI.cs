using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Column group a user kept for a table: the business interface that ColumnGroupBO implements.
	/// </summary>
	public interface ColumnGroupBI:DefaultColumnGroupBI,BusinessInterface
	{
	}
}
