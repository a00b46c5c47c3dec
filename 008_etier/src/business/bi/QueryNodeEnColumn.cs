/*
 * Lowercase column names for the query-node table. Columns lists all nine, from querynodeid to
 * isvisible, in the same order as QueryNodeCnColumn.Columns, so matching indexes refer to one
 * column.
 */
namespace etier.business.bi
{
	public struct QueryNodeEnColumn
	{
		public const string QUERYNODEID="querynodeid";
		public const string QUERYNODENAME="querynodename";
		public const string QUERYNAME="queryname";
		public const string TABLENAME="tablename";
		public const string FIELDNAME="fieldname";
		public const string FIELDTYPE="fieldtype";
		public const string KINDNAME="kindname";
		public const string QUERYDIALOG="querydialog";
		public const string ISVISIBLE="isvisible";
		public static readonly string[] Columns=new string[]{QUERYNODEID,QUERYNODENAME,QUERYNAME,TABLENAME,FIELDNAME,FIELDTYPE,KINDNAME,QUERYDIALOG,ISVISIBLE} ;
	}
}
