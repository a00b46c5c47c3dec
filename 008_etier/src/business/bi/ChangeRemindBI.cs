using System.Data;
using etier.business.common;

namespace etier.business.bi
{
	/// <summary>
	/// Change reminder query of a user: the business interface that ChangeRemindBO implements.
	/// </summary>
	public interface ChangeRemindBI:DefaultChangeRemindBI,BusinessInterface
	{
		DataView QueryByUserID(string userid);
	}
}
