using etier.business;
using System.Windows.Forms;

namespace humanresource.business.bi
{
	/// <summary>
	/// 宿舍费用
	/// </summary>
	public interface RoomFeesBI : humanresource.business.bi.DefaultRoomFeesBI
	{
		/// <summary>
		/// 获取初始水表数
		/// </summary>
		decimal GetInitialWaterMeter(string roomid,string month);
		
		/// <summary>
		/// 获取初始电表数
		/// </summary>
		decimal GetInitialElecMeter(string roomid,string month);

		/// <summary>
		/// 获取管理费金额
		/// </summary>
		decimal GetManageFees(string roomid);

		/// <summary>
		/// 结帐
		/// </summary>
		bool Account(string idvalue,string roomno,string dormitoryname); 

		/// <summary>
		/// 取消结帐
		/// </summary>
		bool Disaccount(string idvalue,string roomno,string dormitoryname); 

	}
}
