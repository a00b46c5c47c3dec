/*
 * Declares a recommendation record of seven string properties; both the recommendee and the
 * recommender are carried as string IDs, and the recommender's name, phone and address sit beside
 * the recommender's ID.
 */
using etier.business ; 
using etier.business.common ;
    
//DefaultRecommend
namespace humanresource.business.bi
{
	public interface DefaultRecommendBI : BusinessInterface, BaseBI 
	{
		#region properties
		string RECOMMENDID{	get;set;}///主键
		string RECOMMENDEEID{	get;set;}///被推荐人ID号（对应人力资源系统中人员表）
		string RECOMMENDERID{	get;set;}///推荐人ID号（取自人力资源系统的人员表）
		string RECOMMENDERNAME{	get;set;}///推荐人姓名（允许普通人）
		string TELEPHONE{	get;set;}///推荐人联系方式
		string ADDRESS{	get;set;}///推荐人居住地
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
