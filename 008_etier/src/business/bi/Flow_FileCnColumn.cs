/*
 * Chinese captions for the three flow-to-file columns, ordered like Flow_FileEnColumn.Columns.
 */
namespace etier.business.bi
{
	public struct Flow_FileCnColumn
	{
		public const string FLOW_FILEID="流程附件编号";
		public const string FLOWID="流程编号";
		public const string FILEID="文件编号";
		public static readonly string[] Columns=new string[]{FLOW_FILEID,FLOWID,FILEID} ;
	}
}
