/*
 * Declares a database-column description record whose thirteen string properties match
 * DBColumnEnColumn, including type, length, default value and key flag, on top of
 * BusinessInterface.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultDBColumnBI 的摘要说明。
	/// </summary>
	public interface DefaultDBColumnBI:BusinessInterface
	{
		//Properties Access Method
		string DBCOLUMNID
		{
			get;
			set;
		}
		string DBOBJECTID
		{
			get;
			set;
		}
		string DBCOLUMNNAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string DATATYPE
		{
			get;
			set;
		}
		string DATALENGTH
		{
			get;
			set;
		}
		string KINDNAME
		{
			get;
			set;
		}
		string DEFAULTVALUE
		{
			get;
			set;
		}
		string ISKEY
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
}
