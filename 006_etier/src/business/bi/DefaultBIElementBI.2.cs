/*
 * Declares a BI element record whose nine string properties match BIElementEnColumn's column
 * names, dates included as strings, on top of BusinessInterface.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultBIElementBI 的摘要说明。
	/// </summary>
	public interface DefaultBIElementBI:BusinessInterface
	{

		//Properties Access Method
		string BIELEMENTID
		{
			get;
			set;
		}
		string BIOBJECTID
		{
			get;
			set;
		}
		string BIELEMENTNAME
		{
			get;
			set;
		}
		string CHINESENAME
		{
			get;
			set;
		}
		string BIELEMENTTYPE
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
