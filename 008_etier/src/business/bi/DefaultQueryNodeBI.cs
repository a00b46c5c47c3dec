/*
 * Describes a query node, a set of string fields naming a query, table, field, field type, kind
 * and dialog, and QueryNodeBI, which adds a read-only DataView property.
 */
using System.Data;
using System.Windows.Forms;

using etier.business.common;
using etier.util;
using etier.business.util;

namespace etier.business.bi
{
	public interface DefaultQueryNodeBI:BusinessInterface,BaseBI
	{
		string QUERYNODEID
		{
			get;
			set;
		}
		string QUERYNODENAME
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
		string FIELDNAME
		{
			get;
			set;
		}
		string FIELDTYPE
		{
			get;
			set;
		}
		string KINDNAME
		{
			get;
			set;
		}
		string QUERYDIALOG
		{
			get;
			set;
		}
		/// <summary>
		/// Flags such as ISVISIBLE are strings, so the interface does not fix which text means
		/// true.
		/// </summary>
		string ISVISIBLE
		{
			get;
			set;
		}
	}

	public interface QueryNodeBI:DefaultQueryNodeBI,BusinessInterface
	{
		DataView QueryNodeDataView
		{
			get;
		}
	}
}
