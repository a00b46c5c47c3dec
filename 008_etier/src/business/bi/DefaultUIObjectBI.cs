/*
 * Describes a user interface object owned by a system and a module through SYSTEMID and MODULEID,
 * with names, type, manager and dates as strings, and UIObjectBI, which adds a read-only DataView.
 */
using System.Data;
using System.Web.Security;

using etier.business.common;
using etier.business.bi;
using etier.db;
using etier.util;

namespace etier.business.bi
{
	public interface DefaultUIObjectBI:BusinessInterface,BaseBI
	{
		string UIOBJECTID
		{
			get;
			set;
		}
		string SYSTEMID
		{
			get;
			set;
		}
		string MODULEID
		{
			get;
			set;
		}
		string UIOBJECTNAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string UIOBJECTTYPE
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
		string BUILDDATE
		{
			get;
			set;
		}
		string CHANGEDATE
		{
			get;
			set;
		}
		string MANAGER
		{
			get;
			set;
		}
	}

	public interface UIObjectBI:DefaultUIObjectBI,BusinessInterface
	{
		DataView UIObjectDataView
		{
			get;
		}

	}


}
