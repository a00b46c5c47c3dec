/*
 * Declares a query-node record with table, field, field type, kind, dialog and visibility
 * settings, each held as a string.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultQueryNodeBI 的摘要说明。
	/// </summary>
	public interface DefaultQueryNodeBI:BusinessInterface
	{
		//Properties Access Methods
		string QUERYNODEID
		{
			get;
			set;
		}
		string QUERYNODENAME
		{
			get;
			set;
		}
		string QUERYNAME
		{
			get;
			set;
		}
		string TABLENAME
		{
			get;
			set;
		}
		string FIELDNAME
		{
			get;
			set;
		}
		string FIELDTYPE
		{
			get;
			set;
		}
		string KINDNAME
		{
			get;
			set;
		}
		string QUERYDIALOG
		{
			get;
			set;
		}
		string ISVISIBLE
		{
			get;
			set;
		}
	}
}
