/*
 * Extends DefaultRoomBI with bed and employee counts, returned as ints, and a dormitory room
 * query.
 */
using System.Data;
using etier.business;
using etier.util;

namespace humanresource.business.bi
{
	/// <summary>
	/// 房间
	/// </summary>
	public interface RoomBI : humanresource.business.bi.DefaultRoomBI
	{
		int GetBedCount();
		int GetEmployeeCount();
		DataView GetDormitoryRoom(string deptcondition,string dormitoryid);
	}
}
