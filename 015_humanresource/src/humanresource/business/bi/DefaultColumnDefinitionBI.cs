/*
 * Declares a column-definition record over BusinessInterface and BaseBI. It names a column by
 * DBOBJECTNAME and DBCOLUMNNAME and adds DATATYPE, DATALENGTH, DEFAULTVALUE, ISKEY and
 * CHINESENAME, all read-write strings, including the length and key values.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfColumnDefinitionBI 的摘要说明。
	/// </summary>
	public interface DefaultColumnDefinitionBI : BusinessInterface, BaseBI
	{
		string COLUMNDEFINITIONID
		{
			get;set;
		}

		string DBOBJECTNAME
		{
			get;set;
		}

		string DBCOLUMNNAME
		{
			get;set;
		}

		string DATATYPE
		{
			get;set;
		}

		string DATALENGTH
		{
			get;set;
		}

		string KINDNAME
		{
			get;set;
		}

		string DEFAULTVALUE
		{
			get;set;
		}

		string ISKEY
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

		string CHINESENAME
		{
			get;set;
		}

	}
}
