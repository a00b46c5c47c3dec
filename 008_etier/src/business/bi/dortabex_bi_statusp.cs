/*
 * Maps the four status-table columns to database names and Chinese captions, with both Columns
 * arrays in the same order, e.g. "flowid" and "流程编号" at index 1.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct StatusEnColumn{
		public   const string STATUSID="statusid" ;
		public   const string FLOWID="flowid" ;
		public   const string STATUSNAME="statusname" ;
		public   const string DESCRIPTION="description" ;
		public static readonly string []Columns=new string[]{"statusid","flowid","statusname","description"};
	}
	public struct StatusCnColumn{
		public   const string STATUSID="状态编号" ;
		public   const string FLOWID="流程编号" ;
		public   const string STATUSNAME="状态名称" ;
		public   const string DESCRIPTION="备注" ;
		public static readonly string []Columns=new string[]{"状态编号","流程编号","状态名称","备注"};
	}
}
