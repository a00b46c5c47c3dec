/*
 * Declares a BI object record whose ten string properties match BIObjectEnColumn, dates included
 * as strings, on top of the shared BusinessInterface operations.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultBIObjectBI 的摘要说明。
	/// </summary>
	public interface DefaultBIObjectBI:BusinessInterface
	{
		//Properties Access Method
		string BIOBJECTID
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
		string BIOBJECTNAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string BIOBJECTTYPE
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
