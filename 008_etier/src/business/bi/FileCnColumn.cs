/*
 * Chinese captions for the eight file-record columns. Columns holds them in the same order as
 * FileEnColumn.Columns, so matching indexes give a column's caption.
 */
namespace etier.business.bi
{
	public struct FileCnColumn
	{
		public const string FILEID="文件编号";
		public const string FILENAME="文件名称";
		public const string FILETYPE="文件类型";
		public const string PHYSICALNAME="物理名称";
		public const string CREATEDATE="创建日期";
		public const string CHANGEDATE="修改日期";
		public const string ISZIPPED="是否压缩";
		public const string DESCRIPTION="备注";
		public static readonly string[] Columns=new string[]{FILEID,FILENAME,FILETYPE,PHYSICALNAME,CREATEDATE,CHANGEDATE,ISZIPPED,DESCRIPTION} ;
	}
}
