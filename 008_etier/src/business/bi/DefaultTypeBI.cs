/*
 * Describes a type record that belongs to a kind through KINDID and may nest under another type
 * through PARENTTYPEID, with three free string attributes.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultTypeBI:BusinessInterface,BaseBI
	{
		string TYPEID
		{
			get;
			set;
		}
		string TYPENAME
		{
			get;
			set;
		}
		string KINDID
		{
			get;
			set;
		}
		string PARENTTYPEID
		{
			get;
			set;
		}
		string ATTR1
		{
			get;
			set;
		}
		string ATTR2
		{
			get;
			set;
		}
		string ATTR3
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

	public interface TypeBI:DefaultTypeBI,BusinessInterface
	{
		/// <summary>
		/// QueryByKindName and QueryByKindID differ only in which string identifies the kind.
		/// </summary>
		DataView QueryParentTypes();
		DataView QueryByKindName(string strKindName);
		DataView QueryByKindID(string strKindID);
		DataView QuerySubTypes();
		DataView TypeDataView
		{
			get;
		}
	}
}
