/*
 * Lowercase column names of the file table, one constant per field. Columns lists all eight in the
 * order shared with FileCnColumn.Columns, so each index pairs a name with its caption.
 */
namespace etier.business.bi
{
	public struct FileEnColumn
	{
		public const string FILEID="fileid";
		public const string FILENAME="filename";
		public const string FILETYPE="filetype";
		public const string PHYSICALNAME="physicalname";
		public const string CREATEDATE="createdate";
		public const string CHANGEDATE="changedate";
		public const string ISZIPPED="iszipped";
		public const string DESCRIPTION="description";
		public static readonly string[] Columns=new string[]{FILEID,FILENAME,FILETYPE,PHYSICALNAME,CREATEDATE,CHANGEDATE,ISZIPPED,DESCRIPTION} ;
	}
}
