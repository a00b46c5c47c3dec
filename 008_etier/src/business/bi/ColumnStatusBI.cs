using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Column layout a user kept for a table: the business interface that ColumnStatusBO implements.
	/// </summary>
	public interface ColumnStatusBI:DefaultColumnStatusBI,BusinessInterface
	{
	}
}
