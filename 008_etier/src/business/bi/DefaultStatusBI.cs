/*
 * Describes a status belonging to a flow through FLOWID, and StatusBI, which finds a status by
 * flow and name or lists a flow's statuses.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultStatusBI:BusinessInterface,BaseBI
	{
		string STATUSID
		{
			get;
			set;
		}
		string FLOWID
		{
			get;
			set;
		}
		string STATUSNAME
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
	}

	public interface StatusBI:DefaultStatusBI,BusinessInterface
	{
		bool RetrieveByName(string flowid, string statusname);
		DataView QueryByFlowID(string flowid);
	}
}
