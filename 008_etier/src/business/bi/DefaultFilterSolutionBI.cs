using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Filter a user kept for a table record.
	/// </summary>
	public interface DefaultFilterSolutionBI:BusinessInterface,BaseBI
	{
		string FILTERSOLUTIONID
		{
			get;
			set;
		}
		string USERID
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string FILTERNAME
		{
			get;
			set;
		}
		string DISPLAYFILTER
		{
			get;
			set;
		}
		string DBFILTER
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
}
