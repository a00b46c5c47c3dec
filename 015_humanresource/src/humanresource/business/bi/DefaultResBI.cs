using etier.business ; 
using etier.business.common ;
    
//DefaultRes
namespace humanresource.business.bi
{
	/// <summary>
	/// Resource record; price and quantity are strings, so callers must parse them before doing
	/// arithmetic.
	/// </summary>
	public interface DefaultResBI : BusinessInterface, BaseBI 
	{
		#region properties
		///资源表
		string RESID{	get;set;}///资源ID
		///资源表
		string RESNAME{	get;set;}///资源名称
		///资源表
		string RESTYPE{	get;set;}///资源类别
		///资源表
		string RESSPEC{	get;set;}///规格型号
		///资源表
		string UNITS{	get;set;}///单位
		///资源表
		string PRICE{	get;set;}///价格
		///资源表
		string QUANTITY{	get;set;}///在库数量
		///资源表
		string ISRETURN{	get;set;}///是否需要回库
		///资源表
		string DESCRIPTION{	get;set;}///备注
		#endregion	
	}

}
