/*
 * Declares a kind record with a parent-kind ID and three ATTR slots, all strings, matching
 * KindEnColumn.
 */
namespace etier.business.bi
{
	/// <summary>
	/// DefaultKindBI 的摘要说明。
	/// </summary>
	public interface DefaultKindBI:BusinessInterface
	{
		//Properties Access Methods
		string KINDID
		{
			get;
			set;
		}
		string KINDNAME
		{
			get;
			set;
		}
		string PARENTKINDID
		{
			get;
			set;
		}
		string ATTR1
		{
			get;
			set;
		}
		string ATTR2
		{
			get;
			set;
		}
		string ATTR3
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
