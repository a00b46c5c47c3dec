/*
 * Describes an operation log entry and, in OperateLogBI, lookups keyed by module name, process
 * name and a key value.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;

namespace etier.business.bi
{
	public interface DefaultOperateLogBI:BusinessInterface,BaseBI
	{
		string OPERATELOGID
		{
			get;
			set;
		}
		string MODULENAME
		{
			get;
			set;
		}
		string PROCESSNAME
		{
			get;
			set;
		}
		string IDVALUE
		{
			get;
			set;
		}
		string OPERATEDATE
		{
			get;
			set;
		}
		string OPERATEUSER
		{
			get;
			set;
		}
	}

	public interface OperateLogBI:DefaultOperateLogBI,BusinessInterface
	{
		/// <summary>
		/// QueryBy returns a DataView, while GetLastOperateUserBy takes the same three strings and
		/// returns a single string.
		/// </summary>
		DataView QueryBy(string modulename, string processname, string keyvalue);
		string GetLastOperateUserBy(string modulename, string processname, string keyvalue);
	}
}
