/*
 * Declares the course record over BusinessInterface and BaseBI as read-write strings, with
 * DOCUMENTID linking a document in the same way as the contract record.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfCourseBI 的摘要说明。
	/// </summary>
	public interface DefaultCourseBI : BusinessInterface, BaseBI
	{
		string COURSEID
		{
			get;set;
		}

		string COURSENAME
		{
			get;set;
		}

		string COURSETYPE
		{
			get;set;
		}

		string DESCRIPTION
		{
			get;set;
		}

		string DOCUMENTID
		{
			get;set;
		}

	}
}
