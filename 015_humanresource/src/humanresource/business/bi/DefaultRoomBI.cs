using etier.business ; 
using etier.business.common ;
    
//DefaultRoom
namespace humanresource.business.bi
{
	/// <summary>
	/// Dormitory room record; the bed count is a string, so it needs parsing before checking
	/// capacity.
	/// </summary>
	public interface DefaultRoomBI : BusinessInterface, BaseBI 
	{
		#region properties
		string ROOMID{	get;set;}///房间ID
		string DORMITORYID{	get;set;}///宿舍楼ID
		string ROOMNO{	get;set;}///房间号
		string STATUS{	get;set;}///状态
		string BEDNUMBER{	get;set;}///床位数
		string HONOR{	get;set;}///荣誉
		string EQUIPMENT{	get;set;}///设备
		string DESCRIPTION{	get;set;}///备注
		string DEPTID{	get;set;}///公司ID
		#endregion	
	}

}
