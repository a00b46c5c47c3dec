/*
 * Describes a statistics definition, which shares the STATNAME field with DefaultStatItemBI, and
 * StatisticsBI, which loads one by name and lists its items.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultStatisticsBI:BusinessInterface,BaseBI
	{
		string STATISTICSID
		{
			get;
			set;
		}
		string STATNAME
		{
			get;
			set;
		}
		string QUERYNAME
		{
			get;
			set;
		}
		string TABLENAME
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

	public interface StatisticsBI:DefaultStatisticsBI,BusinessInterface
	{
		DataView GetStatItemsById(string strId);
		/// <summary>
		/// Unlike GetStatItemsById, which hands back a DataView, RetrieveByStatName reports only
		/// success as a bool.
		/// </summary>
		bool RetrieveByStatName(string strName);
	}
}
