/*
 * Chinese captions for the nine query-node columns, covering table, field, field type, kind,
 * dialog type and visibility. Columns follows the order of QueryNodeEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct QueryNodeCnColumn
	{
		public const string QUERYNODEID="查询节点编号";
		public const string QUERYNODENAME="查询节点名称";
		public const string QUERYNAME="查询名称";
		public const string TABLENAME="表名";
		public const string FIELDNAME="字段名";
		public const string FIELDTYPE="字段类型编号";
		public const string KINDNAME="大类名称";
		public const string QUERYDIALOG="对话框类型";
		public const string ISVISIBLE="是否显示";
		public static readonly string[] Columns=new string[]{QUERYNODEID,QUERYNODENAME,QUERYNAME,TABLENAME,FIELDNAME,FIELDTYPE,KINDNAME,QUERYDIALOG,ISVISIBLE} ;
	}
}
