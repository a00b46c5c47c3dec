/*
 * Describes a statistics item, naming a table, field and SQL text and flagging number and grouping
 * as strings, and StatItemBI, which looks items up by statistic name and runs grouped queries.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultStatItemBI:BusinessInterface,BaseBI
	{
		string STATITEMID
		{
			get;
			set;
		}
		string STATNAME
		{
			get;
			set;
		}
		string STATITEMNAME
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string FIELDNAME
		{
			get;
			set;
		}
		string ISNUMBER
		{
			get;
			set;
		}
		string ISGROUP
		{
			get;
			set;
		}
		string STATSQL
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

	public interface StatItemBI:DefaultStatItemBI,BusinessInterface
	{
		DataView QueryByStatName(string strStatname);
        /// <summary>
        /// groupcaption and groupfield are separate arrays, so nothing in the signature ties their
        /// lengths together; QueryHoriResult takes the same arguments plus funcol.
        /// </summary>
        DataView QueryResult(string function, string tablename, string[] groupcaption, string[] groupfield, string condition);
        DataView QueryHoriResult(string function, string funcol, string tablename, string[] groupcaption, string[] groupfield, string condition);
	}
}
