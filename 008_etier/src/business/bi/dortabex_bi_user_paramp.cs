/*
 * Maps the five user-parameter columns to database names and Chinese captions. Both Columns arrays
 * share one order, so "paramname" and "参数名称" are both at index 2.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct UserParamEnColumn{
		public   const string USERPARAMID="userparamid" ;
		public   const string USERID="userid" ;
		public   const string PARAMNAME="paramname" ;
		public   const string PARAMVALUE="paramvalue" ;
		public   const string DESCRIPTION="description" ;
		public static readonly string []Columns=new string[]{"userparamid","userid","paramname","paramvalue","description"};
	}
	public struct UserParamCnColumn{
		public   const string USERPARAMID="用户参数编号" ;
		public   const string USERID="用户编号" ;
		public   const string PARAMNAME="参数名称" ;
		public   const string PARAMVALUE="参数值" ;
		public   const string DESCRIPTION="备注" ;
		public static readonly string []Columns=new string[]{"用户参数编号","用户编号","参数名称","参数值","备注"};
	}
}
