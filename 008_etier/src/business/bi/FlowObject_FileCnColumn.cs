/*
 * Chinese captions for the three flow-object-to-file columns, in the order of
 * FlowObject_FileEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct FlowObject_FileCnColumn
	{
		public const string FLOWOBJECT_FILEID="流程对象附件编号";
		public const string FLOWOBJECTID="流程对象编号";
		public const string FILEID="文件编号";
		public static readonly string[] Columns=new string[]{FLOWOBJECT_FILEID,FLOWOBJECTID,FILEID} ;
	}
}
