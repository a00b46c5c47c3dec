using etier.business ; 
using etier.business.common ;
    
//DefaultRoomFees
namespace humanresource.business.bi
{
	/// <summary>
	/// Monthly fees for one room; the meter readings, prices and fees are all strings.
	/// </summary>
	public interface DefaultRoomFeesBI : BusinessInterface, BaseBI 
	{
		#region properties
		string ROOMFEESID{	get;set;}///房间费用ID
		string ROOMFEESMONTH{	get;set;}///日期(月)
		string ROOMID{	get;set;}///房间ID
		string WATERMETERSTART{	get;set;}///期初水表
		string WATERMETEREND{	get;set;}///期末水表
		string WATERPRICE{	get;set;}///水单价
		/// <summary>
		/// Water fee as stored; nothing here derives it from the meter readings and price, so it
		/// may disagree with them.
		/// </summary>
		string WATERFEES{	get;set;}///水费
		string ELECMETERSTART{	get;set;}///期初电表
		string ELECMETEREND{	get;set;}///期末电表
		string ELECPRICE{	get;set;}///电单价
		string ELECFEES{	get;set;}///电费
		string MANAGEFEES{	get;set;}///管理费用
		/// <summary>
		/// Counting flag, which marks whether this month's fees have already been tallied.
		/// </summary>
		string ISCOUNTED{	get;set;}///是否统计
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
