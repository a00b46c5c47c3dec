using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Column group a user kept for a table record.
	/// </summary>
	public interface DefaultColumnGroupBI:BusinessInterface,BaseBI
	{
		string COLUMNGROUPID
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
		string GROUPNAME
		{
			get;
			set;
		}
		string DISPLAYITEMS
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
