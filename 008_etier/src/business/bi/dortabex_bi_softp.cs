/*
 * Maps the three software-table columns to their database names (SoftEnColumn) and Chinese
 * captions (SoftCnColumn); the two Columns arrays are index-aligned, so "softid" and "软件编号" share
 * index 0.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct SoftEnColumn{
		public   const string SOFTID="softid" ;
		public   const string SOFTNAME="softname" ;
		public   const string DESCRIPTION="description" ;
		public static readonly string []Columns=new string[]{"softid","softname","description"};
	}

	public struct SoftCnColumn{
		public   const string SOFTID="软件编号" ;
		public   const string SOFTNAME="软件名称" ;
		public   const string DESCRIPTION="备注" ;
		public static readonly string []Columns=new string[]{"软件编号","软件名称","备注"};
	}
}
