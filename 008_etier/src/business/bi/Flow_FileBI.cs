/*
 * Adds to DefaultFlow_FileBI a DataView query by flow id.
 */
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;

namespace etier.business.bi
{
	public interface Flow_FileBI:DefaultFlow_FileBI,BusinessInterface
	{
		DataView QueryByFlowID(string flowid);
	}
}
