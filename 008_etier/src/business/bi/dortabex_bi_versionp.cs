/*
 * Maps the four version-table columns to database names and Chinese captions, with both Columns
 * arrays in the same order, e.g. "versionno" and "版本号" at index 2.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct VersionEnColumn{
		public   const string VERSIONID="versionid" ;
		public   const string SOFTID="softid" ;
		public   const string VERSIONNO="versionno" ;
		public   const string DESCRIPTION="description" ;
		public static readonly string []Columns=new string[]{"versionid","softid","versionno","description"};
	}
	public struct VersionCnColumn{
		public   const string VERSIONID="版本编号";
		public   const string SOFTID="软件编号" ;
		public   const string VERSIONNO="版本号" ;
		public   const string DESCRIPTION="备注" ;
		public static readonly string []Columns=new string[]{"版本编号","软件编号","版本号","备注"};
	}

}
