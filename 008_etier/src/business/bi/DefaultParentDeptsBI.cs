/*
 * Describes a department's ancestry record, a DEPTID with six fixed name slots, and ParentDeptsBI,
 * which adds a query for deleted departments.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultParentDeptsBI:BusinessInterface,BaseBI
	{
		string DEPTID
		{
			get;
			set;
		}
		/// <summary>
		/// The slots are fixed properties, so a record holds at most six ancestor names.
		/// </summary>
		string PARENT1NAME
		{
			get;
			set;
		}
		string PARENT2NAME
		{
			get;
			set;
		}
		string PARENT3NAME
		{
			get;
			set;
		}
		string PARENT4NAME
		{
			get;
			set;
		}
		string PARENT5NAME
		{
			get;
			set;
		}
		string PARENT6NAME
		{
			get;
			set;
		}
	}

	public interface ParentDeptsBI:DefaultParentDeptsBI,BusinessInterface
	{
		DataView QueryDeletedDepts();
	}
}
