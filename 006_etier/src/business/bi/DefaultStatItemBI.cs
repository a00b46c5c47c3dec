/*
 * Declares a statistic item record with its SQL text and several flag-like settings, all held as
 * strings, matching StatItemEnColumn's eleven columns.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultStatItemBI 的摘要说明。
	/// </summary>
	public interface DefaultStatItemBI:BusinessInterface
	{
		//Properties Access Methods
		string STATITEMID
		{
			get;
			set;
		}
		string STATISTICSID
		{
			get;
			set;
		}
		string STATITEMNAME
		{
			get;
			set;
		}
		string FIELDNAME
		{
			get;
			set;
		}
		string STATSQL
		{
			get;
			set;
		}
		string DESCRIPTION
		{
			get;
			set;
		}
		string ISNUMBER
		{
			get;
			set;
		}
		string CANSELECTFUNCTION
		{
			get;
			set;
		}
		string CANSELECTGROUP
		{
			get;
			set;
		}
		string CANSELECTCONDITION
		{
			get;
			set;
		}
		string ISGROUP
		{
			get;
			set;
		}

	}
}
