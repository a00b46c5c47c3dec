using etier.business ; 
using etier.business.common ;
    
//DefaultTransferDetail
namespace humanresource.business.bi
{
	/// <summary>
	/// Field-level detail of one transfer, storing the value before and after for each changed
	/// item.
	/// </summary>
	public interface DefaultTransferDetailBI : BusinessInterface, BaseBI 
	{
		#region properties
		///员工调动表
		string TRANSFERDETAILID{	get;set;}///调动序号ID
		///员工调动表
		string TRANSFERID{	get;set;}///调动单号
		///员工调动表
		string TRANSFERITEM{	get;set;}///调动项目
		///员工调动表
		string DBITEM{	get;set;}///调动DB项目
		///员工调动表
		string BEFOREVALUE{	get;set;}///调动前数值
		///员工调动表
		string AFTERVALUE{	get;set;}///调动后数值
		///员工调动表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
