/*
 * Maps the four update-file columns to database names and Chinese captions; the two Columns arrays
 * are index-aligned, with "versionnos" and "版本号" at index 1.
 */
namespace etier.business.bi{
	using ABusinessFactory=etier.business.ABusinessFactory;
	using etier.business.util;
	public struct UpdateFileEnColumn{
		public   const string UPDATEFILEID="updatefileid" ;
		public   const string VERSIONNOS="versionnos" ;
		public   const string FILENAME="filename" ;
		public   const string DESCRIPTION="description" ;
		public static readonly string []Columns=new string[]{"updatefileid","versionnos","filename","description"};
	}

	public struct UpdateFileCnColumn{
		public   const string UPDATEFILEID="更新文件编号" ;
		public   const string VERSIONNOS="版本号" ;
		public   const string FILENAME="文件名称" ;
		public   const string DESCRIPTION="备注" ;
		public static readonly string []Columns=new string[]{"更新文件编号","版本号","文件名称","备注"};
	}
}
