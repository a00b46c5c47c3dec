/*
 * Declares a database-object description record whose ten string properties match
 * DBObjectEnColumn, dates included as strings, on top of the shared BusinessInterface operations.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultDBObjectBI 的摘要说明。
	/// </summary>
	public interface DefaultDBObjectBI:BusinessInterface
	{
		//Properties Access Method
		string DBOBJECTID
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
		string DBOBJECTNAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string DBOBJECTTYPE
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
